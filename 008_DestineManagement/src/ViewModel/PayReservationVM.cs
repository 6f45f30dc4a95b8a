/*
 * Collects a deposit for the reservation that the main page passes in, in one of two ways. The
 * manual way (cash, bank card or preauthorization) is saved by OkClick. The scanned-code way
 * (IsWXin, IsAliC or IsAuthC) starts from AliOrWxinButton_Click and runs its server call on a
 * background worker. The method flags are bound booleans. Setting one to true clears the others
 * and switches ConfirmVisibility and ToolVisibility, so the last flag set to true decides both the
 * method and the panel shown. Both ways build a THAccounts record from DestineModel._Reserve and
 * Reservation and send it through HotelConnect. They then either print a receipt through
 * PrintReservation, which also writes the check-in log, or only write the log. A successful
 * scanned-code payment sends "PayReservationClose" to PayReservationWindow through the MVVM Light
 * messenger.
 */
using System;
using System.Linq;
using System.Windows;
using Common;
using Common.Event;
using Common.ViewModelBase;
using DestineManagement.ChildWindow;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using MELREVIO.Shared.Utils;
using Model.UserModels;
using PrintDocument;
using PrintDocument.DocumentRenderer;

namespace DestineManagement.ViewModel
{
    public class PayReservationVM : BaseViewModel
    {
        public long? id;
        /// <summary>
        /// Set to the OutTradeNo that a scanned-code call returns when it does not report success;
        /// successful calls and exceptions leave the previous value in place.
        /// </summary>
        public string out_trade_no;
        /// <summary>
        /// Every server call reads hotel code, order number, name and member number from _Reserve,
        /// so this must be set before any of them runs; the constructor sets it first.
        /// </summary>
        private DestineManagementBusModel _DestineModel;//主页传过来的对象
        /// <summary>
        /// 主页传过来的对象
        /// </summary>
        public DestineManagementBusModel DestineModel
        {
            get { return _DestineModel; }
            set { _DestineModel = value; RaisePropertyChanged("DestineModel"); }
        }
        private string _ManualBillNo;//手工单号

        /// <summary>
        /// 手工单号
        /// </summary>
        public string ManualBillNo
        {
            get { return _ManualBillNo; }
            set { _ManualBillNo = value; RaisePropertyChanged("ManualBillNo"); }
        }
        /// <summary>
        /// Sent unrounded as THAccounts.Money on both paths; the scanned-code calls also get a copy
        /// rounded to two decimals, and OkClick refuses exactly zero.
        /// </summary>
        private decimal _Reservation;//定金
        /// <summary>
        /// 定金
        /// </summary>
        public decimal Reservation
        {
            get { return _Reservation; }
            set { _Reservation = value; RaisePropertyChanged("Reservation"); }
        }
        private DateTime? _PreAuthValidity;//有效期
        /// <summary>
        /// 有效期
        /// </summary>
        public DateTime? PreAuthValidity
        {
            get { return _PreAuthValidity; }
            set { _PreAuthValidity = value; RaisePropertyChanged("PreAuthValidity"); }
        }
        private string _PreAuthNo;//预授权号
        /// <summary>
        /// 预授权号
        /// </summary>
        public string PreAuthNo
        {
            get { return _PreAuthNo; }
            set { _PreAuthNo = value; RaisePropertyChanged("PreAuthNo"); }
        }
        private string _Remark;//备注
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; RaisePropertyChanged("Remark"); }
        }
        private string _ReservePerson;//预定人
        /// <summary>
        /// 预定人
        /// </summary>
        public string ReservePerson
        {
            get { return _ReservePerson; }
            set { _ReservePerson = value; RaisePropertyChanged("ReservePerson"); }
        }
        private bool _isCash;
        /// <summary>
        /// 现金
        /// </summary>
        public bool IsCash
        {
            get { return _isCash; }
            set
            {
                _isCash = value;
                RaisePropertyChanged("IsCash");

                // Only a true value cascades; the cleared flags receive false, and their setters
                // ignore false, so the mutual clearing never loops back into this setter.
                if (IsCash == true)
                {
                    IsSY = true;

                    IsBCard = false;
                    IsPreAuthorization = false;

                    ConfirmVisibility = Visibility.Visible;
                    ToolVisibility = Visibility.Collapsed;
                }
            }
        }
        private bool _isBCard;
        /// <summary>
        /// 刷卡
        /// </summary>
        public bool IsBCard
        {
            get { return _isBCard; }
            set
            {
                _isBCard = value;
                RaisePropertyChanged("IsBCard");

                // Same pattern as IsCash: choosing bank card clears cash and preauthorization and
                // shows the confirm panel instead of the scan tool.
                if (IsBCard == true)
                {
                    IsSY = true;

                    IsCash = false;
                    IsPreAuthorization = false;

                    ConfirmVisibility = Visibility.Visible;
                    ToolVisibility = Visibility.Collapsed;
                }

            }
        }
        private bool _isPreAuthorization;
        /// <summary>
        /// 预授权
        /// </summary>
        public bool IsPreAuthorization
        {
            get { return _isPreAuthorization; }
            set
            {
                _isPreAuthorization = value;
                RaisePropertyChanged("IsPreAuthorization");

                // Selecting preauthorization makes OkClick copy PreAuthNo and PreAuthValidity into
                // the saved record.
                if (IsPreAuthorization == true)
                {
                    IsSY = true;

                    IsCash = false;
                    IsBCard = false;

                    ConfirmVisibility = Visibility.Visible;
                    ToolVisibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Starts true; the three manual-method setters set it true, and IsAli and IsWXin set it
        /// false.
        /// </summary>
        private bool _isSY = true;

        public bool IsSY
        {
            get { return _isSY; }
            set { _isSY = value; RaisePropertyChanged("IsSY"); }
        }

        public PayReservationVM( DestineManagementBusModel model)
        {
            // Set before anything else so that a later IsAli selection takes the IsAliC branch;
            // IsCash = true below picks cash as the default method and shows the confirm panel.
            HasAuthC = false;
            DestineModel = model;
            ReservePerson = DestineModel._Reserve.Name;
            IsCash = true;
            // Only the first matching row of constant "P-SK" for this hotel is used: FirstValue
            // "1" turns both print flags on, any other value turns both off, and no row at all
            // turns both on.
            THSysConstant para = HotelConnect.SearchHSysConstant(new THSysConstant() { Code = "P-SK", HotelCode = DestineModel._Reserve.Hotelcode }).FirstOrDefault();
            if (para != null)
            {
                if (para.FirstValue == "1")
                {
                    IsAliPrint = true;
                    IsWXinPrint = true;
                }
                else
                {
                    IsAliPrint = false;
                    IsWXinPrint = false;
                }
            }
            else
            {
                IsAliPrint = true;
                IsWXinPrint = true;
            }
        }
        
        /// <summary>
        /// The constructor overwrites this initial true with false; only IsAli's setter reads it,
        /// to choose between IsAliC and IsAuthC.
        /// </summary>
        private bool _hasAuthC = true;
        public bool HasAuthC
        {
            get { return _hasAuthC; }
            set { _hasAuthC = value; RaisePropertyChanged("HasAuthC"); }
        }

        /// <summary>
        /// 判断本预订单是否有预授权限制
        /// </summary>
        /// <param name="reserve"></param>
        /// <returns></returns>
        public bool IsDefaultMedi(TUReserve reserve)
        {
            bool result = false;

            // All four conditions must hold before the server is queried: order source "0", order
            // type other than "8", market type "中介" and a non-empty MediCode. If any one fails,
            // the method returns false without a call.
            if (reserve.OrderSource == "0" && reserve.OrderType != "8" && reserve.MarketType == "中介" &&
                !string.IsNullOrEmpty(reserve.MediCode))
            {
                var medi = UserConnect.SearchUMedi(new TUMedi() { MediCode = reserve.MediCode, HotelCode = reserve.Hotelcode });
                // Only the first returned row is checked, and its MediIdentification must be one
                // of the eight listed values; an empty result gives false.
                if (medi.Count > 0)
                {
                    var item = medi.FirstOrDefault();
                    var mediId = item.MediIdentification;
                    if (mediId == "QUNAR-CASH" || mediId == "QUNAR-PRE" || mediId == "CTRIP-CASH" ||
                        mediId == "CTRIP-PRE" || mediId == "ELONG-PRE" || mediId == "ELONG-CASH" ||
                        mediId == "MEITUAN-PRE" || mediId == "MEITUAN-CASH")
                    {
                        result = true;
                    }
                }
            }

            return result;
        }

        private bool _isAli;
        /// <summary>
        /// 支付宝
        /// </summary>
        public bool IsAli
        {
            get { return _isAli; }
            set
            {
                _isAli = value;
                RaisePropertyChanged("IsAli");

                // Selecting this method hides the confirm panel, shows the scan tool and prompts
                // the operator to scan the customer's barcode or QR code. It also clears any
                // earlier scanned text, so a stale code is never reused.
                if (IsAli == true)
                {
                    IsSY = false;

                    IsCash = false;
                    IsBCard = false;
                    IsPreAuthorization = false;
                    IsWXin = false;

                    ConfirmVisibility = Visibility.Collapsed;
                    ToolVisibility = Visibility.Visible;

                    NoticeTxt = "请使用扫描枪扫码用户的条形码/二维码";
                    AliAuthText = "";
                    // Order matters here: ToolVisibility was just set Visible, but IsAuthC = true
                    // collapses it again, so with HasAuthC true the tool panel ends hidden, while
                    // IsAliC = true keeps it visible.
                    if (!HasAuthC)
                    {
                        IsAliC = true;
                        IsAuthC = false;
                    }
                    else
                    {
                        IsAliC = false;
                        IsAuthC = true;
                    }

                }
            }
        }
        private bool _isWXin;
        /// <summary>
        /// 微信
        /// </summary>
        public bool IsWXin
        {
            get { return _isWXin; }
            set
            {
                _isWXin = value;
                RaisePropertyChanged("IsWXin");

                // Unlike IsAli, this leaves IsAliC, IsAuthC and AliAuthText unchanged and only
                // prompts for the scan.
                if (IsWXin == true)
                {
                    IsSY = false;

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
            set { _noticeTxt = value; RaisePropertyChanged("NoticeTxt"); }
        }
        private bool _isAliC;//控制支付宝按钮

        public bool IsAliC
        {
            get { return _isAliC; }
            set 
            { 
                _isAliC = value; RaisePropertyChanged("IsAliC");
                // Only true forces the tool panel visible; false leaves ToolVisibility as it was.
                if (_isAliC)
                {
                    ToolVisibility = Visibility.Visible;
                }
            }
        }
        private bool _isAuthC;

        public bool IsAuthC
        {
            get { return _isAuthC; }
            set 
            {
                _isAuthC = value;
                // Visibility is changed before the change notification for IsAuthC is raised, so
                // bindings see the panel already collapsed.
                if (_isAuthC)
                {
                    ToolVisibility = Visibility.Collapsed;
                }
                RaisePropertyChanged("IsAuthC"); 
            }
        }
        private string _aliAuthText;

        /// <summary>
        /// Holds the scanned code. AliF2FCollection receives it as is and AliAuthFreeze receives it
        /// trimmed.
        /// </summary>
        public string AliAuthText
        {
            get { return _aliAuthText; }
            set { _aliAuthText = value; RaisePropertyChanged("AliAuthText"); }
        }
        private string _wxinAuthText;

        /// <summary>
        /// Holds the scanned code passed to WeChatMicroPayCollection; nothing in this class clears
        /// it.
        /// </summary>
        public string WXinAuthText
        {
            get { return _wxinAuthText; }
            set { _wxinAuthText = value; RaisePropertyChanged("WXinAuthText"); }
        }

        private Visibility _ConfirmVisibility;

        public Visibility ConfirmVisibility
        {
            get { return _ConfirmVisibility; }
            set { _ConfirmVisibility = value; RaisePropertyChanged("ConfirmVisibility"); }
        }
        private bool _isAliPrint;
        
        /// <summary>
        /// Set in the constructor from "P-SK". On success, IsAliC and IsAuthC print when this is
        /// true and otherwise only write the log.
        /// </summary>
        public bool IsAliPrint
        {
            get { return _isAliPrint; }
            set { _isAliPrint = value; RaisePropertyChanged("IsAliPrint"); }
        }
        private bool _isWXinPrint;

        /// <summary>
        /// Same role as IsAliPrint, for the IsWXin branch.
        /// </summary>
        public bool IsWXinPrint
        {
            get { return _isWXinPrint; }
            set { _isWXinPrint = value; RaisePropertyChanged("IsWXinPrint"); }
        }
        private Visibility _ToolVisibility;

        public Visibility ToolVisibility
        {
            get { return _ToolVisibility; }
            set { _ToolVisibility = value; RaisePropertyChanged("ToolVisibility"); }
        }

        /// <summary>
        /// Each click creates a fresh worker, so the server call runs off the UI thread. Completion
        /// is handled by the method below, which detaches both handlers.
        /// </summary>
        public void AliOrWxinButton_Click()
        {
            var worker = new System.ComponentModel.BackgroundWorker();
            worker.DoWork += OnBackgroundWorkerDoWork;
            worker.RunWorkerCompleted += OnBackgroundWorkerRunWorkerCompleted;
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Detaching both handlers drops the worker's references to this view model. An exception
        /// that escaped DoWork arrives as e.Error and is rethrown here.
        /// </summary>
        void OnBackgroundWorkerRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            (sender as System.ComponentModel.BackgroundWorker).DoWork -= OnBackgroundWorkerDoWork;
            (sender as System.ComponentModel.BackgroundWorker).RunWorkerCompleted -= OnBackgroundWorkerRunWorkerCompleted;
            if (e.Error != null) throw e.Error;
        }
        void OnBackgroundWorkerDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                string payway = null;
                // The current shift number for the hotel becomes ClassNo on the record.
                string reService = HotelConnect.SearchHShiftNo(DestineModel._Reserve.Hotelcode);
                decimal? ns = new decimal?();
                // Math.Round on decimal rounds half to even, so 100.456 becomes 100.46 and 0.125
                // becomes 0.12; only the payment calls get this value.
                ns = Math.Round(Reservation, 2);
                // A new serial number is requested from WareHouseConnect with Constants.DJ on
                // every run of this method, including runs that end in failure.
                THAccounts thModel = new THAccounts { No = DestineModel._Reserve.OrderNo, Name = DestineModel._Reserve.Name, RoomCode = null, RoomNo = null, Money = Reservation, ClassNo = reService, ArchivesNo = null, Creater = ((THUser)Common.User.GetUser()).UserId, Remark = Remark, SerialNo = WareHouseConnect.GetSerialNo(Constants.DJ), Num = 1, HotelCode = DestineModel._Reserve.Hotelcode };
                if (IsWXin)
                {
                    thModel.BusinessType = "YW-JS-DJ-WXinPay";
                    thModel.BusinessDetail = "微信定金";
                    thModel.PaymentMethod = Constants.ZFFS_WXinPay;
                    thModel.Remark = "微信定金收款";
                    payway = thModel.BusinessDetail;
                    try
                    {
                        AliWeChatQueryModel res = HotelConnect.WeChatMicroPayCollection(thModel, new TUMember { AccNo = DestineModel._Reserve.MenberNo }, WXinAuthText, ns);
                        // Both scanned-code payments count as successful only on code "SUCCESS".
                        // Anything else shows the returned message and keeps the order open for
                        // another attempt.
                        if (res.Code == "SUCCESS")
                        {
                            NoticeTxt = Constants.SUCCESS;
                            // Dispatcher.Invoke runs the print or log and the close message on the
                            // UI thread and blocks this worker until they finish.
                            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => { if (IsWXinPrint) { PrintReservation(payway, res.TransactionId); } else { WriteDepositLog(payway); } Messenger.Default.Send<string, PayReservationWindow>("PayReservationClose"); }));
                        }
                        else
                        {
                            // NoticeTxt is assigned from the worker thread here, unlike the
                            // success work, which goes through the dispatcher.
                            NoticeTxt = res.Msg;
                            out_trade_no = res.OutTradeNo;
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception from the payment call is shown as the notice text and ends
                        // the work, so the IsAuthC check below is not reached.
                        NoticeTxt = ex.Message;
                        return;
                    }
                }
                else if (IsAliC)
                {
                    thModel.BusinessType = "YW-JS-DJ-AliPay";
                    thModel.BusinessDetail = "支付宝定金";
                    thModel.PaymentMethod = Constants.ZFFS_AliPay;
                    thModel.Remark = "支付宝定金收款";
                    payway = thModel.BusinessDetail;
                    try
                    {
                        AliWeChatQueryModel res = HotelConnect.AliF2FCollection(thModel, new TUMember { AccNo = DestineModel._Reserve.MenberNo }, AliAuthText, ns);
                        if (res.Code == "SUCCESS")
                        {
                            NoticeTxt = Constants.SUCCESS;
                            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => { if (IsAliPrint) { PrintReservation(payway, res.TransactionId); } else { WriteDepositLog(payway); } Messenger.Default.Send<string, PayReservationWindow>("PayReservationClose"); }));
                        }
                        else
                        {
                            NoticeTxt = res.Msg;
                            out_trade_no = res.OutTradeNo;
                        }
                    }
                    catch (Exception ex)
                    {
                        NoticeTxt = ex.Message;
                        return;
                    }
                }
                // Checked with a separate if rather than else-if. It is the branch that IsAli
                // selects when HasAuthC is true; in that case IsAliC is false, so the branch above
                // is skipped.
                if (IsAuthC)
                {
                    #region 支付宝预授权收定金
                    thModel.BusinessType = "YW-JS-DJ-AliYSQ";
                    thModel.BusinessDetail = "支付宝预授权定金";
                    thModel.PaymentMethod = Constants.Paymethod5;
                    thModel.Remark = "支付宝预授权定金收款";
                    payway = thModel.BusinessDetail;
                    try
                    {
                        AliWeChatQueryModel res = HotelConnect.AliAuthFreeze(thModel, AliAuthText.Trim());
                        // The freeze call's success code is "10000", not the "SUCCESS" that the
                        // two payment branches check.
                        if (res.Code == "10000")
                        {
                            NoticeTxt = Constants.SUCCESS;
                            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => { if (IsAliPrint) { PrintReservation(payway, res.TransactionId); } else { WriteDepositLog(payway); } Messenger.Default.Send<string, PayReservationWindow>("PayReservationClose"); }));
                        }
                        else
                        {
                            NoticeTxt = res.Msg;
                            out_trade_no = res.OutTradeNo;
                        }
                    }
                    catch (Exception ex) { NoticeTxt = ex.Message; return; }
                    #endregion
                }
            }
            catch (Exception)
            {
                // Rethrowing lets the error surface as e.Error in
                // OnBackgroundWorkerRunWorkerCompleted.
                throw;
            }
        }

        internal bool OkClick()
        {
            try
            {
                // Only exactly zero is rejected here; the message tells the operator that the
                // deposit cannot be 0.
                if (Reservation == 0)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "预定金不能为0" });
                    return false;
                }

                string _shiftcode = HotelConnect.SearchHShiftNo(DestineModel._Reserve.Hotelcode);
                string payway = null;
                // Unlike the scanned-code record, this one also carries ManualBillNo as VoucherNo
                // and the reservation's IsMeeting flag.
                THAccounts thModel = new THAccounts { No = DestineModel._Reserve.OrderNo, Name = DestineModel._Reserve.Name, RoomCode = null, RoomNo = null, Money = Reservation, VoucherNo = ManualBillNo, ClassNo = _shiftcode, ArchivesNo = null, Creater = ((THUser)Common.User.GetUser()).UserId, Remark = Remark, SerialNo = WareHouseConnect.GetSerialNo(Constants.DJ), Num = 1, IsMeeting = DestineModel._Reserve.IsMeeting, HotelCode = DestineModel._Reserve.Hotelcode };

                // The checks run in cash, bank card, preauthorization order. The first true flag
                // sets BusinessType, PaymentMethod and the payway text used in the log.
                if (IsCash == true)
                {
                    string busDetail = "现金定金";
                    thModel.BusinessType = "YW-JS-DJ-XJ";
                    thModel.BusinessDetail = busDetail;
                    thModel.PaymentMethod = Constants.ZFFS_XJ;
                    payway = busDetail;
                }
                else if (IsBCard == true)
                {
                    string busDetail = "银行卡定金";
                    thModel.BusinessType = "YW-JS-DJ-YHK";
                    thModel.BusinessDetail = busDetail;
                    thModel.PaymentMethod = Constants.ZFFS_YHK;
                    payway = busDetail;
                }
                else if (IsPreAuthorization == true)
                {
                    string busDetail = "预授权定金";
                    thModel.BusinessType = "YW-JS-DJ-YSQ";
                    // Only this branch copies the preauthorization number and validity date onto
                    // the record.
                    thModel.PreAuthorization = PreAuthNo;
                    thModel.ValuedDate = PreAuthValidity;
                    thModel.BusinessDetail = busDetail;
                    thModel.PaymentMethod = Constants.ZFFS_YSQ;
                    payway = busDetail;

                }

                string res = HotelConnect.SaveDjAccounts(thModel);

                // Any reply other than Constants.SUCCESS shows a save-failed message and returns
                // false without printing or logging.
                if (!res.Equals(Constants.SUCCESS))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "保存失败" });
                    return false;
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "保存成功" });
                }
                // The manual path always prints, whatever IsAliPrint and IsWXinPrint hold, and
                // gets the log entry through PrintReservation.
                PrintReservation(payway, null);

                return true;
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Prints and logs, then closes the window through the same messenger token that the
        /// scanned-code success paths use.
        /// </summary>
        public void Print(string payway, string id)
        {
            PrintReservation(payway, id);
            Messenger.Default.Send<string, PayReservationWindow>("PayReservationClose");
        }

        private void PrintReservation(string payway, string id)
        {
            // Loads the print data source for this order from the server, so the receipt reflects
            // the stored order data rather than this view model's fields.
            var model = HotelConnect.GetRightCircumstancesDataSource(DestineModel._Reserve.OrderNo, DestineModel._Reserve.Hotelcode,null);
            //打印
            if (IsWXin || IsAli)
            {
                model.CanPrint = 1;
                model.TransactionId = id;
                model.TransactionVisibility = Visibility.Visible;
            }
            else
            {
                model.TransactionVisibility = Visibility.Collapsed;
            }
            // The deposit text gets a space and then whatever GetCnString returns for the same
            // value.
            model.Deposit = model.Deposit + " " + MoneyToString.GetCnString(model.Deposit);
            // The preauthorization number is appended only when the stored PayWay is exactly
            // "预授权定金", the text the manual preauthorization branch saves; "支付宝预授权定金" does not
            // match.
            model.Deposit = model.PayWay == "预授权定金" ? model.Deposit + " 预授权：" + PreAuthNo : model.Deposit;
            CommonPrintNew.Print(model, new RightCircumstancesRenderer());
            // Logging follows printing, so each printed receipt produces exactly one log entry.
            WriteDepositLog(payway);
        }

        private void WriteDepositLog(string payway)
        {
            //收款到日志
            TUCheckInLog ulog = new TUCheckInLog();
            ulog.HotelCode = DestineModel._Reserve.Hotelcode;
            // The current user is read twice and cast to THUser each time, once for the IP and
            // once for the creator name.
            ulog.Ip = ((THUser)Common.User.GetUser()).Ip;
            ulog.Creater = ((THUser)Common.User.GetUser()).Name;
            ulog.Name = DestineModel._Reserve.Name;
            ulog.OrderNo = DestineModel._Reserve.OrderNo;
            ulog.BusinessType = "Y1-4";
            // Reservation keeps its decimal scale in the text: for example, 200.00 with payway
            // "现金定金" gives "收取预定金:200.00元/支付方式:现金定金".
            ulog.BusinessDetail = "预定日志(预订账务:/收取预定金:" + Reservation + "元/支付方式:" + payway + "/操作时间：" + DateTime.Now + ")";
            ulog.Bigbusinesstype = "Y1";
            ulog.CreateTime = DateTime.Now;
            // The entry is filed under business type "Y1-4" within big type "Y1".
            UserConnect.SaveUCheckInLog(ulog);//日志
        }
    }
}
