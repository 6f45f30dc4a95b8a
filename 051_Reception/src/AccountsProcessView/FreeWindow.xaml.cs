/*
 * Shows a modal dialog whose FreeVM is built from the order, the new account entry and the account
 * list passed in. The OK button passes the stored flag to SaveHandle and closes the window only
 * when that call returns true.
 */
using System.Windows;
using MELREVIO.Server.Models.Hotel;
using Model.HotelModels;
using Model.UserModels;
using Reception.ViewModel;
using Telerik.Windows.Controls;

namespace Reception.AccountsProcessView
{
    /// <summary>
    /// 免单界面
    /// </summary>
    public partial class FreeWindow : RadWindow
    {
        private FreeVM _vm;
        /// <summary>
        /// Copied from the constructor argument and handed unchanged to SaveHandle each time OK is
        /// clicked.
        /// </summary>
        private string flag = "";
        public FreeWindow(AccountsOrder accountsorder, THAccounts addHAccounts, System.Collections.ObjectModel.ObservableCollection<Accounts> accountslist,string Flag)
        {
            flag = Flag;
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            _vm = new FreeVM(accountsorder, addHAccounts, accountslist);
            DataContext = _vm;
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // Disabled while SaveHandle runs and enabled again only when it returns false, so a
            // failed save can be retried.
            BtnOk.IsEnabled = false;
            if (_vm.SaveHandle(flag))
            {
                Close();
            }
            else
            {
                BtnOk.IsEnabled = true;
            }
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
