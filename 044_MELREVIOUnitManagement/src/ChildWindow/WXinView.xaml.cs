/*
 * Window that collects a WeChat payment into a protocol unit's account book. Button_Click takes a
 * scanned customer auth code and calls the micro-pay service through a BackgroundWorker. The
 * paying flag blocks overlapping requests. BtnTool_Click instead opens a SelfHelpToolForPay
 * dialog, passing on any out_trade_no left by a failed micro-pay. On success, both paths set
 * Result, put a receipt entry in UnitAddAccountsList, and close, so the caller reads these fields
 * after the window closes.
 */
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.UnitManagement.ServerConnect;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using ALMERO.SvcModel.Hotel;
using System.ComponentModel;
using MELREVIO.Shared.UserCommon;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using MELREVIO.MemberManagement.ChildWindow;
using ALMERO.SvcModel.User;
using ALMERO.Common;
using System.Windows.Threading;

namespace MELREVIO.UnitManagement.ChildWindow
{
    /// <summary>
    /// WXinView.xaml 的交互逻辑
    /// </summary>
    public partial class WXinView : MetroWindow
    {
        /// <summary>
        /// Set to true only after a confirmed payment, just before the window closes.
        /// </summary>
        public bool Result;
        /// <summary>
        /// Holds the OutTradeNo from a micro-pay response that was not "SUCCESS". BtnTool_Click
        /// hands it to the payment tool, and it is null if no such response has arrived.
        /// </summary>
        public string out_trade_no;
        private string ProUnitCustomAcc;
        private string AccBookCode;
        /// <summary>
        /// Set and cleared on the UI thread, in the click handler and in the completion handler.
        /// While it is true, further clicks return at once.
        /// </summary>
        private bool paying;
        /// <summary>
        /// DoWork replaces this entry before the service is called, so it holds the amount even
        /// when the payment fails. Result is what tells whether the payment succeeded.
        /// </summary>
        public THUnitAccount UnitAddAccountsList = new THUnitAccount();
        public WXinView(string proUnit,string accBookCode, decimal accSum)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            ProUnitCustomAcc = proUnit;
            AccBookCode = accBookCode;
            // The amount box starts with the sum passed in, and DoWork parses it again from the
            // box.
            amount.Text = accSum.ToString();
            authCode.Focus();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // An empty or whitespace auth code is ignored and starts no request.
            if ((String.IsNullOrWhiteSpace(authCode.Text.Trim())))
            {
                return;
            }
            if (paying)
            {
                return;
            }
            paying = true;
            noticeTxt.Text = "支付中，请稍等。。。";

            // The code box stays disabled after the attempt, even when it fails, until
            // CollectionButton_Click enables and clears it.
            authCode.IsEnabled = false;
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += OnBackgroundWorkerDoWork;
            backgroundWorker.RunWorkerCompleted += OnBackgroundWorkerRunWorkerCompleted;
            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Detaches both handlers from the worker. An exception from DoWork is shown in noticeTxt on
        /// the UI thread.
        /// </summary>
        private void OnBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            (sender as BackgroundWorker).DoWork -= OnBackgroundWorkerDoWork;
            (sender as BackgroundWorker).RunWorkerCompleted -= OnBackgroundWorkerRunWorkerCompleted;
            // Clearing the flag lets the user retry after a failure.
            paying = false;
            if (e.Error != null)
            {
                noticeTxt.Text = e.Error.Message;
            }
        }

        /// <summary>
        /// Runs on the worker thread. An exception here, such as Convert.ToDecimal on non-numeric
        /// amount text, is rethrown and reaches the completion handler as e.Error.
        /// </summary>
        private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                AliWeChatQueryModel res = new AliWeChatQueryModel();
                decimal? _amount = new decimal();
                string _authCode = null;
                // Invoke is synchronous, so both values are read from the UI-owned boxes before
                // the records are built. For example, amount text "12.50" becomes 12.50.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    _amount = Convert.ToDecimal(amount.Text);
                    _authCode = authCode.Text.Trim();
                }));
                UnitAddAccountsList = new THUnitAccount()
                {
                    Id = 0,
                    CustomType = 0,
                    ReceivablesType = "微信收款",
                    BusinessType = "YW-DWJS-SK-WeChatPay",
                    BusinessDetail = "微信收款",
                    Money = _amount,
                    Remark = "微信收款",
                    Name = StockUsers.GetStockUser().Name,
                    Time = DateTime.Now,
                };

                // The request record carries the unit account, the account-book code, and the
                // current user's id, hotel, site and business source.
                THUnitAccount _weChatList = new THUnitAccount()
                {
                    CustomType = 0,
                    CustomAcc = ProUnitCustomAcc,
                    BusinessType = "YW-DWJS-SK-WeChatPay",
                    BusinessDetail = "微信收款",
                    Money = _amount,
                    Creater = StockUsers.GetStockUser().UserId,
                    Remark = "微信收款",
                    Time = DateTime.Now,
                    AccountBookCode= AccBookCode,
                    HotelCode = StockUsers.GetStockUser().HotelCode,
                    SiteCode = StockUsers.GetStockUser().SiteCode,
                    BusinessSource= StockUsers.GetStockUser().BusinessSource
                };

                try
                {
                    // If the service call throws, its message is shown and the method returns
                    // normally, so e.Error stays null and Result stays false.
                    res = ServiceConnect.UnitWeChatMicroPayCollection(_weChatList, _authCode, _amount, StockUsers.GetStockUser().SiteCode);
                }
                catch (Exception ex) 
                {
                    noticeTxt.Dispatcher.Invoke(new Action(() =>
                    {
                        noticeTxt.Text = ex.Message;
                    }));
                    return;
                }
                noticeTxt.Dispatcher.Invoke(new Action(() =>
                {
                    // Only the code "SUCCESS" counts as paid. Any other code shows the returned
                    // message and keeps OutTradeNo for the payment tool.
                    if (res.Code == "SUCCESS")
                    {
                        noticeTxt.Text = Constants.SUCCESS;
                        Result = true;
                        // Close runs inside the dispatched action, so it happens on the UI thread.
                        this.Close();
                    }
                    else
                    {
                        noticeTxt.Text = res.Msg;
                        this.out_trade_no = res.OutTradeNo;
                    }
                }));
            }
            catch (Exception)
            {
                // The rethrow hands the exception to BackgroundWorker, which puts it in e.Error.
                throw;
            }
        }

        //正扫
        private void CollectionButton_Click(object sender, RoutedEventArgs e)
        {
            // The amount must be present and greater than 0 before code entry is allowed.
            // Non-numeric text is rejected like a non-positive amount.
            if (string.IsNullOrWhiteSpace(amount.Text))
            {
                NotificationShow.ShowErrorBox("收款金额不允许为空！");
                return;
            }
            decimal amountValue;
            if (!decimal.TryParse(amount.Text, out amountValue) || amountValue <= 0)
            {
                NotificationShow.ShowErrorBox("收款金额必须大于0！");
                return;
            }

            (sender as Button).Content = "重置授权码";
            // The code box is enabled, emptied and focused so the next scan goes straight into it.
            // The button caption changes to reset the auth code.
            authCode.IsEnabled = true;
            authCode.Text = "";
            authCode.Focus();
        }

        //反扫
        private void BtnTool_Click(object sender, RoutedEventArgs e)
        {
            // Stays empty when no unit account was passed in, in which case the lookup below is
            // skipped.
            string proUnitName = "";
            HUnitAccount _weChatList = new HUnitAccount()
            {
                Id = 0,
                CustomType = 0,
                CustomAcc = ProUnitCustomAcc,
                BusinessType = "YW-DWJS-SK-WeChatPay",
                BusinessDetail = "微信收款",
                Remark = "微信收款",
                Creater = StockUsers.GetStockUser().UserId,
                Time = DateTime.Now,
                AccountBookCode = AccBookCode,
                HotelCode= StockUsers.GetStockUser().HotelCode,
                SiteCode = StockUsers.GetStockUser().SiteCode,
                BusinessSource= StockUsers.GetStockUser().BusinessSource
            };

            // Looks the unit up by ArchivesNo. If no unit is found, it warns and stops before the
            // payment tool opens.
            if(!string.IsNullOrWhiteSpace(ProUnitCustomAcc))
                //获取协议单位名称
                {
                    ObservableCollection<ProtocolUnitModel> proUnit = ServiceConnect.SearchProtocolUnitForList(new ProtocolUnitModel() { ArchivesNo = ProUnitCustomAcc }, null,false).List;
                    if (proUnit.Count > 0)
                    {
                        proUnitName = proUnit.First().Name;
                    }
                    else
                    {
                        NotificationShow.ShowWarningBox("单位不存在或被删除，请确认");
                        return;
                    }
                }

            AddAccountForPay AddAccount = new AddAccountForPay()
            {
                Name = proUnitName,
                Remark = _weChatList.Remark
            };
            // The stored out_trade_no is passed on, so a micro-pay that did not complete can be
            // carried on by the tool.
            SelfHelpToolForPay selfHelpToolForPay = new SelfHelpToolForPay(_weChatList, AddAccount, this.out_trade_no, 1,"单位帐套收款");
            selfHelpToolForPay.ShowDialog();
            // Success needs both an OrderNo on _weChatList and isSuccess set by the tool. The
            // money recorded is taken from _weChatList after the dialog closes.
            if (!string.IsNullOrEmpty(_weChatList.OrderNo))
            {
                if (selfHelpToolForPay.isSuccess == true) 
                {
                    //向结账界面传参数
                    this.UnitAddAccountsList = new THUnitAccount
                    {
                        Id = 0,
                        CustomType = 0,
                        ReceivablesType = "微信收款",
                        BusinessType = "YW-DWJS-SK-WeChatPay",
                        BusinessDetail = "微信收款",
                        Money = _weChatList.Money,
                        Remark = "微信收款",
                        Name = StockUsers.GetStockUser().Name,
                        Time = DateTime.Now,
                    };
                    this.Result = true;
                    this.Close();
                }
            }
        }
    }
}
