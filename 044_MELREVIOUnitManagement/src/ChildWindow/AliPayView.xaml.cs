/*
 * Takes an Alipay payment for a unit account, either by scanning a customer's auth code or by
 * handing off to a self-service payment dialog. CollectionButton_Click checks the amount and opens
 * the code box for a scan. Button_Click then runs the collection on a BackgroundWorker, which
 * reads the amount and code back through the dispatcher. On a SUCCESS reply, or when the
 * self-service dialog reports success with an order number, the window fills UnitAddAccountsList,
 * sets Result and closes, so the caller reads both after it shuts. A failed scan keeps the
 * returned trade number in out_trade_no, which BtnTool_Click passes on to the self-service dialog.
 */
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MemberManagement.ChildWindow;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared;
using MELREVIO.Shared.UserCommon;
using MELREVIO.UnitManagement.ServerConnect;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace MELREVIO.UnitManagement.ChildWindow
{
    /// <summary>
    /// Interaction logic for AliPayView.xaml
    /// </summary>
    public partial class AliPayView : MetroWindow
    {
        //返回的明细结果
        public THUnitAccount UnitAddAccountsList = new THUnitAccount();
        /// <summary>
        /// Set to true only just before Close after a successful collection, so the owner can tell
        /// a payment from a cancel.
        /// </summary>
        public bool Result;

        /// <summary>
        /// Stays null until a scan payment fails; then it holds that reply's trade number for
        /// SelfHelpToolForPay.
        /// </summary>
        public string out_trade_no;
        private string ProUnitCustomAcc;    //单位编码
        private string AccBookCode;  //单位帐套
        /// <summary>
        /// Blocks a second scan while one collection runs. It is set in Button_Click and cleared in
        /// the completed handler, and both run on the UI thread, so no lock is used.
        /// </summary>
        private bool paying;
        public string AdSource;

        public AliPayView(string proUnit, string accBookCode, decimal accSum)
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            //赋值
            ProUnitCustomAcc = proUnit;
            AccBookCode = accBookCode;
            // The background work parses the charged amount from this box, not from accSum, so an
            // edited value is what gets charged.
            amount.Text = accSum.ToString();
            authCode.Focus();
        }

        //二维码扫描完成
        void Button_Click(object sender, RoutedEventArgs e)
        {
            // A blank code, or a press while a payment is running, is ignored without a message.
            if (string.IsNullOrWhiteSpace(authCode.Text.Trim()))
            {
                return;
            }
            if (paying)
            {
                return;
            }
            paying = true;

            noticeTxt.Text = "支付中，请稍等。。。";
            // The box stays disabled after the payment ends; CollectionButton_Click is what
            // enables and clears it again.
            authCode.IsEnabled = false;
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += OnBackgroundWorkerDoWork;
            bw.RunWorkerCompleted += OnBackgroundWorkerRunWorkerCompleted;
            // RunWorkerAsync returns at once, so the window keeps repainting while the service
            // call runs.
            bw.RunWorkerAsync();  //异步线程
        }

        /// <summary>
        /// Detaching both handlers lets the worker be collected. DoWork errors are shown in the
        /// notice text on the UI thread instead of being dropped.
        /// </summary>
        private void OnBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            (sender as BackgroundWorker).DoWork -= OnBackgroundWorkerDoWork;
            (sender as BackgroundWorker).RunWorkerCompleted -= OnBackgroundWorkerRunWorkerCompleted;
            paying = false;
            if (e.Error != null)
            {
                noticeTxt.Text = e.Error.Message;
            }
        }

        private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                decimal? _amount = new decimal();
                string _authCode = null;
                // Controls can only be read on the UI thread, so the values are copied out through
                // Dispatcher.Invoke. If the amount is not a number, Convert.ToDecimal throws here.
                // The exception passes out of Invoke, is rethrown below and reaches e.Error, which
                // is shown in the notice text.
                Dispatcher.Invoke(new Action(() =>
                {
                    _amount = Convert.ToDecimal(amount.Text);
                    _authCode = authCode.Text.Trim();
                }));
                // The detail record below is replaced on every attempt, failed ones included, so
                // it only means something once Result is true.
                var res = new Server.NewModel.Hotel.AliWeChatQueryModel();
                //新增单位交易明细
                UnitAddAccountsList = new THUnitAccount
                {
                    Id = 0,
                    CustomType = 0,
                    ReceivablesType = "支付宝收款",
                    BusinessType = "YW-DWJS-SK-AliPay",
                    BusinessDetail = "支付宝收款",
                    Money = _amount,
                    Remark = "支付宝收款",
                    Name = StockUsers.GetStockUser().Name,
                    Time = DateTime.Now,
                };


                #region 向业务后台发送结算信息
                //向业务后台发送结算信息
                var unitObj = new THUnitAccount()
                {
                    CustomType = 0,
                    CustomAcc = ProUnitCustomAcc,
                    BusinessType = "YW-DWJS-SK-AliPay",//业务类型
                    BusinessDetail = "支付宝收款",
                    Money = _amount,
                    Creater = StockUsers.GetStockUser().UserId,                                     // 操作员工
                    Remark = "支付宝收款",
                    Time = DateTime.Now,
                    AccountBookCode = AccBookCode,
                    HotelCode = StockUsers.GetStockUser().HotelCode,
                    SiteCode = StockUsers.GetStockUser().SiteCode,
                    BusinessSource = StockUsers.GetStockUser().BusinessSource,
                                      
                };
                #endregion
                try
                {
                    // If the service call throws, its message is shown and the work ends without
                    // setting Result.
                    res = ServiceConnect.UnitAliF2FCollection(unitObj, _authCode, _amount, StockUsers.GetStockUser().SiteCode);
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
                    // Only the exact code SUCCESS counts as paid. Close runs inside the Invoke
                    // because the window must be closed on the UI thread.
                    if (res.Code == "SUCCESS")
                    {
                        noticeTxt.Text = ALMERO.Common.Constants.SUCCESS;
                        Result = true;
                        Close();
                    }
                    else    //不成功重置支付宝收款按钮
                    {
                        noticeTxt.Text = res.Msg;
                        // Any other code shows the reply's message and keeps its trade number for
                        // a later self-service payment.
                        out_trade_no = res.OutTradeNo;
                    }
                }));

            }
            catch (Exception)
            {
                // Rethrowing lets BackgroundWorker hand the exception to the completed handler as
                // e.Error.
                throw;
            }
        }

        private void CollectionButton_Click(object sender, RoutedEventArgs e)
        {
            // Checks that the amount is present and positive before the code box is enabled, so no
            // scan can go through with a bad amount. Text that is not a number is rejected like a
            // non-positive amount.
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
            // Clearing and enabling the box starts a fresh scan, and it is the only way to retry
            // after a failed one.
            authCode.IsEnabled = true;
            authCode.Text = "";
            authCode.Focus();        
        }

        //自助收款
        private void BtnTool_Click(object sender, RoutedEventArgs e)
        {
            #region 获取单位名字
            // If no unit code was given, the name stays empty and the dialog opens with an empty
            // name.
            string name = "";
            var unitObj = new ALMERO.SvcModel.Hotel.HUnitAccount
            {
                Id = 0,
                CustomType = 0,
                CustomAcc = ProUnitCustomAcc,
                BusinessType = "YW-DWJS-SK-AliPay",
                BusinessDetail = "支付宝收款",
                Remark = "支付宝收款",
                Creater = StockUsers.GetStockUser().UserId,
                Time = DateTime.Now,
                AccountBookCode = AccBookCode,
                HotelCode = StockUsers.GetStockUser().HotelCode,
                SiteCode = StockUsers.GetStockUser().SiteCode,
                BusinessSource = StockUsers.GetStockUser().BusinessSource,
            };
            {
                //begin单位名字
                if (!string.IsNullOrWhiteSpace(ProUnitCustomAcc))
                {
                    // The unit is looked up by its archive number. If nothing matches, a warning
                    // is shown and no dialog opens; if several match, the first name is used.
                    var _unitList = ServiceConnect.SearchProtocolUnitForList(new ALMERO.SvcModel.User.ProtocolUnitModel() { ArchivesNo = ProUnitCustomAcc }, null, false);
                    var list = _unitList.List;
                    if (list.Count > 0)
                    {
                        name = list.First().Name;
                    }
                    else
                    {
                        NotificationShow.ShowWarningBox("单位不存在或被删除，请确认");
                        return;
                    }
                }
                //end单位名字
            }
            #endregion

            //人员信息
            var member = new AddAccountForPay()
            {
                Name = name,
                Remark = unitObj.Remark
            };
            var _view = new SelfHelpToolForPay(unitObj, member, out_trade_no, 2, "单位帐套收款");
            _view.ShowDialog();
            //返回信息
            if (!string.IsNullOrEmpty(unitObj.OrderNo) && _view.isSuccess)
            {
                //新增单位交易明细
                UnitAddAccountsList = new THUnitAccount
               {
                   Id = 0,
                   CustomType = 0,
                   ReceivablesType = "支付宝收款",
                   BusinessType = "YW-DWJS-SK-AliPay",
                   BusinessDetail = "支付宝收款",
                   Money = unitObj.Money,
                   Remark = "支付宝收款",
                   Name = StockUsers.GetStockUser().Name,
                   Time = DateTime.Now,
               };

                //成功
                Result = true;
                // This point is reached only when the dialog set isSuccess and unitObj has an
                // OrderNo. The initializer never sets OrderNo or Money, so both come from the
                // dialog, and the record takes its amount from unitObj.Money, not from the amount
                // box.
                Close();
            }

        }
    }
}
