/*
 * Dialog for taking a deposit on an order, with a PayDepositVm built from the order, its accounts
 * and the prolong value holding the state. These handlers toggle the IsAli and IsWXin auth-code
 * fields, pass a chosen member to the view model and open a self-service payment window. The
 * constructor's flag goes to OkClick, and a messenger registration closes the window on the
 * "AliOrWXinClose" string. Auth-code entry runs in order: reset enables the field, then confirm
 * locks it and starts the payment.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using Common.Event;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models;
using MELREVIO.Server.Models.Hotel;
using Model.UserModels;
using Common.SelfHelpToolForPay.View;
using GalaSoft.MvvmLight.Messaging;

namespace Reception.AccountsProcessView
{
    /// <summary>
    /// PayDepositWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PayDepositWindow : RadWindow
    {
        private ViewModel.PayDepositVm _vm;
        private GuestState guestState;
        /// <summary>
        /// Kept from the constructor only to be passed to OkClick.
        /// </summary>
        private string flag = "";
        public PayDepositWindow(Model.UserModels.AccountsOrder accountsorder, ObservableCollection<Model.HotelModels.Accounts> accountslist, string Flag, int prolong = 0)
        {
            flag = Flag;
            InitializeComponent();
            Owner = System.Windows.Application.Current.MainWindow;
            _vm = new ViewModel.PayDepositVm(accountsorder, accountslist, prolong);
            DataContext = _vm;

            // Registered with this window as recipient; every string message arrives, but only
            // "AliOrWXinClose" acts, so other code can close the dialog without a reference to it.
            Messenger.Default.Register<string>(this, cmdSring =>
            {
                if (cmdSring == "AliOrWXinClose")
                {
                    this.Close();
                }
            });
        }
        //选择会员
        private void SelectMember_Click(object sender, RoutedEventArgs e)
        {
            // Opens the customer picker in single-selection mode, with 4 as both State and the
            // only StateList entry.
            Common.CommonView.SelectCustomer selectWindow = new Common.CommonView.SelectCustomer(new GuestState { State = 4, SelectionMode = System.Windows.Controls.SelectionMode.Single, StateList = { 4 } });
            selectWindow.Owner = System.Windows.Application.Current.MainWindow;
            selectWindow.ShowDialog();
            if (selectWindow != null)
            {
                if (selectWindow._Customer != null)
                {
                    // Each iteration overwrites SelectCustomer, so if several customers come back
                    // the last one wins.
                    foreach (CheckInCustomer obj in selectWindow._Customer)
                    {
                        //获取选中的会员信息
                        _vm.SelectCustomer = obj;
                    }
                }
                // Called even when nothing was picked, so the view model refreshes from whatever
                // SelectCustomer holds.
                _vm.ChangedCust();
            }
        }
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // Disabled first so a second click cannot submit while OkClick runs; it is re-enabled
            // only when OkClick fails.
            BtnOK.IsEnabled = false;
            if (_vm.OkClick(flag))
            {
                this.Close();
                return;
            }
            BtnOK.IsEnabled = true;
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 重置授权码按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // A null or non-positive deposit stops here with a message, before any auth-code field
            // is opened.
            if (_vm.AccountsOrders.PayDeposit <= 0 ||!_vm.AccountsOrders.PayDeposit.HasValue)
            {
                CustomShowMessage.ShowMessage.Invoke(null,new EventHandlerArgs { Message = "押金必须大于0!" });
                return;
            }
            Button btn = sender as Button;
            string str = "重置授权码";
            // Only the active method's field is reset; if neither IsAli nor IsWXin is set, nothing
            // changes after the deposit check.
            if (_vm.IsAli)
            {
                this.btn_ali.IsEnabled = true;
                this.AliAuthCode.IsEnabled = true;
                this.AliAuthCode.Text = "";
                this.AliAuthCode.Focus();
                btn.Content = str;
            }
            else if (_vm.IsWXin)
            {
                this.btn_weixin.IsEnabled = true;
                this.WxinAuthCode.IsEnabled = true;
                this.WxinAuthCode.Text = "";
                this.WxinAuthCode.Focus();
                btn.Content = str;
            }
        }
        /// <summary>
        /// 确认按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Both confirm buttons are disabled up front, even when a blank code makes the method
            // return early, so the reset button must be used to enable them again.
            this.btn_ali.IsEnabled = false;
            this.btn_weixin.IsEnabled = false;
            if (_vm.IsAli)
            {
                if (string.IsNullOrWhiteSpace(this.AliAuthCode.Text.Trim()))
                {
                    return;
                }
                this.noticeTxt.Text = "支付中，请稍等。。。";
                this.AliAuthCode.IsEnabled = false;
                _vm.AliOrWxinButton_Click();
            }
            else if (_vm.IsWXin)
            {
                if (string.IsNullOrWhiteSpace(this.WxinAuthCode.Text.Trim()))
                {
                    return;
                }
                this.WxinNoticeTxt.Text = "支付中，请稍等。。。";
                this.WxinAuthCode.IsEnabled = false;
                _vm.AliOrWxinButton_Click();
            }
        }


        /// <summary>
        /// 自助收款
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnTool_Click(object sender, RoutedEventArgs e)
        {
            #region 参数赋值
            // The business type, detail, payment method and remark come from the active method,
            // while the order fields below are copied either way.
            THAccounts thAccountsParameters = new THAccounts();
            if (_vm.IsAli)
            {
                thAccountsParameters.BusinessType = Common.Constants.YYXM_JS_YJ_AliPay;
                thAccountsParameters.PaymentMethod = Common.Constants.ZFFS_AliPay;
                thAccountsParameters.BusinessDetail = "支付宝押金";
                thAccountsParameters.Remark = "支付宝押金收款";
            }
            else if (_vm.IsWXin)
            {
                thAccountsParameters.BusinessType = Common.Constants.YYXM_JS_YJ_WXinPay;
                thAccountsParameters.BusinessDetail = "微信押金";
                thAccountsParameters.PaymentMethod = Common.Constants.ZFFS_WXinPay;
                thAccountsParameters.Remark = "微信押金收款";
            }
            thAccountsParameters.No = _vm.AccountsOrders.OrderNo;
            thAccountsParameters.Name = _vm.AccountsOrders.Name;
            thAccountsParameters.ArchivesNo = _vm.AccountsOrders.ArchivesNo;
            thAccountsParameters.RoomNo = _vm.AccountsOrders.RoomNo;
            thAccountsParameters.RoomCode = _vm.AccountsOrders.RoomCode;
            AddAccountForPay addAccountForPayParameters = new AddAccountForPay()
            {
                RoomNo = _vm.AccountsOrders.RoomNo,
                Name = _vm.AccountsOrders.Name,
                CheckInTime = _vm.AccountsOrders.CheckInTime.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                DueCheckOutTime = _vm.AccountsOrders.DueCheckOutTime.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                Remark = thAccountsParameters.Remark,
                AccNo = _vm.AccountsOrders.MemberAccNo
            };
            #endregion
            // The numeric argument is 2 when IsAliC is set and 1 otherwise.
            SelfHelpToolForPay selfHelpToolForPaySelectPayWay = new SelfHelpToolForPay(thAccountsParameters, addAccountForPayParameters, _vm.out_trade_no, _vm.IsAliC ? 2 : 1, "在住订单收押金");
            selfHelpToolForPaySelectPayWay.ShowDialog();
            // Prints only when the self-service window reports success and CustomAccNo has been
            // filled in on the record passed to it.
            if (!string.IsNullOrEmpty(thAccountsParameters.CustomAccNo) && selfHelpToolForPaySelectPayWay.isSuccess)
            {
                _vm.Print(thAccountsParameters.CustomAccNo);
            }
        }
    }
}
