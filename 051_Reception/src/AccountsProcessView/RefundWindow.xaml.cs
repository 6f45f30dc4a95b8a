/*
 * Wraps RefundVM in a dialog for entering an amount against an order. OK calls SaveHandle with the
 * flag and a reference to Result, so the view model can write a result string that callers read
 * from the public field once the window closes. Choosing cash or bank card prefills
 * AddHAccounts.Money from the order's balances.
 */
using System.Linq;
using System.Windows;
using Common.Event;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Model.HotelModels;
using Model.UserModels;
using Reception.ViewModel;
using Telerik.Windows.Controls;

namespace Reception.AccountsProcessView
{
    /// <summary>
    /// 入款信息界面
    /// </summary>
    public partial class RefundWindow : RadWindow
    {
        private RefundVM _vm;
        private string flag = "";
        /// <summary>
        /// Starts empty and is passed by ref to SaveHandle, which may overwrite it.
        /// </summary>
        public string Result = string.Empty;
        public RefundWindow(AccountsOrder accountsorder, THAccounts addHAccounts, System.Collections.ObjectModel.ObservableCollection<Accounts> accountslist,string Flag)
        {
            flag = Flag;
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            _vm = new RefundVM(accountsorder, addHAccounts, accountslist);
            DataContext = _vm;
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // The button is disabled while saving and enabled again when saving fails, so the
            // input can be corrected and submitted again.
            BtnOk.IsEnabled = false;
            // The button is disabled while SaveHandle runs, and the window closes only when it
            // returns true.
            if (_vm.SaveHandle(flag, ref Result))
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

        //现金
        private void cash_Checked(object sender, RoutedEventArgs e)
        {
            // The constant Y-YH is fetched from the server on every check of the cash option. A
            // FirstValue of "1" makes cash also count the bank card amounts.
            var baseValue = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = "Y-YH" }).FirstOrDefault();
            if (baseValue != null && baseValue.FirstValue == "1")
            {
                // Money is the smaller of Ye and the summed amounts. For example, Xj 300, Yhk 200
                // and both red sums 0 with Ye 400 gives 400, while Ye 600 gives 500.
                _vm.AddHAccounts.Money = (_vm.AccountsOrders.Xj + _vm.AccountsOrders.Yhk + _vm.addAccountXJZfRedSum +
                                          _vm.addAccountYHKZfRedSum) >= _vm.AccountsOrders.Ye
                                             ? _vm.AccountsOrders.Ye
                                             : (_vm.AccountsOrders.Xj + _vm.AccountsOrders.Yhk +
                                                _vm.addAccountXJZfRedSum
                                                + _vm.addAccountYHKZfRedSum);
            }
            else
            {
                _vm.AddHAccounts.Money = (_vm.AccountsOrders.Xj + _vm.addAccountXJZfRedSum) >= _vm.AccountsOrders.Ye
                                             ? _vm.AccountsOrders.Ye
                                             : (_vm.AccountsOrders.Xj + _vm.addAccountXJZfRedSum);
            }
            // A negative result from either branch is clamped to 0.
            _vm.AddHAccounts.Money = _vm.AddHAccounts.Money > 0 ? _vm.AddHAccounts.Money : 0;
        }

        //银行卡
        private void bank_Checked(object sender, RoutedEventArgs e)
        {
            // Bank card fills the smaller of Yhk and Ye, for example Yhk 150 with Ye 100 gives
            // 100.
            _vm.AddHAccounts.Money = _vm.AccountsOrders.Yhk >= _vm.AccountsOrders.Ye ? _vm.AccountsOrders.Ye : _vm.AccountsOrders.Yhk;
        }

    }
}
