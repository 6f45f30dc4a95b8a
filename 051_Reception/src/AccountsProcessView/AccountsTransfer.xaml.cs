/*
 * Hosts the account-transfer dialog. Each constructor other than the parameterless one makes the
 * main window the owner, builds an AccountsTransferVM from either a relation code or an account
 * list with its order, and binds it as DataContext. Confirm hands off to the view model's
 * SaveTransfer. Picking a target radio button writes that button's Tag into ChangeOrderType and
 * then runs ChangeOrderTypeCommand.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.ObjectBuilder2;
using Model.HotelModels;
using Model.UserModels;
using Reception.AccountsProcessView ;
using GalaSoft.MvvmLight.Messaging;
using Reception.ViewModel;
using System.Collections.ObjectModel;

namespace Reception.AccountsProcessView
{
    /// <summary>
    /// 账务转移
    /// </summary>
    public partial class AccountsTransfer
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used, which is why the click handlers
        /// check it before use.
        /// </summary>
        private AccountsTransferVM _vm;
        public AccountsTransfer()
        {
            InitializeComponent();
        }
        public AccountsTransfer(string relacode)
        {
            InitializeComponent();
            Owner = (ContentControl)Application.Current.MainWindow;
            _vm = new AccountsTransferVM(relacode);
            DataContext = _vm;
        }
        public AccountsTransfer(ObservableCollection<Accounts> accountsList, AccountsOrder Accountsorder)
        {
            InitializeComponent();
            Owner = (ContentControl)Application.Current.MainWindow;
            _vm = new AccountsTransferVM(accountsList,Accountsorder);
            DataContext = _vm;
            // Only this constructor registers, so a window built from a relation code ignores the
            // close message. Every string sent through the default messenger reaches the lambda,
            // but only the exact text closes the window.
            Messenger.Default.Register<string>(this, (msg) => {
                if(msg== "CloseAccountsTransfer")
                {
                    this.Close();
                }
            });
        }
        private void BtnConfirm_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
                _vm.SaveTransfer();//确认转移
        }

        // 补写：首次提交缺少由目标类型单选框设 ChangeOrderType 的一步，按调用方（AccountsTransferVM 的 ChangeOrderType、
        // ChangeOrderTypeCommand：换类型即清空已选目标）写出；类型取单选框的 Tag（1 在住，2 团队，3 走结）。
        private void RBtnOrder_Checked(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
                return;
            // Convert.ToInt32 accepts a numeric Tag or numeric text, so a Tag of "2" gives 2. The
            // type is assigned before the command executes, so the command runs against the newly
            // chosen type.
            _vm.ChangeOrderType = System.Convert.ToInt32((sender as RadioButton).Tag);
            _vm.ChangeOrderTypeCommand.Execute(null);
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
