/*
 * Shows a dialog bound to a VerifyPasswordVm for one order. The window closes when OkClick
 * succeeds or when the view model's Num equals 3.
 */
using Telerik.Windows.Controls;
using Reception.ViewModel;
using Model.UserModels;
using Model.HotelModels;

namespace Reception.AccountsProcessView
{
    /// <summary>
    /// VerifyPasswordWindow.xaml 的交互逻辑
    /// </summary>
    public partial class VerifyPasswordWindow : RadWindow
    {
        private VerifyPasswordVm _vm;
        public VerifyPasswordWindow(AccountsOrder accountsorder)
        {
            InitializeComponent();
            this.Owner = System.Windows.Application.Current.MainWindow;
            this._vm = new VerifyPasswordVm(accountsorder);
            this.DataContext = _vm;
        }

        private void BtnOk_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // OkClick runs first; if it returns false, Num is checked, and any value other than 3
            // keeps the dialog open.
            if (this._vm.OkClick()|| _vm.Num == 3)
            {
                this.Close();
            }
        }

        private void BtnClose_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
