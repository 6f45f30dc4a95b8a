// 补写：首次提交缺少账单模板编辑控件（AddBillSettingsView 的 sampleEditor），按调用方（AddBillSettingsView.cs：
// sampleEditor.Text 存作 Content、sampleEditor.GetRichTextBoxText() 存作 PrintContent、sampleEditor.PasteMethed(按钮文字) 在光标处插入字段）写出。
// 原控件的类名、Content 的存法无从得知：这里 Text 为文档的 XAML 文本（TextRange 以 DataFormats.Xaml 存取），
// 存下的不是这种文本时按纯文本载入；GetRichTextBoxText() 为文档的纯文本。
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace SmsManage.View
{
    /// <summary>
    /// 账单模板编辑框
    /// </summary>
    public class BillSampleEditor : RichTextBox
    {
        /// <summary>
        /// This flag is set while OnTextChanged pushes the document's XAML into Text, so the
        /// property callback does not load that same XAML back in, raise TextChanged again and
        /// loop.
        /// </summary>
        private bool _loading;

        /// <summary>
        /// Text binds two-way by default, so a binding to the stored template content gets every
        /// edit back without needing Mode=TwoWay.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text", typeof(string), typeof(BillSampleEditor),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) =>
            {
                var editor = (BillSampleEditor)d;
                // Only values set from outside, such as a binding or the caller, reload the
                // document; echoes of the editor's own edits are skipped.
                if (!editor._loading)
                {
                    editor.LoadText(e.NewValue as string);
                }
            }));

        /// <summary>
        /// 模板版式（文档的 XAML 文本）
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public BillSampleEditor()
        {
            AcceptsReturn = true;
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            _loading = true;
            try
            {
                var range = new TextRange(Document.ContentStart, Document.ContentEnd);
                using (var stream = new MemoryStream())
                {
                    // The whole range is saved as DataFormats.Xaml so formatting survives, and the
                    // bytes are decoded as UTF-8, which is why LoadText encodes with UTF-8 too.
                    range.Save(stream, DataFormats.Xaml);
                    Text = Encoding.UTF8.GetString(stream.ToArray());
                }
            }
            finally
            {
                // The flag is cleared in finally even if Save throws, otherwise later outside
                // changes to Text would never reach the document.
                _loading = false;
            }
        }

        private void LoadText(string text)
        {
            var range = new TextRange(Document.ContentStart, Document.ContentEnd);
            // A null or empty value clears the document instead of being parsed.
            if (string.IsNullOrEmpty(text))
            {
                range.Text = string.Empty;
                return;
            }
            try
            {
                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(text)))
                {
                    range.Load(stream, DataFormats.Xaml);
                }
            }
            catch (System.Exception)
            {
                // A string that is not loadable XAML, for example a plain "Dear guest", ends up
                // here and is shown verbatim as plain text.
                range.Text = text;
            }
        }

        /// <summary>
        /// 文档的纯文本（打印内容）
        /// </summary>
        public string GetRichTextBoxText()
        {
            // The formatting is dropped and paragraphs come through as line breaks, which gives
            // the plain print text.
            return new TextRange(Document.ContentStart, Document.ContentEnd).Text;
        }

        /// <summary>
        /// 在光标处插入字段文字
        /// </summary>
        public void PasteMethed(string text)
        {
            // The text goes in at the caret inside the current run and takes that run's
            // formatting; focus then returns to the editor.
            CaretPosition.InsertTextInRun(text);
            Focus();
        }
    }
}
