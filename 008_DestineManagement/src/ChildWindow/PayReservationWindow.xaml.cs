/*
 * A deposit collection dialog over a PayReservationVM built from the reservation model. For Alipay
 * or WeChat, the user first opens the auth-code entry, which needs a deposit above zero, and then
 * submits the code for the view model to charge. BtnTool_Click instead hands a deposit transaction
 * to a self-help payment dialog and prints a receipt on success. BtnOk_Click closes the window
 * only after OkClick accepts, and a "PayReservationClose" message through the default Messenger
 * also closes it.
 */
using Common;
using Common.Event;
using DestineManagement.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Model.UserModels;
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace DestineManagement.ChildWindow
{
    public partial class PayReservationWindow : RadWindow
    {
        private DestineManagementBusModel _model;
        private PayReservationVM _vm;

        public PayReservationWindow(DestineManagementBusModel model)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            this._model = model;
            _vm = new PayReservationVM(model);
            this.DataContext = _vm;

            // For a reservation that IsDefaultMedi accepts, the cash, bank card, Alipay and WeChat
            // options are disabled and pre-authorization is forced on.
            if (_vm.IsDefaultMedi(model._Reserve))
            {
                RbCash.IsEnabled = false;
                RbBCard.IsEnabled = false;
                RbAli.IsEnabled = false;
                RbWXin.IsEnabled = false;
                _vm.IsPreAuthorization = true;
            }

            // Registered with this window as recipient; any string message other than
            // "PayReservationClose" is ignored.
            Messenger.Default.Register<string>(this, (cmdSring) =>
            {
                if (cmdSring.Equals("PayReservationClose"))
                {
                    this.Close();
                }
            });
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Both pay buttons are disabled before the auth-code check, so an empty code leaves
            // them off until RadButton_Click enables one again.
            btn_ali.IsEnabled = false;
            btn_weixin.IsEnabled = false;
            if (_vm.IsAli)
            {
                if (string.IsNullOrWhiteSpace(AliAuthCode.Text.Trim()))
                {
                    return;
                }
                noticeTxt.Text = "支付中，请稍等。。。";
                AliAuthCode.IsEnabled = false;
                _vm.AliOrWxinButton_Click();
            }
            else if (_vm.IsWXin)
            {
                if (string.IsNullOrWhiteSpace(WxinAuthCode.Text.Trim()))
                {
                    return;
                }
                WxinNoticeTxt.Text = "支付中，请稍等。。。";
                WxinAuthCode.IsEnabled = false;
                _vm.AliOrWxinButton_Click();
            }
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // A deposit of zero or less shows a message and leaves the auth-code controls
            // unchanged.
            if (_vm.Reservation <= 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "押金必须大于0!" });
                return;
            }
            var btn = sender as Button;
            if (_vm.IsAli)
            {
                btn_ali.IsEnabled = true;
                AliAuthCode.IsEnabled = true;
                AliAuthCode.Text = "";
                AliAuthCode.Focus();
                // Relabels the clicked button, so a second click clears the code box and focuses
                // it again for a new code.
                btn.Content = "重置授权码";
            }
            else if (_vm.IsWXin)
            {
                btn_weixin.IsEnabled = true;
                WxinAuthCode.IsEnabled = true;
                WxinAuthCode.Text = "";
                WxinAuthCode.Focus();
                btn.Content = "重置授权码";
            }
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            //调用ViewModel的收款处理
            if (_vm.OkClick())
            {
                this.Close();
            }
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 生成押金交易
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnTool_Click(object sender, RoutedEventArgs e)
        {
            // If neither Alipay nor WeChat is selected, the account keeps no business type,
            // payment method, detail or remark.
            THAccounts account = new THAccounts();
            account.No = _vm.DestineModel._Reserve.OrderNo;
            account.Name = _vm.DestineModel._Reserve.Name;
            if (_vm.IsAli)
            {
                account.BusinessType = "YW-JS-DJ-AliPay";
                account.PaymentMethod = Constants.ZFFS_AliPay;
                account.BusinessDetail = "支付宝订金";
                account.Remark = "支付宝订金收款";
            }
            else if (_vm.IsWXin)
            {
                account.BusinessType = "YW-JS-DJ-WXinPay";
                account.BusinessDetail = "微信订金";
                account.PaymentMethod = Constants.ZFFS_WXinPay;
                account.Remark = "微信订金收款";
            }
            // Stops silently when the reservation or its rooms cannot be found by order number.
            var resertemp = UserConnect.SearchUReserve(new TUReserve { OrderNo = account.No });
            if (resertemp.Count == 0)
            { return; }
            var _Servers = UserConnect.SearchUReserveRoom(new TUReserveRoom { MainOrderNo = account.No });
            if (_Servers.Count == 0)
            { return; }
            string roomNo = "";
            // Joins the room numbers: rooms 101 and 102 give "101,102,", and TrimEnd below leaves
            // "101,102".
            foreach (var f in _Servers)
            {
                roomNo += f._RoomNumber + ",";
            }
            // CreateTime and InTime must have values, since .Value is read directly; the creation
            // time fills CheckInTime and InTime fills the due check-out date.
            var addAccount = new AddAccountForPay
            {
                RoomNo = roomNo.TrimEnd(',')
               ,
                Name = _vm.DestineModel._Reserve.Name
               ,
                CheckInTime =
                              _vm.DestineModel._Reserve.CreateTime.Value.ToString("yyyy-MM-dd HH:mm")
               ,
                DueCheckOutTime =
                              _vm.DestineModel._Reserve.InTime.Value.ToString("yyyy-MM-dd")
               ,
                Remark = account.Remark
            };
            // The numeric argument is 2 when IsAliC is set and 1 otherwise; the dialog receives
            // this same account object along with the view model's out_trade_no.
            Common.SelfHelpToolForPay.View.SelfHelpToolForPay _window = new Common.SelfHelpToolForPay.View.SelfHelpToolForPay(account, addAccount, _vm.out_trade_no, _vm.IsAliC ? 2 : 1, "预订订单收订金");
            // After the modal dialog closes, a receipt prints only if the account now has a
            // CustomAccNo and the dialog reports isSuccess.
            _window.ShowDialog();
            //判断是否成功
            if (!string.IsNullOrEmpty(account.CustomAccNo) && _window.isSuccess)
            {
                //加打印小票
                _vm.Print(account.BusinessDetail, account.CustomAccNo);
            }
        }
    }
}
