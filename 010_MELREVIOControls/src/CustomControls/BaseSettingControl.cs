// 补写：首次提交缺少此控件（MELREVIO.Controls.CustomControls.BaseSettingControl），按调用方（012 SmsAccounts）写出。
// 012 SmsAccounts 以它包住一组设置项，设 Title 与 Style（样式在 012 的资源里）。
using System.Windows;
using System.Windows.Controls;

namespace MELREVIO.Controls.CustomControls
{
    /// <summary>
    /// 带标题的设置区：Title 作为标题（Header）显示，内容为设置项
    /// </summary>
    public class BaseSettingControl : HeaderedContentControl
    {
        /// <summary>
        /// 标题
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
            "Title", typeof(string), typeof(BaseSettingControl), new PropertyMetadata(null, OnTitleChanged));

        /// <summary>
        /// A CLR wrapper over TitleProperty, so values set here or in XAML go through
        /// OnTitleChanged.
        /// </summary>
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        /// <summary>
        /// Copies every new Title into the inherited Header, which the HeaderedContentControl
        /// template displays. SetCurrentValue keeps any binding on Header in place. A null Title
        /// clears the Header.
        /// </summary>
        private static void OnTitleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.SetCurrentValue(HeaderProperty, e.NewValue);
        }
    }
}
