/*
 * Takes an Alipay or WeChat scan payment for an order's remaining balance. The constructor stores
 * the settle type and the order's account set, and Init seeds the receivable and received amounts
 * from the balance and reads the user's limit. CheckData checks the amounts and is separate from
 * Collection, which does not call it. Collection starts a background worker whose DoWork builds
 * the account rows with BuildAccounts, converts the received amount from hundredths to a
 * two-decimal value and calls the matching payment service. On success DoWork sends
 * "CloseThirdPay" on the UI thread; any failure text goes to NoticeTxt, and _isPaying stops a
 * second payment from starting while one is running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ALMERO.FrontManage.Model;
using ALMERO.SvcModel.User;
using System.Windows;
using MELREVIO.Shared.BaseModel;
using System.ComponentModel;
using ALMERO.Services;
using ALMERO.Common;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Server.NewModel.Hotel;

namespace ALMERO.FrontManage.ViewModel
{
    public class ThirdPayVM : BaseViewModel
    {
        public ThirdPayVM(string type, OrderAccountsSet accountSet)
        {
            SettleType = type;
            OrderAccountsInfo = accountSet;
            this.Init();
        }
        bool _MLCheck;
        public bool MLCheck
        {
            get { return _MLCheck; }
            set
            {
                _MLCheck = value;
                RaisePropertyChanged("MLCheck");
            }
        }
        /// <summary>
        /// Filled in Init from the user's MaxMaleAmount, or 0 when there is no row or no amount.
        /// </summary>
        public int limits;
        /// <summary>
        /// Holds the trade number returned with a failed payment response; a successful payment
        /// does not clear it.
        /// </summary>
        public string out_trade_no;
        /// <summary>
        /// Oddment amount; when greater than 0, BuildAccounts adds a separate 抹零 account row for
        /// it.
        /// </summary>
        private int? _removeOddment;
        public int? RemoveOddment
        {
            get { return _removeOddment; }
            set
            {
                _removeOddment = value;
                RaisePropertyChanged("RemoveOddment");
            }
        }
        private int? _receivable;
        public int? Receivable
        {
            get { return _receivable; }
            set
            {
                _receivable = value;
                RaisePropertyChanged("Receivable");
            }
        }
        /// <summary>
        /// Whole number in hundredths, like Receivable: DoWork divides it by 100, so 12345 is sent
        /// as 123.45.
        /// </summary>
        private int? _actualReceipt;
        public int? ActualReceipt
        {
            get { return _actualReceipt; }
            set
            {
                _actualReceipt = value;
                RaisePropertyChanged("ActualReceipt");
            }
        }
        private string _noticeTxt;
        public string NoticeTxt
        {
            get { return _noticeTxt; }
            set
            {
                _noticeTxt = value;
                RaisePropertyChanged("NoticeTxt");
            }
        }
        private string _authText;
        public string AuthText
        {
            get { return _authText; }
            set
            {
                _authText = value;
                RaisePropertyChanged("AuthText");
            }
        }
        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set
            {
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        /// <summary>
        /// Compared with "alipay" and "wechat"; any other value leaves the business type and
        /// payment method empty and skips the provider call.
        /// </summary>
        public string SettleType;
        private OrderAccountsSet _orderAccountsInfo;
        public OrderAccountsSet OrderAccountsInfo
        {
            get
            {
                // Created empty on first read, so the getter never returns null.
                if (_orderAccountsInfo == null)
                {
                    _orderAccountsInfo = new OrderAccountsSet();
                }
                return _orderAccountsInfo;
            }
            set
            {
                _orderAccountsInfo = value;
                RaisePropertyChanged("OrderAccountsInfo");
            }
        }
        private void Init()
        {
            Receivable = this.OrderAccountsInfo.Ye;
            // The received amount starts equal to the receivable.
            ActualReceipt = this.Receivable;
            NoticeTxt = "请使用扫描枪扫码用户的条形码/二维码";
            // Takes the first row for the logged-in user and reads its MaxMaleAmount; an empty
            // result or a null amount leaves the limit at 0.
            limits = ServiceConnect.UserConnect.SearchLoginUserForList(new SvcModel.User.UserLoginModel() { UserId = User.GetUser().UserId })?.FirstOrDefault()?.MaxMaleAmount ?? 0;
        }

        public bool CheckData()
        {
            // A null or 0 receivable fails first, then a null or non-positive received amount.
            // With MLCheck on, a RemoveOddment of exactly 0 fails; a null RemoveOddment is not
            // equal to 0 and passes.
            if (Receivable == 0 || Receivable == null)
            {
                NotificationShow.ShowErrorBox("应收为0！");
                return false;
            }
            if (ActualReceipt <= 0 || ActualReceipt == null)
            {
                NotificationShow.ShowErrorBox("收款金额必须大于0！");
                return false;
            }
            if (MLCheck)
            {
                if (RemoveOddment == 0)
                {
                    NotificationShow.ShowWarningBox("该用户最大抹零额度不足！");
                    return false;
                }
            }
            return true;
        }

        private List<YUAccounts> BuildAccounts()
        {
            string jsType = "";
            string zffs = "";
            string jssubtype = "";

            // The settle type chooses the business type constant, the payment method constant and
            // the detail text for the payment row.
            if (SettleType == "alipay")
            {
                jsType = Constants.JS_SK_AliPay;
                zffs = Constants.ZFFS_AliPay;
                jssubtype = "支付宝收款";
            }
            else if (SettleType == "wechat")
            {
                jsType = Constants.JS_SK_WXinPay;
                zffs = Constants.ZFFS_WXinPay;
                jssubtype = "微信收款";
            }
            List<YUAccounts> list = new List<YUAccounts>();
            // A null RemoveOddment compares false, so no oddment row is added; when one is added,
            // it comes before the payment row.
            if (RemoveOddment > 0)
            {
                YUAccounts account_ml = new YUAccounts()
                {
                    OrderNo = this.OrderAccountsInfo.UOrder.OrderNo,
                    BusinessType = Constants.JS_SK_ML,
                    BusinessDetail = "抹零",
                    PaymentMethod = Constants.ZFFS_ML,
                    Money = RemoveOddment,
                    AccAttr = 1,
                    CheckoutState = 1,
                    Creater = User.GetUser().UserId,
                    SiteCode = User.GetSiteCode().SiteCode,
                    HotelCode = User.GetUser().HotelCode
                };
                list.Add(account_ml);
            }

            // The payment row carries the received amount and the remark, under the business type
            // chosen above.
            YUAccounts accounts = new YUAccounts()
            {
                OrderNo = this.OrderAccountsInfo.UOrder.OrderNo,
                BusinessType = jsType,
                BusinessDetail = jssubtype,
                PaymentMethod = zffs,
                Money = ActualReceipt,
                AccAttr = 1,
                CheckoutState = 1,
                Remark = Remark,
                Creater = User.GetUser().UserId,
                SiteCode = User.GetSiteCode().SiteCode,
                HotelCode = User.GetUser().HotelCode
            };
            list.Add(accounts);
            return list;
        }

        /// <summary>
        /// Set when a worker starts and cleared in that worker's completed handler.
        /// </summary>
        private bool _isPaying;

        /// <summary>
        /// 收款
        /// </summary>
        public void Collection()
        {
            // The payment call runs off the UI thread so the window stays responsive while the
            // scan is being settled. A new worker is made on each call; a call while one is still
            // running is ignored.
            if (_isPaying)
            {
                return;
            }
            _isPaying = true;
            BackgroundWorker _bg = new BackgroundWorker();

            _bg.DoWork += new DoWorkEventHandler(OnBackgroundWorkerDoWork);
            _bg.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnBackgroundWorkerRunWorkerCompleted);
            _bg.RunWorkerAsync();
        }

        /// <summary>
        /// The handlers are detached from the finished worker before the flag is cleared, so a
        /// later Collection starts with a fresh worker and handler pair.
        /// </summary>
        private void OnBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            (sender as BackgroundWorker).DoWork -= OnBackgroundWorkerDoWork;
            (sender as BackgroundWorker).RunWorkerCompleted -= OnBackgroundWorkerRunWorkerCompleted;
            _isPaying = false;

            // e.Error is set only by an exception that escapes DoWork, such as one from
            // BuildAccounts, which runs before the try block.
            if (e.Error != null)
            {
                throw e.Error;
            }
        }

        private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            var rsp = new AliWeChatQueryModel();
            List<YUAccounts> list = BuildAccounts();
            try
            {
                // ActualReceipt is in hundredths, so 12345 becomes 123.45, then is rounded to two
                // decimals as a decimal. A null ActualReceipt throws here, and the message lands
                // in NoticeTxt.
                double tatal_money = (double)ActualReceipt.Value / 100d;
                decimal? actulpay = new decimal?(Math.Round((decimal)tatal_money, 2));


                if (SettleType == "alipay")
                {
                    // AuthText holds the scanned code, trimmed; a null AuthText throws on Trim and
                    // is reported through NoticeTxt.
                    rsp = ServiceConnect.FrontConnect.SaveAliPay(list, AuthText.Trim(), actulpay);
                }
                else if (SettleType == "wechat")
                {
                    rsp = ServiceConnect.FrontConnect.SaveWeChatMicroPay(list, AuthText.Trim(), actulpay);
                }

                // Only the code SUCCESS counts as paid.
                if (rsp.Code == "SUCCESS")
                {
                    NoticeTxt = Constants.SUCCESS;
                    // The close message goes through the dispatcher because this code runs on the
                    // worker thread.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        Messenger.Default.Send<string>("CloseThirdPay");
                    }));
                }
                else
                {
                    // On failure the window stays open, shows the provider's message and keeps its
                    // trade number.
                    NoticeTxt = rsp.Msg;
                    this.out_trade_no = rsp.OutTradeNo;
                }
            }
            catch (Exception ex)
            {
                // Exceptions inside the try only set NoticeTxt and are not passed on to the
                // completed handler.
                NoticeTxt = ex.Message;
            }
        }

    }
}
