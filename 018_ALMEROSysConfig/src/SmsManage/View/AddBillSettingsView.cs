/*
 * Dialog for adding or editing a bill print setting, built from a YDBillSettings model and an
 * add/edit flag passed to AddBillSettingsVM. The field buttons each insert their own caption into
 * the sampleEditor template. Save first checks the binding group for validation errors. It then
 * hands the editor's Text and its rich-text content to the view model and closes only when Save
 * returns true, setting _isSave. A messenger "Close" string closes the window with result set
 * instead, so callers can tell the two exits apart.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ALMERO.SvcModel.Dining;
using ALMERO.SysConfig.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.CustomControls;
using MahApps.Metro.Controls;

namespace SmsManage.View
{
    /// <summary> 
    /// 新增打印设置
    /// </summary>
    public partial class AddBillSettingsView : MetroWindow
    {
        /// <summary>
        /// View model created in the constructor. Save_OnClick uses it to persist the editor
        /// contents.
        /// </summary>
        private AddBillSettingsVM _VM;
        /// <summary>
        /// 修改账单设置返回
        /// </summary>
        public bool result = false;
        /// <summary>
        /// 是否保存
        /// </summary>
         public bool _isSave;
        /// <summary>
        /// The flag isAdd is passed unchanged to the view model; this window never reads it.
        /// </summary>
        public AddBillSettingsView(YDBillSettings billModel, bool isAdd)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            _VM = new AddBillSettingsVM(billModel, isAdd);
            this.DataContext = _VM;
            //注册VM
            Messenger.Default.Register<string>(this, (msg) =>
            {
                // Only "Close" closes the window and marks the edit as returned through result.
                if (msg == "Close")
                {
                    result = true;
                    this.Close();
                }
            });
        }

        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void Save_OnClick(object sender, RoutedEventArgs e)
        {
            // A failed validation leaves the window open, with focus moved to the faulty field.
            if (Validation())
            {

                // Both the plain text and the rich-text form of the template go to Save, as
                // separate arguments.
                string t = sampleEditor.GetRichTextBoxText();
                if (_VM.Save(sampleEditor.Text, t))
                {
                    // _isSave is set only when the view model reports success; a failed save keeps
                    // the dialog open.
                    _isSave = true;
                    this.Close();
                }
            }
        }
        /// <summary>
        /// 主单号
        /// </summary>
        private void btnOrderNo_OnClick(object sender, RoutedEventArgs e)
        {
            Button bt = sender as Button;
            // The button's own Content is the text inserted, so every field button below works the
            // same way. Renaming a button's caption changes what is inserted into the template.
            sampleEditor.PasteMethed(bt.Content.ToString());
        }
        /// <summary>
        /// 餐台
        /// </summary>
        private void btnTableNo_OnClick(object sender, RoutedEventArgs e)
        {
            Button bt = sender as Button;
            sampleEditor.PasteMethed(bt.Content.ToString());
        }
        /// <summary>
        /// 人数
        /// </summary>
        private void btnPeople_OnClick(object sender, RoutedEventArgs e)
        {
            Button bt = sender as Button;
            sampleEditor.PasteMethed(bt.Content.ToString());
        }
        /// <summary>
        /// 来源
        /// </summary>
        private void btnCustomerRource_OnClick(object sender, RoutedEventArgs e)
        {
            Button bt = sender as Button;
            sampleEditor.PasteMethed(bt.Content.ToString());
        }
        /// <summary>
        /// 开台时间
        /// </summary>
        private void btnCheckOutTime_OnClick(object sender, RoutedEventArgs e)
        {
            Button bt = sender as Button;
            sampleEditor.PasteMethed(bt.Content.ToString());
        }
        /// <summary>
        /// 应收金额
        /// </summary>
        private void btnReceivableTotalMoney_OnClick(object sender, RoutedEventArgs e)
        {
            Button bt = sender as Button;
            sampleEditor.PasteMethed(bt.Content.ToString());
        }
        /// <summary>
        /// 服务员
        /// </summary>
        private void btnWaiter_OnClick(object sender, RoutedEventArgs e)
        {
            Button bt = sender as Button;
            sampleEditor.PasteMethed(bt.Content.ToString());
        }
        /// <summary>
        /// 结单时间
        /// </summary>
        private void btnPrintTime_OnClick(object sender, RoutedEventArgs e)
        {
            Button bt = sender as Button;
            sampleEditor.PasteMethed(bt.Content.ToString());
        }

        /// <summary>
        /// Returns false only when the group reports an error and an erroring binding expression
        /// can be found. That expression's target then gets focus. If the group reports an error
        /// but no expression has one, the result is still true.
        /// </summary>
        public bool Validation()
        {
            var flag = false;
            if (bg.BindingGroup.HasValidationError)
            {
                var result = bg.BindingGroup.BindingExpressions.FirstOrDefault(x => x.HasValidationError);

                if (result != null)
                {
                    (result.Target as FrameworkElement).Focus();
                    flag = false;
                }
                else
                {
                    flag = true;
                }
            }
            else
            {
                flag = true;
            }

            return flag;
        }
    }
}
