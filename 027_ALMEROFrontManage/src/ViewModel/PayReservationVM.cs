/*
 * Collects a deposit for a dining reservation by cash, bank card, card pre-authorisation, or a
 * scanned Alipay or WeChat code. The payment-mode flags are kept mutually exclusive by their own
 * setters, and those setters also switch between the confirm panel and the scan-tool panel. Manual
 * modes are saved synchronously by OkClick. Scan modes run on a BackgroundWorker started by
 * AliOrWxinButton_Click. After a successful payment, both paths add the amount to the deposit of
 * the first reservation loaded for the order, write an operation log, and print a receipt on the
 * UI dispatcher. Reservation is held in hundredths of a yuan: 12345 is stored as Money 12345 and
 * printed as 123.45.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ALMERO.Services;
using ALMERO.Common;
using ALMERO.SvcModel.User;
using System.ComponentModel;
using ALMERO.SvcModel.Print.RealPrint;
using System.Windows;
using System.Text.RegularExpressions;
using ALMERO.Services.ServiceConnect;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Hotel;
using ALMERO.FrontPrint;
using ALMERO.SvcModel.Dining;
using ALMERO.Common.Module;
using ALMERO.FrontManage.ReserveChildView;
using ALMERO.FrontManage.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;

namespace ALMERO.FrontManage.ViewModel
{
    public class PayReservationVM : BaseViewModel
    {
        public long? id;
        /// <summary>
        /// Set only when an Alipay or WeChat payment response is not SUCCESS, copying that
        /// response's OutTradeNo.
        /// </summary>
        public string out_trade_no;
        /// <summary>
        /// Loaded once in the constructor from the reservation's order number. Its first entry's
        /// Deposit, with null treated as 0, is the base that each successful payment adds to.
        /// </summary>
        private List<YUReserve> reserverList;
        /// <summary>
        /// The model supplies the order number, guest name and the times used later on the printed
        /// receipt.
        /// </summary>
        public PayReservationVM(YUReserve model)
        {
            DestineModel = model;
            ReservePerson = DestineModel.Name;
            // Cash is the starting mode. Its setter clears the card and pre-authorisation flags
            // and shows the confirm panel.
            IsCash = true;
            reserverList = FrontConnect.SearchYUReserveForList(new YUReserve { OrderNo = model.OrderNo });

            // The P-SK constant for the current hotel decides whether scan payments print. A
            // FirstValue of "1" turns printing on and any other value turns it off. If the
            // constant is missing, printing stays on.
            var theFlag = HotelConnect.SearchHSysConstant(new THSysConstant() { Code = "P-SK", HotelCode = User.GetUser().HotelCode }).FirstOrDefault();
            if (theFlag != null)
            {
                if (theFlag.FirstValue == "1")
                {
                    IsAliPrint = true;
                    IsWXinPrint = true;
                    IsAliAuthPrint = true;
                }
                else
                {
                    IsAliPrint = false;
                    IsWXinPrint = false;
                    IsAliAuthPrint = false;
                }
            }
            else
            {
                IsAliPrint = true;
                IsWXinPrint = true;
                IsAliAuthPrint = true;
            }
          
        }

        #region 属性

        private YUReserve _DestineModel;
        public YUReserve DestineModel
        {
            get { return _DestineModel; }
            set
            {
                _DestineModel = value;
                RaisePropertyChanged("DestineModel");
            }
        }

        private String _ManualBillNo;
        public string ManualBillNo
        {
            get { return _ManualBillNo; }
            set
            {
                _ManualBillNo = value;
                RaisePropertyChanged("ManualBillNo");
            }
        }

        /// <summary>
        /// Amount in hundredths of a yuan. It is divided by 100 for the gateway, the log and the
        /// receipt, and passed through Convert.ToInt32 for the stored Money.
        /// </summary>
        private decimal _Reservation;
        public decimal Reservation
        {
            get { return _Reservation; }
            set
            {
                _Reservation = value;
                RaisePropertyChanged("Reservation");
            }
        }

        private DateTime? _PreAuthValidity;
        public DateTime? PreAuthValidity
        {
            get { return _PreAuthValidity; }
            set
            {
                _PreAuthValidity = value;
                RaisePropertyChanged("PreAuthValidity");
            }
        }

        private String _PreAuthNo;
        public string PreAuthNo
        {
            get { return _PreAuthNo; }
            set
            {
                _PreAuthNo = value;
                RaisePropertyChanged("PreAuthNo");
            }
        }

        private String _Remark;
        public string Remark
        {
            get { return _Remark; }
            set
            {
                _Remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        private String _ReservePerson;
        public string ReservePerson
        {
            get { return _ReservePerson; }
            set
            {
                _ReservePerson = value;
                RaisePropertyChanged("ReservePerson");
            }
        }

        private bool _isCash;

        /// <summary>
        /// The peer flags are cleared only when this is set to true; setting it to false changes
        /// nothing else. Clearing a peer flag hits that peer's false branch, so the setters do not
        /// loop back into each other.
        /// </summary>
        public bool IsCash
        {
            get { return _isCash; }
            set
            {
                _isCash = value;
                RaisePropertyChanged("IsCash");
                if (IsCash)
                {
                    IsBCard = false;
                    IsPreAuthorization = false;
                    ConfirmVisibility = Visibility.Visible;
                    ToolVisibility = Visibility.Collapsed;
                }
            }
        }

        private bool _isBCard;

        /// <summary>
        /// Same mutual exclusion as IsCash. Setting IsPreAuthorization to false here also clears
        /// both pre-authorisation sub-modes.
        /// </summary>
        public bool IsBCard
        {
            get { return _isBCard; }
            set
            {
                _isBCard = value;
                RaisePropertyChanged("IsBCard");
                if (IsBCard)
                {
                    IsCash = false;
                    IsPreAuthorization = false;
                    ConfirmVisibility = Visibility.Visible;
                    ToolVisibility = Visibility.Collapsed;
                }
            }
        }

        private bool _isPreAuthorization;

        /// <summary>
        /// Selecting pre-authorisation picks the bank-card sub-mode (IsYHKysq) by default, which
        /// OkClick checks. Deselecting it, for example by choosing cash, clears both sub-modes, so
        /// OkClick cannot fall into the pre-authorisation branch afterwards.
        /// </summary>
        public bool IsPreAuthorization
        {
            get { return _isPreAuthorization; }
            set
            {
                _isPreAuthorization = value;
                RaisePropertyChanged("IsPreAuthorization");
                if (IsPreAuthorization)
                {
                    IsCash = false;
                    IsBCard = false;
                    ConfirmVisibility = Visibility.Visible;
                    ToolVisibility = Visibility.Collapsed;
                    IsALIysq = false;
                    IsYHKysq = true;
                }
                else
                {
                    IsALIysq = false;
                    IsYHKysq = false;
                }
            }
        }

        private bool _isAli;

        /// <summary>
        /// Choosing Alipay switches to the scan-tool panel and empties AliAuthText, so a code from
        /// an earlier scan is not sent again.
        /// </summary>
        public bool IsAli
        {
            get { return _isAli; }
            set
            {
                _isAli = value;
                RaisePropertyChanged("IsAli");
                if (IsAli)
                {
                    IsCash = false;
                    IsBCard = false;
                    IsPreAuthorization = false;
                    IsWXin = false;
                    ConfirmVisibility = Visibility.Collapsed;
                    ToolVisibility = Visibility.Visible;
                    NoticeTxt = "请使用扫描枪扫码用户的条形码/二维码";
                    AliAuthText = "";
                }
            }
        }

        private bool _isWXin;

        /// <summary>
        /// Mirrors IsAli for WeChat. It does not reset WXinAuthText.
        /// </summary>
        public bool IsWXin
        {
            get { return _isWXin; }
            set
            {
                _isWXin = value;
                RaisePropertyChanged("IsWXin");
                if (IsWXin)
                {
                    IsCash = false;
                    IsBCard = false;
                    IsPreAuthorization = false;
                    IsAli = false;
                    ConfirmVisibility = Visibility.Collapsed;
                    ToolVisibility = Visibility.Visible;
                    NoticeTxt = "请使用扫描枪扫码用户的条形码/二维码";
                }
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

        private bool _isYHKysq;

        /// <summary>
        /// Setting this to true clears the Alipay pre-authorisation sub-mode. Setting it to false
        /// leaves the other sub-mode alone.
        /// </summary>
        public bool IsYHKysq
        {
            get { return _isYHKysq; }
            set
            {
                _isYHKysq = value;
                RaisePropertyChanged("IsYHKysq");
                if (_isYHKysq)
                {
                    IsALIysq = false;
                }
            }
        }

        private bool _isALIysq;

        /// <summary>
        /// The Alipay pre-authorisation sub-mode clears the card sub-mode and switches to the scan
        /// panel with an empty auth code, like IsAli.
        /// </summary>
        public bool IsALIysq
        {
            get { return _isALIysq; }
            set
            {
                _isALIysq = value;
                RaisePropertyChanged("IsALIysq");
                if (_isALIysq)
                {
                    IsYHKysq = false;
                    NoticeTxt = "请使用扫描枪扫码用户的条形码/二维码";
                    AliAuthText = "";
                    ConfirmVisibility = Visibility.Collapsed;
                    ToolVisibility = Visibility.Visible;
                }
             
            }
        }

        private string _aliAuthText;
        /// <summary>
        /// 支付宝授权码
        /// </summary>
        public string AliAuthText
        {
            get { return _aliAuthText; }
            set
            {
                _aliAuthText = value;
                RaisePropertyChanged("AliAuthText");
            }
        }

        private string _wxinAuthText;
        /// <summary>
        /// 微信支付授权码
        /// </summary>
        public string WXinAuthText
        {
            get { return _wxinAuthText; }
            set
            {
                _wxinAuthText = value;
                RaisePropertyChanged("WXinAuthText");
            }
        }

        private Visibility _ConfirmVisibility;

        public Visibility ConfirmVisibility
        {
            get { return _ConfirmVisibility; }
            set
            {
                _ConfirmVisibility = value;
                RaisePropertyChanged("ConfirmVisibility");
            }
        }

        private bool _isAliPrint;

        public bool IsAliPrint
        {
            get { return _isAliPrint; }
            set
            {
                _isAliPrint = value;
                RaisePropertyChanged("IsAliPrint");
            }
        }

        private bool _isWXinPrint;

        public bool IsWXinPrint
        {
            get { return _isWXinPrint; }
            set
            {
                _isWXinPrint = value;
                RaisePropertyChanged("IsWXinPrint");
            }
        }

        private bool _isAliAuthPrint;

        public bool IsAliAuthPrint
        {
            get { return _isAliAuthPrint; }
            set
            {
                _isAliAuthPrint = value;
                RaisePropertyChanged("IsAliAuthPrint");
            }
        }

        private Visibility _ToolVisibility;

        public Visibility ToolVisibility
        {
            get { return _ToolVisibility; }
            set
            {
                _ToolVisibility = value;
                RaisePropertyChanged("ToolVisibility");
            }
        }

        #endregion

        #region 无前台支付按钮动作

        /// <summary>
        /// Re-entry guard for the scan payment. It is set before the worker starts and cleared in
        /// the completion handler.
        /// </summary>
        private bool _isPaying;

        /// <summary>
        /// A new worker is created for every click. A click while a worker is still running is
        /// ignored.
        /// </summary>
        public void AliOrWxinButton_Click()
        {
            if (_isPaying)
            {
                return;
            }
            // The flag is set before RunWorkerAsync, so a second click during the gateway call
            // hits the early return above.
            _isPaying = true;
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += OnBackgroundWorkerDoWork;
            bw.RunWorkerCompleted += OnBackgroundWorkerRunWorkerCompleted;
            bw.RunWorkerAsync();
        }

        //后台查询线程完成之后
        private void OnBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
           (sender as BackgroundWorker).DoWork -= OnBackgroundWorkerDoWork;
           (sender as BackgroundWorker).RunWorkerCompleted -= OnBackgroundWorkerRunWorkerCompleted;
            // The flag is cleared before any error is rethrown, so a failed run does not leave the
            // button permanently ignored.
            _isPaying = false;
            if (e.Error != null)
            {
                // The worker was created on the UI thread, so this handler runs there, and
                // rethrowing surfaces a DoWork failure on that thread.
                throw e.Error;
            }
        }

        //后台线程方法
        private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread. Gateway exceptions are caught inside each branch and
            // shown in NoticeTxt. Anything thrown while building the record, such as from
            // GetSerialNo, escapes through the outer catch into e.Error. If neither IsAli nor
            // IsWXin is set, the record is built but nothing is sent.
            try
            {
                var payWay = "";
              
                // The gateway gets the amount in yuan, for example Reservation 12345 gives 123.45.
                var bigOrder = decimal.Round((Reservation / 100), 2);
                var list = new List<YUAccounts>();
                // Money stays in hundredths. Convert.ToInt32 rounds any fractional part to the
                // nearest integer, with ties going to the even value.
                var yuAccounts = new YUAccounts
                {
                    OrderNo = DestineModel.OrderNo,
                    Money = Convert.ToInt32(Reservation),
                    CheckoutState = (short)CheckoutState.ALREADY_CHECKOUT,
                    AccAttr = (int)BusinessType.Deposit,
                    Creater = User.GetUser().UserId,
                    Modifier = User.GetUser().UserId,
                    ModifyTime = DateTime.Now,
                    SiteCode = User.GetSiteCode().SiteCode,
                    HotelCode = User.GetUser().HotelCode,
                    Remark = Remark,
                    SerialNo = SysConnect.GetSerialNo(Constants.DJ),
                    VoucherNo = ManualBillNo
                };

                // Alipay branch: it tags the record as an Alipay deposit and sends it together
                // with the scanned AliAuthText.
                if (IsAli)
                {
                    yuAccounts.BusinessType = "YW-JS-DJ-AliPay";
                    yuAccounts.BusinessDetail = "支付宝定金";
                    yuAccounts.PaymentMethod = Constants.ZFFS_AliPay;
                    yuAccounts.Remark = "支付宝定金收款";
                    payWay = yuAccounts.BusinessDetail;
                    list.Add(yuAccounts);
                    try
                    {
                        var res = FrontConnect.SaveAliPay(list, AliAuthText, bigOrder);

                        // Only the literal code "SUCCESS" counts as paid. Any other code keeps the
                        // dialog open with the gateway's message.
                        if (res.Code == "SUCCESS")
                        {
                            NoticeTxt = Constants.SUCCESS;
                            // The new deposit is the stored deposit plus this amount, for example
                            // stored 5000 plus Reservation 12345 gives 17345. If no reservation
                            // was loaded, the deposit is not updated.
                            if (reserverList.Any())
                            {
                                var deposit = reserverList.First().Deposit;
                                if (!deposit.HasValue)
                                {
                                    deposit = 0;
                                }
                                FrontConnect.UpdateYUReserve(new YUReserve
                                {
                                    OrderNo = DestineModel.OrderNo,
                                    Deposit = Convert.ToInt32(deposit + Reservation),
                                    HotelCode = User.GetSiteCode().HotelCode,
                                    SiteCode = User.GetSiteCode().SiteCode,
                                });
                            }
                            // Printing and the close message go through the dispatcher because
                            // this code is still on the worker thread.
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                if (IsAliPrint)
                                {
                                    ReservationLog(payWay);
                                    PrintReservation(payWay, res.TransactionId);
                                }
                                // The close message is sent whether or not the receipt was
                                // printed.
                                Messenger.Default.Send<string, PayReservationView>("PayReservationClose");
                            });
                        }
                        else
                        {
                            NoticeTxt = res.Msg;
                            out_trade_no = res.OutTradeNo;
                        }
                    }
                    catch(Exception ex)
                    {
                        // Exceptions from the gateway or the update are shown as the notice text,
                        // and the worker then ends normally.
                        NoticeTxt = ex.Message;
                        return;
                    }
                }
                else if (IsWXin)
                {
                    // Same flow as the Alipay branch, but it uses WXinAuthText, the WeChat
                    // micro-pay call and IsWXinPrint.
                    yuAccounts.BusinessType = "YW-JS-DJ-WXinPay";
                    yuAccounts.BusinessDetail = "微信定金";
                    yuAccounts.PaymentMethod = Constants.ZFFS_WXinPay;
                    yuAccounts.Remark = "微信定金收款";
                    payWay = yuAccounts.BusinessDetail;
                    list.Add(yuAccounts);
                    try
                    {
                        var res = FrontConnect.SaveWeChatMicroPay(list, WXinAuthText, bigOrder);
                        if (res.Code == "SUCCESS")
                        {
                            NoticeTxt = Constants.SUCCESS;
                            if (reserverList.Any())
                            {
                                var deposit = reserverList.First().Deposit;
                                if (!deposit.HasValue)
                                {
                                    deposit = 0;
                                }
                                FrontConnect.UpdateYUReserve(new YUReserve
                                {
                                    OrderNo = DestineModel.OrderNo,
                                    Deposit = Convert.ToInt32(deposit + Reservation),
                                    HotelCode = User.GetSiteCode().HotelCode,
                                    SiteCode = User.GetSiteCode().SiteCode,
                                });
                            }
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                if (IsWXinPrint)
                                {
                                    ReservationLog(payWay);
                                    PrintReservation(payWay, res.TransactionId);
                                }
                                Messenger.Default.Send<string, PayReservationView>("PayReservationClose");
                            });
                        }
                        else
                        {
                            NoticeTxt = res.Msg;
                            out_trade_no = res.OutTradeNo;
                        }
                    }
                    catch(Exception ex)
                    {
                        NoticeTxt = ex.Message;
                        return;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region APP单击事件

        /// <summary>
        /// Saves a deposit for the cash, card or card pre-authorisation modes. It returns false on
        /// a zero amount or a failed save, returns true after saving, logging and printing, and
        /// lets other exceptions propagate to the caller.
        /// </summary>
        internal bool OkClick()
        {
            try
            {
                if (Reservation == 0)
                {
                    NotificationShow.ShowWarningBox("预定金不能为0");
                    return false;
                }
                var payWay = "";
                var list = new List<YUAccounts>();
                var yuAccounts = new YUAccounts
                {
                    OrderNo = DestineModel.OrderNo,
                    Money = Convert.ToInt32(Reservation),
                    CheckoutState = (short)CheckoutState.ALREADY_CHECKOUT,
                    AccAttr = (int)BusinessType.Deposit,
                    Creater = User.GetUser().UserId,
                    Modifier = User.GetUser().UserId,
                    ModifyTime = DateTime.Now,
                    SiteCode = User.GetSiteCode().SiteCode,
                    HotelCode = User.GetUser().HotelCode,
                    Remark = Remark,
                    SerialNo = SysConnect.GetSerialNo(Constants.DJ),
                    VoucherNo = ManualBillNo
                };
                // The branches are checked in order: cash, card, then card pre-authorisation. Only
                // the first flag that is set decides the business type and payment method.
                if (IsCash)
                {
                    var payWayDescription = "现金定金";
                    yuAccounts.BusinessType = "YW-JS-DJ-XJ";
                    yuAccounts.BusinessDetail = payWayDescription;
                    yuAccounts.PaymentMethod = Constants.ZFFS_XJ;
                    payWay = payWayDescription;
                }
                else if (IsBCard)
                {
                    var payWayDescription = "银行卡定金";
                    yuAccounts.BusinessType = "YW-JS-DJ-YHK";
                    yuAccounts.BusinessDetail = payWayDescription;
                    yuAccounts.PaymentMethod = Constants.ZFFS_YHK;
                    payWay = payWayDescription;
                }
                else if (IsYHKysq)
                {
                    var payWayDescription = "预授权定金";
                    yuAccounts.BusinessType = "YW-JS-DJ-YSQ";
                    // Only pre-authorisation records carry the authorisation number and its
                    // validity date.
                    yuAccounts.PreAuthorization = PreAuthNo;
                    yuAccounts.ValuedDate = PreAuthValidity;
                    yuAccounts.BusinessDetail = payWayDescription;
                    yuAccounts.PaymentMethod = Constants.ZFFS_YSQ;
                    payWay = payWayDescription;
                }
                list.Add(yuAccounts);

                string res = FrontConnect.SaveAccounts(list, false);
                // Any result other than Constants.SUCCESS is treated as a failure, and the
                // reservation deposit is left unchanged.
                if (!res.Equals(Constants.SUCCESS))
                {
                    NotificationShow.ShowErrorBox("保存失败");
                    return false;
                }

                if (reserverList.Any())
                {
                    var deposit = reserverList.First().Deposit;
                    if (!deposit.HasValue)
                    {
                        deposit = 0;
                    }
                    // Adds the saved integer Money, for example stored 5000 plus 2000 gives 7000.
                    deposit = Convert.ToInt32(deposit + list.First().Money);
                    FrontConnect.UpdateYUReserve(new YUReserve
                    {
                        OrderNo = DestineModel.OrderNo,
                        Deposit = deposit,
                        HotelCode = User.GetSiteCode().HotelCode,
                        SiteCode = User.GetSiteCode().SiteCode,
                    });
                }
                NotificationShow.ShowSuccessBox("保存成功");
                ReservationLog(payWay);
                // A null transaction id and the default amount make the receipt take its figure
                // from Reservation and hide the transaction line.
                PrintReservation(payWay, null);
                return true;
            }
            catch (Exception)
            {
                throw;
            }

        }
        #endregion

        #region 操作记录

        /// <summary>
        /// 预定金收取记录
        /// </summary>
        /// <param name="payway">支付方式</param>
        private void ReservationLog(string payway)
        {
            // The logged amount is in yuan, rounded to two places, for example Reservation 12345
            // becomes "123.45元" in the description.
            decimal bigReservation = decimal.Round((Reservation / 100), 2);
            YUOperation op = new YUOperation();
            op.OperationType = "预定账务";
            op.Creater = User.GetUser().UserId;
            op.Ip = User.GetHostIp();
            op.Computer = User.GetHostName();
            op.SideCode = User.GetSiteCode().SiteCode;
            op.OrderNo = DestineModel.OrderNo;
            op.TableNumber = DestineModel.ReserveTable;
            op.OperationDescription =
                "收取定金(订单号：" + DestineModel.OrderNo + ",收取预定金:" + bigReservation.ToString() + "元" + ",支付方式:" +
                payway + ",操作人：" + User.GetUser().Name + ",操作时间：" + DateTime.Now + ")";
            FrontConnect.SaveOperation(op);

        }

        #endregion

        #region 打印

        /// <summary>
        /// Prints with an amount already in yuan, then tells the view to close. A money value of 0
        /// falls back to Reservation divided by 100.
        /// </summary>
        public void Print(string payway, string id, decimal money)
        {
            PrintReservation(payway, id, money);
            Messenger.Default.Send<string, PayReservationView>("PayReservationClose");
        }


        /// <summary>
        /// Builds and sends the deposit receipt. Dispatcher.Invoke runs the body directly when the
        /// caller is already on the UI thread, so this works from both payment paths.
        /// DestineModel.CreateTime and InTime must be non-null, because .Value is read for both.
        /// </summary>
        private void PrintReservation(string payway, string id, decimal despositMoney = 0m)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                // A non-zero despositMoney is used as is, for example 88.5 prints "88.50".
                // Otherwise Reservation 12345 prints "123.45". The same text is also passed to
                // MoneyToString.GetCnString for the second part of the amount.
                var depositText = despositMoney != 0 ? despositMoney.ToString("#0.00") : (Reservation / 100).ToString("#0.00");
                DepositPrintModel depositPrintModel = new DepositPrintModel
                {
                    OrderNo = DestineModel.OrderNo,
                    Name = DestineModel.Name,
                    Deposit = depositText + " " + MoneyToString.GetCnString(depositText),
                    PayWay = payway,
                    ReserveTime = DestineModel.CreateTime.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                    ArrivalTime = DestineModel.InTime.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                    Phone = DestineModel.Mobile,
                    Cashier = User.GetUser().Name,
                    
                };
                // Only scan payments mark the receipt printable and show the transaction id. Other
                // modes hide that line.
                if (IsWXin || IsAli)
                {
                    depositPrintModel.CanPrint = (int)EnumStatus.正常;
                    depositPrintModel.TransactionId = id;
                    depositPrintModel.TransactionVisibility = Visibility.Visible;
                }
                else
                {
                    depositPrintModel.TransactionVisibility = Visibility.Collapsed;
                }
                depositPrintModel.DocName = "DepositDoc";
                depositPrintModel.SiteName = User.GetSiteCode().SiteName;
                depositPrintModel.NumberCopies = PrintSetConfig.GetReserveCopies();
                depositPrintModel.DocType = "YDDJ";

                // The paper size comes from a substring of the configured format, checked in this
                // order: "76", then "58", then "A4". If none match, PrintFormat keeps its default.
                if (PrintSetConfig.GetReservePrintFormat().Contains("76"))
                {
                    depositPrintModel.PrintFormat = (short)PaperStyle.Wide;
                }
                else if (PrintSetConfig.GetReservePrintFormat().Contains("58"))
                {
                    depositPrintModel.PrintFormat = (short)PaperStyle.Narrow;
                }
                else if (PrintSetConfig.GetReservePrintFormat().Contains("A4"))
                {
                    depositPrintModel.PrintFormat = (short)PaperStyle.A4;
                }
                SysParaModel sysParaModel = FrontConnect.SearchSysParameterForList(new SysParaModel()
                {
                    Code = "P-YDJD-BILL",
                    HotelCode = User.GetSiteCode().HotelCode,
                    SiteCode = User.GetSiteCode().SiteCode
                }).FirstOrDefault();

                // Null when the P-YDJD-BILL parameter is not configured for this hotel and site.
                depositPrintModel.BillRemark = sysParaModel?.FirstValue;

                depositPrintModel.Remark = Remark;
                depositPrintModel.DataID = new List<string> { depositPrintModel.OrderNo };
                depositPrintModel.PrintTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                depositPrintModel.SiteCode = DestineModel.SiteCode;
                // Keeps only the uppercase ASCII letters of the order number, for example
                // "AB123CD" becomes "ABCD".
                depositPrintModel.PrintBillType = (Regex.Replace(depositPrintModel.OrderNo, @"[^A-Z]+", ""));
                try
                {
                    // With no reserve printer configured, the user is warned and this return
                    // leaves only the dispatched lambda. Logging and dialog closing done by the
                    // caller still go ahead.
                    if (string.IsNullOrWhiteSpace(PrintSetConfig.GetReservePrinter()))
                    {
                        NotificationShow.ShowWarningBox("没有找到打印机!请重新设置打印机！");
                        return;
                    }
                    FrontRealPrint.FrontPrint(depositPrintModel, "DepositRenderer");
                }
                catch (Exception e)
                {
                    // Print errors are shown as a warning and not passed on, so a payment that
                    // already succeeded is not undone by a printer fault.
                    NotificationShow.ShowWarningBox(e.Message);
                }
            });
        }
        #endregion
    }
}
