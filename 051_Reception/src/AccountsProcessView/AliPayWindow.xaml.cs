/*
 * Takes an Alipay face-to-face payment for either a unit account (flag "1") or an in-house order,
 * using a scanned auth code and an amount the cashier confirms. The confirm button checks the
 * amount and unlocks the auth-code box. The pay button then runs the service call on a
 * BackgroundWorker, reading controls and writing results back through the Dispatcher. On success
 * it shows the reply, optionally prints a receipt and adds the amount to the order's Zsk and Ye
 * totals. On failure it keeps the OutTradeNo, so the self-help tool button can follow the trade up
 * and, if that succeeds, print and close.
 */
using Common;
using Common.Event;
using static Common.Event.CustomShowMessage;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Shared.Utils;
using Microsoft.Practices.Unity;
using Model;
using Model.HotelModels;
using Model.UserModels;
using PrintDocument;
using PrintDocument.DocumentRenderer;
using Reception.ViewModel;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Telerik.Windows.Controls;
using MELREVIO.Shared;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using MELREVIO.Client.Services;
using Customization;

namespace Reception.AccountsProcessView
{
    /// <summary>
    /// AliPayWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AliPayWindow : RadWindow
    {
        /// <summary>
        /// "1" selects the unit-account path when paying, printing and using the self-help tool;
        /// any other value selects the in-house order path.
        /// </summary>
        private string flag = "";
        /// <summary>
        /// Built from the constructor arguments; it supplies the opening amount and, on the
        /// in-house path, the room details and the receipt printing for the self-help tool.
        /// </summary>
        CollectionVM _vm;
        /// <summary>
        /// Set only after a successful scan payment: "账务已平" when the new Ye is exactly 0, otherwise
        /// "账务未平".
        /// </summary>
        public string Result = string.Empty;
        public AccountsOrder AccountsOrders { get; set; }
        public ObservableCollection<Model.HotelModels.Accounts> AddAccountsList { get; set; }

        /// <summary>
        /// Rebuilt by each unit-path payment, and replaced by the self-help tool's record when that
        /// tool succeeds with an OrderNo.
        /// </summary>
        public THUnitAccount UnitAddAccountsList = new THUnitAccount();
        /// <summary>
        /// Holds the OutTradeNo from the last failed payment reply and is handed to the self-help
        /// tool; it stays null until a payment fails.
        /// </summary>
        public string out_trade_no;
        public long? id;
        public AliPayWindow(AccountsOrder accountsorder,THAccounts addHAccounts, System.Collections.ObjectModel.ObservableCollection<Model.HotelModels.Accounts> accountlist, string Flag)
        {
            InitializeComponent();
            this.authCode.Focus();
            flag = Flag;
            this.MouseLeftButtonDown += new MouseButtonEventHandler(RadWindow_MouseLeftButtonDown);
            this.KeyDown += new KeyEventHandler(Window_KeyDown);
            this.Owner = System.Windows.Application.Current.MainWindow;
            _vm = new CollectionVM(accountsorder, addHAccounts, accountlist,"","");
            this.AccountsOrders = accountsorder;
            this.AddAccountsList = accountlist;
            // The opening amount is the selected balance clamped at zero: 120.50 stays 120.50,
            // while -30 or 0 shows 0.
            this.amount.Value = (double)(_vm.AccountsOrders.SelectedAccountsBlance > 0 ? _vm.AccountsOrders.SelectedAccountsBlance : 0);
            // When no "P-SK" constant exists, the null branch below defaults the receipt box to
            // ticked.
            var config = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = "P-SK"}).FirstOrDefault();
            if (config != null)
            {
                // Only a FirstValue of exactly "1" ticks the box; any other value leaves it
                // unticked.
                RPrint.IsChecked = config.FirstValue == "1";
            }
            else
            {
                RPrint.IsChecked = true;
            }
        }
        void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Keyboard.IsKeyDown checks F1's current state rather than the event's key, so F1 held
            // during any key press opens help.
            if (Keyboard.IsKeyDown(Key.F1))
            {
                string path = AppDomain.CurrentDomain.BaseDirectory;
                HelpAction();
            }
        }
        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point pt = e.GetPosition(sender as UIElement);
            // The callback returns Stop on the first result, so only the topmost visual under the
            // pointer is tested, and help opens only when that visual is the Image named helpBtn.
            VisualTreeHelper.HitTest(this, null, result =>
            {
                if (result.VisualHit is System.Windows.Controls.Image && (result.VisualHit as System.Windows.Controls.Image).Name == "helpBtn")
                {
                    HelpAction();
                }
                return HitTestResultBehavior.Stop;
            }, new PointHitTestParameters(pt));
        }
        private void HelpAction()
        {
            string path = AppDomain.CurrentDomain.BaseDirectory;
            // Opens the compiled help file in the application folder at a fixed topic.
            System.Windows.Forms.Help.ShowHelp(null, path + "帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, "入住.html#7.3.4.4");
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The pay button is disabled before the empty check, so a blank auth code leaves it
            // off until the confirm button turns it back on.
            btn_ali.IsEnabled = false;
            if (string.IsNullOrWhiteSpace(authCode.Text.Trim()))
            {
                return;
            }
            noticeTxt.Text = "支付中，请稍等。。。";
            this.authCode.IsEnabled = false;
            // The service call runs off the UI thread; the worker never re-enables the pay button
            // or the auth-code box, so only the confirm button does.
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += OnBackgroundWorkerDoWork;
            bw.RunWorkerCompleted += OnBackgroundWorkerRunWorkerCompleted;
            bw.RunWorkerAsync();
        }

        private void OnBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            (sender as BackgroundWorker).DoWork -= OnBackgroundWorkerDoWork;
            (sender as BackgroundWorker).RunWorkerCompleted -= OnBackgroundWorkerRunWorkerCompleted;
            if (e.Error != null)
            {
                // Rethrows whatever escaped DoWork; in WPF, BackgroundWorker raises this event on
                // the UI thread, so the exception surfaces there instead of being lost.
                throw e.Error;
            }
        }

        private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                AliWeChatQueryModel res = new AliWeChatQueryModel();
                string payway = "";
                // Shift number for the in-house record; the unit record asks the service for it a
                // second time.
                var classNo = ServiceConnect.HotelConnect.SearchHShiftNo();
                decimal _amount = 0;
                string _authCode = null;
                THAccounts THA = new THAccounts();
                // WPF controls can only be read on their owning thread, so the amount and auth
                // code are copied out through a blocking Dispatcher.Invoke before any service
                // call.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    _amount = (decimal)amount.Value;
                    _authCode = authCode.Text.Trim();
                }));
                #region 付款ALI
                if (flag == "1") //单位
                {
                    // The unit record goes into the field, for the unit service call, and is also
                    // wrapped inside THA.
                    UnitAddAccountsList = new THUnitAccount()
                    {
                        Id = 0,
                        CustomType = (short)AccountsOrders.DayNight,
                        CustomAcc = AccountsOrders.CustomAccNo,
                        OrderNo =AccountsOrders.OrderNo,
                        BusinessType = "YW-DWJS-SK-AliPay",
                        BusinessDetail = "支付宝收款",
                        Money = _amount,
                        Creater = Common.User.GetUser().UserId,
                        CardNo = AccountsOrders.CardNo,
                        Remark = "支付宝收款",
                        ClassNo = ServiceConnect.HotelConnect.SearchHShiftNo(),
                        AccountBookCode =AccountsOrders.MediCode,
                        BusinessSource = (short)1,

                        SiteCode = Common.User.GetUser().HotelCode,
                        HotelCode = Common.User.GetHotel().HotelCode
                    };
                    THA.HUnitAccount = UnitAddAccountsList;
                    payway = UnitAddAccountsList.BusinessDetail;
                }
                else
                {
                    // No falls back to RelaCode when the order has no OrderNo.
                    THA = new THAccounts()
                    {
                        Money = _amount,
                        No = AccountsOrders.OrderNo??AccountsOrders.RelaCode,
                        Name = AccountsOrders.Name,
                        RoomNo = AccountsOrders.RoomNo,
                        BusinessType = Constants.YYXM_JS_SK_AliPay,
                        BusinessDetail = "支付宝收款",
                        PaymentMethod = Constants.ZFFS_AliPay,
                        ClassNo = classNo,
                        Remark = "支付宝收款",
                        RoomCode = AccountsOrders.RoomCode,
                        CustomAccNo = AccountsOrders.MemberAccNo,
                        Creater = Common.User.GetUser().UserId,
                        ArchivesNo = AccountsOrders.ArchivesNo,
                        Num = 1,

                        HotelCode = Common.User.GetHotel().HotelCode
                    };
                    payway = THA.BusinessDetail;
                }
                // A failing service call shows its message and returns, so no totals change and
                // nothing reaches the outer catch.
                try
                {
                    if (flag == "1")
                    {
                        res = ServiceConnect.HotelConnect.UnitAliF2FCollection(UnitAddAccountsList, _authCode, _amount);
                    }
                    else
                    {
                        res = ServiceConnect.HotelConnect.AliF2FCollection(THA, new TUMember { AccNo = AccountsOrders.MemberAccNo }, _authCode, _amount);
                    }
                    
                }
                catch (Exception ex)
                {
                    this.noticeTxt.Dispatcher.Invoke(new Action(() =>
                    {
                        this.noticeTxt.Text = ex.Message;
                    }));
                    return;
                }
                // Invoke blocks until this UI work, including any receipt print, is done, so the
                // totals below change only afterwards.
                this.noticeTxt.Dispatcher.Invoke(new Action(() =>
                {
                    if (res.Code == "SUCCESS")
                    {
                        if (flag == "1")
                        {
                            this.noticeTxt.Text = res.Msg;
                        }
                        else { 
                            this.noticeTxt.Text = Constants.SUCCESS;
                        }
                        if (RPrint.IsChecked == true)
                        {
                            // The reply's TransactionId becomes the receipt's payment number.
                            PrintCollection(payway, res.TransactionId, _amount.ToString());
                        }
                    }
                    else
                    {
                        this.noticeTxt.Text = res.Msg;
                        // Kept so the self-help tool can look this trade up later.
                        out_trade_no = res.OutTradeNo;
                    }
                }));
                if (res.Code == "SUCCESS")
                {
                    // Both totals grow by the paid amount; for example, a Ye of -200 plus a 200
                    // payment gives 0 and a Result of "账务已平".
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
                #endregion
            }
            catch (Exception)
            {

                // Rethrown as is, so RunWorkerCompleted receives it in e.Error.
                throw;
            }
        }
        /// <summary>
        /// Fetches the order's receipt data from the service, fills in the payment number, amount
        /// and way, and prints it with CollectionRenderer.
        /// </summary>
        private void PrintCollection(string payway, string payno, string _amount)
        {
            string code = null;
            string uid = null;
            uid = AccountsOrders.RelaCode;
            // By default the print type is 2, keyed by RelaCode, with no code. On the unit path,
            // DayNight 0 switches to type 4 keyed by CustomAccNo with "DWSKD", and DayNight 1 does
            // the same with "ZJSKD"; any other DayNight keeps the defaults. A missing Id is sent
            // as 0.
            int printType = 2;
            if (flag == "1")
            {
                if (AccountsOrders.DayNight == 0)
                {
                    printType = 4;
                    uid = AccountsOrders.CustomAccNo;
                    code = "DWSKD";
                }
                else if (AccountsOrders.DayNight == 1)
                {
                    printType = 4;
                    uid = AccountsOrders.CustomAccNo;
                    code = "ZJSKD";
                }
            }
            var model = ServiceConnect.HotelConnect.GetCollectionDataSource(uid, AccountsOrders.Hotelcode, code, printType,
                AccountsOrders.Id ?? 0, false);
            model.TransactionId = payno;
            // The amount text is followed by MoneyToString.GetCnString's rendering of the same
            // text, so "100" becomes "100" plus that string.
            model.Money = _amount + MoneyToString.GetCnString(_amount);
            model.PayWay = payway;
            // Every caller in this window checks RPrint before calling, so CanPrint is 1 on each
            // print made from here.
            if (RPrint.IsChecked == true)
            {
                model.CanPrint = 1;
            }
            CommonPrintNew.Print(model, new CollectionRenderer());
        }
        /// <summary>
        /// Confirms the amount and readies a new scan: it enables the pay button and auth-code box,
        /// clears any old code and renames the button to "重置授权码".
        /// </summary>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // An empty amount compares false here, so it falls through to the null check below.
            if (this.amount.Value <= 0)
            {
                ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "收款金额必须大于0!" });
                return;
            }
            if (this.amount.Value == null)
            {
                ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "收款金额不允许为空!" });
                return;
            }
            this.btn_ali.IsEnabled = true;
            this.authCode.IsEnabled = true;
            this.authCode.Text = "";
            this.authCode.Focus();
            (sender as System.Windows.Controls.Button).Content = "重置授权码";
        }

        private void BtnTool_Click(object sender, RoutedEventArgs e)
        {
            // The self-help tool follows up a trade by out_trade_no; each branch builds the
            // transaction record and source order it needs, shows the tool modally and acts on
            // isSuccess.
            if (flag == "1")
            {
                // This local shadows the field; the field takes it only on success with an
                // OrderNo.
                var UnitAddAccountsList = new THUnitAccount()
                {
                    Id = 0,
                    CustomType = (short)AccountsOrders.DayNight,
                    CustomAcc = AccountsOrders.CustomAccNo,
                    OrderNo = AccountsOrders.OrderNo,
                    BusinessType = "YW-DWJS-SK-AliPay",
                    BusinessDetail = "支付宝收款",
                    CardNo = AccountsOrders.CardNo,
                    Remark = "支付宝收款",
                    AccountBookCode = AccountsOrders.MediCode
                };
                var sourceOrder = new AddAccountForPay()
                {
                    Name = AccountsOrders.Name,
                    Remark = UnitAddAccountsList.Remark
                };
                var TransDetail = UnitAddAccountsList;
                var AddSOrder = sourceOrder;
                var outTradeNo = out_trade_no;
                var Sourcename = 2;
                // A CustomType of 1 gives "中介帐套收款", 0 gives "单位帐套收款", and any other value an empty
                // title.
                var title = UnitAddAccountsList.CustomType == 1 ? "中介帐套收款" : UnitAddAccountsList.CustomType == 0 ? "单位帐套收款" : "";
                var SelfHelp = new Common.SelfHelpToolForPay.View.SelfHelpToolForPay(TransDetail, AddSOrder, outTradeNo, Sourcename, title);
                SelfHelp.ShowDialog();
                if (!string.IsNullOrEmpty(UnitAddAccountsList.OrderNo) && SelfHelp.isSuccess)
                {
                    this.UnitAddAccountsList = UnitAddAccountsList;
                    #region 处理账务
                    // Null totals count as 0 and results round to 2 places; for example, a Zsk of
                    // 99.5 plus 0.456 gives 99.96.
                    AccountsOrders.Zsk = Math.Round(((AccountsOrders.Zsk ?? 0) + UnitAddAccountsList.Money) ?? 0, 2);
                    AccountsOrders.ZfbPay = AccountsOrders.ZfbPay + Convert.ToDecimal(UnitAddAccountsList.Money);
                    AccountsOrders.Ye = Math.Round(((AccountsOrders.Ye ?? 0) + UnitAddAccountsList.Money) ?? 0, 2);
                    #endregion
                    // On the unit path, printing, the password flag and closing happen only when
                    // the receipt box is ticked; otherwise the window stays open.
                    if (RPrint.IsChecked == true)
                    {
                        PrintCollection(UnitAddAccountsList.BusinessDetail, UnitAddAccountsList.OrderNo, UnitAddAccountsList.Money.ToString());
                        AccountsOrders.IsVerifyPassword = true;
                        Close();
                    }
                }
            }
            else
            {
                THAccounts collectionType = new THAccounts()
                {
                    No = AccountsOrders.OrderNo ?? AccountsOrders.RelaCode,
                    Name = AccountsOrders.Name,
                    RoomNo = AccountsOrders.RoomNo,
                    BusinessType = Constants.YYXM_JS_SK_AliPay,
                    BusinessDetail = "支付宝收款",
                    PaymentMethod = Constants.ZFFS_AliPay,
                    Remark = "支付宝收款",
                    RoomCode = AccountsOrders.RoomCode,
                    CustomAccNo = AccountsOrders.MemberAccNo,
                    ArchivesNo = AccountsOrders.ArchivesNo,
                    Num = 1
                };
                var sourceOrder = new AddAccountForPay()
                {
                    RoomNo = _vm.AccountsOrders.RoomNo,
                    Name = _vm.AccountsOrders.Name,
                    CheckInTime = _vm.AccountsOrders.CheckInTime.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                    DueCheckOutTime = _vm.AccountsOrders.DueCheckOutTime.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                    Remark = collectionType.Remark
                };
                var TransDetail = collectionType;
                var AddSOrder = sourceOrder;
                var outTradeNo = out_trade_no;
                var Sourcename = 2;
                var title = "在住订单收款";
                var SelfHelp = new Common.SelfHelpToolForPay.View.SelfHelpToolForPay(TransDetail, AddSOrder, outTradeNo, Sourcename, title);
                SelfHelp.ShowDialog();
                // A successful payment prints and closes, with or without a member account number.
                if (SelfHelp.isSuccess)
                {
                    // Printing goes through the view model rather than PrintCollection, and here
                    // it does not depend on the receipt box.
                    _vm.Print(collectionType);
                    AccountsOrders.IsVerifyPassword = true;
                    Close();
                }
                
            }
            
            
        }
    }
}
