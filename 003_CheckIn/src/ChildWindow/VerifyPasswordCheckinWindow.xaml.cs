/*
 * Modal window that runs a password check for an accounts order through VerifyPasswordCheckinVm
 * and closes on success or once the view model's Num equals 3.
 */
using CheckIn.ViewModel;
using Model.UserModels;
using System.Windows;
using Telerik.Windows.Controls;

namespace CheckIn.ChildWindow
{
    /// <summary>
    /// 密码校验码窗口
    /// </summary>
    public partial class VerifyPasswordCheckinWindow : RadWindow
    {
        VerifyPasswordCheckinVm _vm;
        /// <summary>
        /// 密码校验码窗口 构造方法
        /// </summary> 
        public VerifyPasswordCheckinWindow(AccountsOrder accountsorder)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            _vm = new VerifyPasswordCheckinVm(accountsorder);
            this.DataContext = _vm;
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // OkClick runs on every click; Num is checked only when OkClick returns false.
            if (_vm.OkClick() || _vm.Num == 3) this.Close();
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
