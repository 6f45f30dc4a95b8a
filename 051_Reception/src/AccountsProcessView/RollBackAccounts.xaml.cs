/*
 * Dialog that reverses a checkout: it copies the given order into a new order object and hands
 * that copy, with the account list, to a view model. On confirm it asks the view model to save the
 * reversal and reports the outcome through the shared message event; success closes the window,
 * while failure leaves it open.
 */
using System.Collections.ObjectModel;
using System.Windows;
using Common.Event;
using Model.HotelModels;
using Model.UserModels;
using Reception.ViewModel;
using Telerik.Windows.Controls;

namespace Reception.AccountsProcessView
{
    /// <summary>
    /// RollBackAccounts.xaml 的交互逻辑
    /// </summary>
    public partial class RollBackAccounts : RadWindow
    {
        RollBackAccountsVM _vm;
        public RollBackAccounts(ObservableCollection<Accounts> accountsList, AccountsOrder Accountsorder)
        {
            InitializeComponent();
            // Parents the dialog to the application's main window.
            this.Owner = System.Windows.Application.Current.MainWindow;
            // Only the listed fields are copied, and WxPAY and ZfbPay are set to 0, so the view
            // model works on this copy rather than the caller's order object; the account list is
            // passed as is.
            var AccountsOrder = new AccountsOrder() { RoomNo = Accountsorder.RoomNo, Name = Accountsorder.Name, RoomTypeTitle = Accountsorder.RoomTypeTitle, RelaCode = Accountsorder.RelaCode, OrderNo = Accountsorder.OrderNo, Price = Accountsorder.Price, MemberAccNo = Accountsorder.MemberAccNo, CheckInTime = Accountsorder.CheckInTime, DueCheckOutTime = Accountsorder.DueCheckOutTime, MarketType = Accountsorder.MarketType, GroupMark = Accountsorder.GroupMark, GroupName = Accountsorder.GroupName,WxPAY=0,ZfbPay=0 };
            _vm = new RollBackAccountsVM(accountsList, AccountsOrder);
            this.DataContext = _vm;
        }

        /// <summary>
        /// 撤销结账
        /// </summary>
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // An empty list stops here with a message, so SaveRollBackAccounts only runs with at
            // least one account.
            if (_vm.AccountsList.Count == 0)
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "没有可以撤销的账务" });
                return;
            }
            bool result = _vm.SaveRollBackAccounts();   //撤销结账
            if (result)
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "成功" });
                this.Close();
            }
            else
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "撤销结账失败" });
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
