/*
 * Collects a WeChat payment on an order, either by scanning the payer's auth code or through a
 * self-help payment dialog. When flag is "1" the payment is booked as a THUnitAccount against a
 * unit or agency account; otherwise it is booked as a THAccounts guest entry. Scan payments run on
 * a BackgroundWorker that reads the amount and code through the Dispatcher, calls the matching
 * micropay service, and updates the shared AccountsOrders totals and Result on success.
 * RadButton_Click must validate the amount and unlock the code box before Button_Click can start a
 * payment. A receipt is printed through PrintCollection when the print box is checked.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using Common.Event;
using static Common.Event.CustomShowMessage;
using Constants = Common.Constants;
using Common.SelfHelpToolForPay.View;
using MELREVIO.Client.Services;
using MELREVIO.Server.Common;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using MELREVIO.Shared.Utils;
using Model.HotelModels;
using Model.UserModels;
using PrintDocument;
using PrintDocument.DocumentRenderer;
using Reception.ViewModel;
namespace Reception.AccountsProcessView
{
    public partial class WXinWindow
    {
        private CollectionVM _vm;

        private string flag = "";
        //已经通过扫描后收款的订单
        public long? id;
        /// <summary>
        /// Set only after a successful scan payment, to "账务已平" or "账务未平".
        /// </summary>
        public string Result = string.Empty;
        public THUnitAccount UnitAddAccountsList = new THUnitAccount();
        /// <summary>
        /// Holds the out trade number of a failed scan so BtnTool_Click can pass it to the
        /// self-help tool.
        /// </summary>
        public string out_trade_no;

        #region 构造函数/初始化数据源

        public AccountsOrder AccountsOrders
        {
            get;
            set;
        }

        public ObservableCollection<Accounts> AddAccountsList
        {
            get;
            set;
        }

        public WXinWindow(AccountsOrder accountsorder, THAccounts addHAccounts, ObservableCollection<Accounts> accountlist, string Flag)
        {
            InitializeComponent();
            this.authCode.Focus();
            flag = Flag;
            Owner = Application.Current.MainWindow as Window;
            MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            KeyDown += new KeyEventHandler(Window_KeyDown);
            _vm = new CollectionVM(accountsorder, addHAccounts, accountlist, "", "");
            AccountsOrders = accountsorder;
            AddAccountsList = accountlist;
            // Defaults to the selected balance when it is positive, otherwise 0; a balance of
            // 150.5 gives 150.5, and -20 gives 0.
            amount.Value = Convert.ToDouble(_vm.AccountsOrders.SelectedAccountsBlance > 0 ? _vm.AccountsOrders.SelectedAccountsBlance : 0);

            // The P-SK system constant sets the print checkbox: FirstValue "1" checks it, any
            // other value unchecks it, and a missing constant checks it.
            THSysConstant sys =ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() {Code="P-SK" }).FirstOrDefault();
            if (sys != null)
            {
                if (sys.FirstValue == "1")
                    {
                        RPrint.IsChecked = true;
                    }
                else
                {
                    RPrint.IsChecked = false;
                }
            }
            else
            {
                RPrint.IsChecked = true;
            }

        }

        #endregion
        #region 帮助
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (Keyboard.IsKeyDown(Key.F1))
            {
                string urlPath = AppDomain.CurrentDomain.BaseDirectory;
                HelpAction();
            }
        }

        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Point point = e.GetPosition(sender as UIElement);
            System.Windows.Media.VisualTreeHelper.HitTest(this, null, func =>
            {
                if (func.VisualHit is System.Windows.Controls.Image)
                {
                    if ((func.VisualHit as System.Windows.Controls.Image).Name == "helpBtn")
                    {
                        HelpAction();
                    }
                }
                return System.Windows.Media.HitTestResultBehavior.Stop;
            }, new System.Windows.Media.PointHitTestParameters(point));
        }

        private void HelpAction()
        {
            string urlPath = AppDomain.CurrentDomain.BaseDirectory;
            System.Windows.Forms.Help.ShowHelp(null, urlPath + "帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, "入住.html#7.3.4.5");
        }
        #endregion
        /// <summary>
        /// 二维码支付按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Disabled before the empty-code check, so an empty code leaves the button off until
            // RadButton_Click turns it back on.
            btn_weixin.IsEnabled = false;
            if (string.IsNullOrWhiteSpace(authCode.Text.Trim()))
            {
                return;
            }
            noticeTxt.Text = "支付中，请稍等。。。";
            authCode.IsEnabled = false;
            var worker = new BackgroundWorker();
            worker.DoWork += OnBackgroundWorkerDoWork;
            worker.RunWorkerCompleted += OnBackgroundWorkerRunWorkerCompleted;
            worker.RunWorkerAsync();
        }

        private void OnBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ((BackgroundWorker)sender).DoWork -= OnBackgroundWorkerDoWork;
            ((BackgroundWorker)sender).RunWorkerCompleted -= OnBackgroundWorkerRunWorkerCompleted;
            // Handlers are detached first, then any worker exception is rethrown on the UI thread.
            if (e.Error != null)
                throw e.Error;
        }

        private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                AliWeChatQueryModel res=new AliWeChatQueryModel();
                string payway = "";
                // Used only by the guest branch; the unit branch queries the shift number again
                // when building its record.
                string classNo = ServiceConnect.HotelConnect.SearchHShiftNo();

                decimal? _amount = 0;
                string _authCode = null;
                THAccounts addAccounts = new THAccounts();
                // The amount and code controls belong to the UI thread, so they are read through
                // the Dispatcher before any service call.
                Dispatcher.Invoke(new Action(() =>
                {
                    _amount = (decimal)amount.Value.Value;
                    _authCode = authCode.Text.Trim();
                }));

                // The flag decides the record type: unit accounts take CustomType from DayNight
                // and are booked under CustomAccNo, while guest entries use OrderNo, or RelaCode
                // when OrderNo is null.
                if (flag == "1")
                {
                    UnitAddAccountsList = new THUnitAccount()
                    {
                        Id = 0,
                        CustomType = Convert.ToInt16(AccountsOrders.DayNight),
                        CustomAcc = AccountsOrders.CustomAccNo,
                        OrderNo = AccountsOrders.OrderNo,
                        BusinessType = "YW-DWJS-SK-WeChatPay",
                        BusinessDetail = "微信收款",
                        Money = _amount,
                        Creater = Common.User.GetUser().UserId,
                        CardNo = AccountsOrders.CardNo,
                        Remark = "微信收款",
                        ClassNo = ServiceConnect.HotelConnect.SearchHShiftNo(),
                        AccountBookCode = AccountsOrders.MediCode,
                        BusinessSource = Convert.ToInt16(1),
                        SiteCode = Common.User.GetUser().HotelCode,
                        HotelCode = Common.User.GetHotel().HotelCode
                    };
                    payway = UnitAddAccountsList.BusinessDetail;
                }
                else
                {
                    addAccounts = new THAccounts()
                    {
                        Money = _amount,
                        No = AccountsOrders.OrderNo ?? AccountsOrders.RelaCode,
                        Name = AccountsOrders.Name,
                        RoomNo = AccountsOrders.RoomNo,
                        BusinessType = Constants.YYXM_JS_SK_WXinPay,
                        BusinessDetail = "微信收款",
                        PaymentMethod = Constants.ZFFS_WXinPay,
                        ClassNo = classNo,
                        Remark = "微信收款",
                        RoomCode = AccountsOrders.RoomCode,
                        CustomAccNo = AccountsOrders.MemberAccNo,
                        Creater = Common.User.GetUser().UserId,
                        ArchivesNo = AccountsOrders.ArchivesNo,
                        Num = 1,
                        HotelCode = Common.User.GetHotel().HotelCode
                    };
                    payway = addAccounts.BusinessDetail;
                }
                // A failed service call shows the exception text and returns without touching the
                // totals or Result.
                try
                {
                    if (flag == "1")
                    {
                        res = ServiceConnect.HotelConnect.UnitWeChatMicroPayCollection(UnitAddAccountsList, _authCode, _amount);
                    }
                    else
                    {
                        res = ServiceConnect.HotelConnect.WeChatMicroPayCollection(addAccounts, new TUMember() { AccNo = AccountsOrders.MemberAccNo }, _authCode, _amount);
                    }
                }
                catch (Exception ex)
                {
                    noticeTxt.Dispatcher.Invoke(new Action(() => { noticeTxt.Text = ex.Message; }));
                    return;
                }

                // The status text and printing run on the UI thread; on a non-SUCCESS code the
                // service message is shown and the out trade number is kept for the self-help
                // tool.
                noticeTxt.Dispatcher.Invoke(new Action(() =>
                {
                    if (res.Code == "SUCCESS")
                    {
                        if (flag == "1")
                        {
                            noticeTxt.Text = res.Msg;
                        }
                        else
                        {
                            noticeTxt.Text = Constants.SUCCESS;
                        }
                        if (RPrint.IsChecked == true)
                        {
                            PrintCollection(payway, res.TransactionId, _amount.ToString());
                        }
                    }
                    else
                    {
                        noticeTxt.Text = res.Msg;
                        out_trade_no = res.OutTradeNo;
                    }
                }));
                // Both Zsk and Ye grow by the amount; with Ye at -100 and a payment of 100, Ye
                // becomes 0 and Result is "账务已平". If Ye is null it stays null, which is not 0, so
                // Result is "账务未平".
                if (res.Code == "SUCCESS")
                {
                    AccountsOrders.Zsk = AccountsOrders.Zsk + _amount;
                    AccountsOrders.Ye = AccountsOrders.Ye + _amount;
                    if (AccountsOrders.Ye == 0)
                    {
                        Result = "账务已平";
                    }
                    else
                    {
                        Result = "账务未平";
                    }
                    AccountsOrders.IsVerifyPassword = true;
                }
            }
            catch (Exception)
            {
                // Rethrowing lets the error reach RunWorkerCompleted as e.Error.
                throw;
            }
        }


        /// <summary>
        /// 打印扣款单据
        /// </summary>
        private void PrintCollection(string payway, string payno,string _amount)
        {
            // By default the receipt uses num 2, RelaCode and no active name; unit accounts with
            // DayNight 0 or 1 switch to num 4, CustomAccNo and DWSKD or ZJSKD. Any other DayNight
            // keeps the defaults.
            string activeName = null;

            var num = 2;
            string linkNo = AccountsOrders.RelaCode;
            if (flag == "1")
            {
                if (AccountsOrders.DayNight == 0)
                {
                    num = 4;
                    linkNo = AccountsOrders.CustomAccNo;
                    activeName = "DWSKD";
                }
                else if (AccountsOrders.DayNight == 1)
                {
                    num = 4;
                    linkNo = AccountsOrders.CustomAccNo;
                    activeName = "ZJSKD";
                }
            }
            var model = ServiceConnect.HotelConnect.GetCollectionDataSource(linkNo, AccountsOrders.Hotelcode, activeName, num, AccountsOrders.Id ?? 0, false);
            model.TransactionId = payno;
            // The money line is the numeric text followed by the result of
            // MoneyToString.GetCnString for the same text.
            model.Money = _amount + MoneyToString.GetCnString(_amount);
            model.PayWay = payway;
            if (RPrint.IsChecked == true)
            {
                model.CanPrint = 1;
            }
            CommonPrintNew.Print(model, new CollectionRenderer());
        }
        /// <summary>
        /// Validates the amount, then clears and unlocks the auth code box and enables the pay
        /// button, so each new scan starts from an empty code.
        /// </summary>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            if (amount.Value <= 0)
            {
                ShowMessage.Invoke(null, new EventHandlerArgs { Message = "收款金额必须大于0!" });
                return;
            }
            if (amount.Value == null)
            {
                ShowMessage.Invoke(null, new EventHandlerArgs { Message = "收款金额不允许为空!" });
                return;
            }
            btn_weixin.IsEnabled = true;
            authCode.IsEnabled = true;
            authCode.Text = "";
            authCode.Focus();
            (sender as Button).Content = "重置授权码";
        }

        /// <summary>
        /// Opens the self-help payment tool instead of scanning, passing any out trade number kept
        /// from a failed scan.
        /// </summary>
        private void BtnTool_Click(object sender, RoutedEventArgs e)
        {
            if (flag == "1")
            {
                THUnitAccount addAccounts = new THUnitAccount()
                {
                    Id = 0,
                    CustomType = Convert.ToInt16(AccountsOrders.DayNight),
                    CustomAcc = AccountsOrders.CustomAccNo,
                    OrderNo = AccountsOrders.OrderNo,
                    BusinessType = "YW-DWJS-SK-WeChatPay",
                    BusinessDetail = "微信收款",
                    CardNo = AccountsOrders.CardNo,
                    Remark = "微信收款",
                    AccountBookCode = AccountsOrders.MediCode
                };

                AddAccountForPay pay = new AddAccountForPay { Name = AccountsOrders.Name, Remark = addAccounts.Remark };
                // The tool title follows CustomType: 1 is agency collection, 0 is unit collection,
                // and anything else gets an empty title.
                SelfHelpToolForPay tool = new SelfHelpToolForPay(addAccounts, pay, out_trade_no, 1, addAccounts.CustomType == 1 ? "中介帐套收款" : addAccounts.CustomType == 0 ? "单位帐套收款" : "");
                tool.ShowDialog();
                // Money is not set on this record here, so the totals below use whatever
                // addAccounts.Money holds after the dialog returns.
                if (!string.IsNullOrEmpty(addAccounts.OrderNo))
                {
                    if (tool.isSuccess)
                    {
                        UnitAddAccountsList = addAccounts;
                        // Rounded to two places; Zsk 100 plus Money 50.456 gives 150.46.
                        AccountsOrders.Zsk = Math.Round((AccountsOrders.Zsk ?? 0) + addAccounts.Money ?? 0, 2);
                        AccountsOrders.WxPAY = AccountsOrders.WxPAY + Convert.ToDecimal(addAccounts.Money);
                        AccountsOrders.Ye = Math.Round((AccountsOrders.Ye ?? 0) + addAccounts.Money ?? 0, 2);
                        //自助工具结算成功，打印结算单

                        if (RPrint.IsChecked == true)
                        {
                            PrintCollection(addAccounts.BusinessDetail, addAccounts.OrderNo, addAccounts.Money.ToString());
                        }
                        AccountsOrders.IsVerifyPassword = true;
                        Close();
                    }
                }
            }
            else
            {
                THAccounts addAccounts = new THAccounts()
                {
                    No = AccountsOrders.OrderNo ?? AccountsOrders.RelaCode,
                    Name = AccountsOrders.Name,
                    RoomNo = AccountsOrders.RoomNo,
                    BusinessType = Constants.YYXM_JS_SK_WXinPay,
                    BusinessDetail = "微信收款",
                    PaymentMethod = Constants.ZFFS_WXinPay,
                    Remark = "微信收款",
                    RoomCode = AccountsOrders.RoomCode,
                    CustomAccNo = AccountsOrders.MemberAccNo,
                    ArchivesNo = AccountsOrders.ArchivesNo,
                    Num = 1
                };

                // Both CheckInTime and DueCheckOutTime must have values, because .Value is read on
                // each to format it.
                AddAccountForPay pay=new AddAccountForPay{RoomNo=_vm.AccountsOrders.RoomNo, Name=_vm.AccountsOrders.Name,CheckInTime=_vm.AccountsOrders.CheckInTime.Value.ToString("yyyy-MM-dd HH:mm:ss"),DueCheckOutTime=_vm.AccountsOrders.DueCheckOutTime.Value.ToString("yyyy-MM-dd HH:mm:ss"),Remark=addAccounts.Remark };
                SelfHelpToolForPay tool = new SelfHelpToolForPay(addAccounts, pay, out_trade_no,1,"在住订单收款");
                tool.ShowDialog();
                // The tool's success is only honored when the guest entry still has an order or
                // relation number; otherwise nothing is printed and the window stays open.
                if (!string.IsNullOrEmpty(addAccounts.No))
                {
                    if (tool.isSuccess)
                    {
                        // On success the guest path hands printing to the view model and changes
                        // no totals here, unlike the unit path.
                        _vm.Print(addAccounts);
                        AccountsOrders.IsVerifyPassword = true;
                        Close();
                    }
                }
            }
        }
    }
}
