/*
 * Runs the window that collects a reservation deposit, either from a scanned authorization code or
 * through a self-service cashier dialog, and hands the payment to a PayReservationVM built from
 * the given YUReserve. RadButton_Click opens the code box for the chosen mode (IsAli, IsWXin or
 * IsALIysq) once Reservation is above zero. Button_Click then locks the inputs and calls
 * AliOrWxinButton_Click. The window closes when the view model broadcasts the string
 * PayReservationClose, when OkClick returns true, or after a successful self-service payment.
 * BtnTool_Click re-reads the reservation from the server, shows SelfHelpToolForPay modally, and on
 * success adds the paid amount to the stored deposit and prints a receipt.
 */
using ALMERO.Common;
using ALMERO.FrontManage.ViewModel;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.FrontManage.ReserveChildView
{
    /// <summary>
    /// PayReservationView.xaml 的交互逻辑
    /// </summary>
    public partial class PayReservationView
    {
        private YUReserve _model;
        private PayReservationVM _vm;
        public PayReservationView(YUReserve model)
        {
            InitializeComponent();
            // With the main window as Owner, this window stays above it and minimizes and closes
            // together with it.
            Owner = Application.Current.MainWindow;
            this._model = model;
            _vm = new PayReservationVM(model);
            this.DataContext = _vm;

            // Every string sent through the default Messenger reaches this handler, but only the
            // exact text PayReservationClose closes the window; any other string is ignored.
            Messenger.Default.Register<string>(this, cmdSring =>
            {
                if (cmdSring == "PayReservationClose" )
                {
                    Close();
                }
            });
        }
        /// <summary>
        /// 确定支付
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Both pay buttons are disabled before the empty-code check, so an empty code returns
            // with them still disabled; only RadButton_Click re-enables the button for the Ali or
            // WXin mode.
            btn_ali.IsEnabled = false;
            btn_weixin.IsEnabled = false;
            if (_vm.IsAli)
            {
                // A whitespace-only code counts as empty, and the box stays editable so another
                // code can be scanned.
                if (string.IsNullOrWhiteSpace(AliAuthCode.Text.Trim()))
                    return;

                noticeTxt.Text = "支付中，请稍等。。。";
                // Locking the code box stops a second scan from changing the code while the view
                // model handles the payment.
                AliAuthCode.IsEnabled = false;
                _vm.AliOrWxinButton_Click();
            }
            else if (_vm.IsWXin)
            {
                if (string.IsNullOrWhiteSpace(WxinAuthCode.Text.Trim()))
                    return;

                WxinNoticeTxt.Text = "支付中，请稍等。。。";
                WxinAuthCode.IsEnabled = false;
                _vm.AliOrWxinButton_Click();
            }
            else if(_vm.IsALIysq)
            {
                if (string.IsNullOrWhiteSpace(AliPreAuthCode.Text.Trim()))
                    return;

                // The IsALIysq branch has its own box and notice text, but it calls the same view
                // model method as the other two modes.
                noticePreTxt.Text = "支付预授权操作中，请稍等。。。";
                AliPreAuthCode.IsEnabled = false;
                _vm.AliOrWxinButton_Click();
            }

        }
        /// <summary>
        /// 发起扫码/重置扫码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // A deposit of zero or less stops here with a warning, before any input is unlocked.
            if(_vm.Reservation <= 0)
            {
                NotificationShow.ShowWarningBox("订金必须大于0!");
                return;
            }
            Button s = sender as Button;

            if (_vm.IsAli)
            {
                // After the first press the button text becomes the reset label, and each later
                // press clears and refocuses the code box so a new code can be scanned.
                s.Content = "重置授权码";
                btn_ali.IsEnabled = true;
                AliAuthCode.IsEnabled = true;
                AliAuthCode.Text = "";
                AliAuthCode.Focus();
            }
            else if (_vm.IsWXin)
            {
                s.Content = "重置授权码";
                btn_weixin.IsEnabled = true;
                WxinAuthCode.IsEnabled = true;
                WxinAuthCode.Text = "";
                WxinAuthCode.Focus();
            }
            else if (_vm.IsALIysq)
            {
                // Unlike the other two modes, this branch leaves both the button text and the pay
                // buttons unchanged.
                AliPreAuthCode.IsEnabled = true;
                AliPreAuthCode.Text = "";
                AliPreAuthCode.Focus();
            }
            

        }
        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // When OkClick returns false the window stays open.
            if (_vm.OkClick())
            {
                Close();
            }
        }
        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        /// <summary>
        /// 自助收银
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnTool_Click(object sender, RoutedEventArgs e)
        {
            //预订单收订金
            YUAccounts model = new YUAccounts();
            model.OrderNo = this._vm.DestineModel.OrderNo;
            model.CheckoutState = 1;//账务状态（0：挂账账务，1：已结账账务，2：未结账账务，3：输单账务）
            model.AccAttr = 1;//账务属性（0：挂帐，1:收款 2:付款 3：账户变更 4:负帐,5:折叠账,6:账户自动创建）
            model.Creater = User.GetUser().UserId;//创建者
            model.SiteCode = User.GetSiteCode().SiteCode;
            model.HotelCode = User.GetUser().HotelCode;
            // If neither IsAli nor IsWXin is set, BusinessType, PaymentMethod, BusinessDetail and
            // Remark stay unset on the record passed to the dialog.
            if (this._vm.IsAli)
            {
                model.BusinessType = "YW-JS-DJ-AliPay";
                model.PaymentMethod = Constants.ZFFS_AliPay;
                model.BusinessDetail = "支付宝定金";
                model.Remark = "支付宝定金收款";
            }
            else if (this._vm.IsWXin)
            {
                model.BusinessType = "YW-JS-DJ-WXinPay";
                model.BusinessDetail = "微信定金";
                model.PaymentMethod = Constants.ZFFS_WXinPay;
                model.Remark = "微信定金收款";
            }

            //查询服务端是否已经处理
            var res = ServiceConnect.FrontConnect.SearchYUReserveForList(new YUReserve() { OrderNo = model.OrderNo });

            // If no reservation matches this order number, the method returns before opening the
            // dialog; the later res.First() relies on this check.
            if (res.Count == 0)
            {
                return;
            }
            // The creation time is formatted to the minute and the arrival time as a date only;
            // both are passed to the dialog as display strings.
            var m = new ALMERO.FrontManage.Model.AddAccountForPay { Name = _vm.DestineModel.Name, CreateTime = _vm.DestineModel.CreateTime.Value.ToString("yyyy-MM-dd HH:mm"), ArrivalTime = _vm.DestineModel.InTime.Value.ToString("yyyy-MM-dd"), Remark = model.Remark };

            // The fourth argument is 2 when IsAli is set and 1 in every other case, including
            // IsALIysq.
            var win = new SelfHelpToolForPay(model, m,this._vm.out_trade_no,this._vm.IsAli ? 2 : 1, "预订订单收订金");//自助收银工具 
            win.ShowDialog();

            // Nothing in this method sets ThirdpayNo. The deposit is updated only when ThirdpayNo
            // is non-empty on the model after the dialog closes and isSuccess is also true.
            if (!string.IsNullOrEmpty(model.ThirdpayNo))
            {
                //收取定金  定金增加订金金额
                if (win.isSuccess)
                {
                    //订金  = 原预订订金 + 此次订金
                    decimal? Deposit = res.First().Deposit + win.actMoney * 100;
                    // For example, a stored Deposit of 5000 and an actMoney of 20 give 5000 + 20 *
                    // 100 = 7000. That value is converted to int and written back by order number,
                    // together with the current hotel and site codes.
                    ServiceConnect.FrontConnect.UpdateYUReserve(new YUReserve() { OrderNo = this._vm.DestineModel.OrderNo, Deposit = Convert.ToInt32(Deposit), HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode });
                    //打印
                    this._vm.Print(model.BusinessDetail, model.ThirdpayNo, win.actMoney);
                    // The window closes only on this success path; a failed dialog, or one closed
                    // without success, leaves it open.
                    Close();
                }
            }
        }
    }
}
