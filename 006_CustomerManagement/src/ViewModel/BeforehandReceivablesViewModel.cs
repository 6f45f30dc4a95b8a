/*
 * Records an advance payment against a unit account, taken by cash, bank card, cheque, or a
 * scanned Alipay or WeChat code, then adds it to the account's balance and prints a receipt. Cash,
 * card and cheque go through Save on the calling thread. It validates with CheckAllInput, posts a
 * THUnitAccount record, raises the balance of the protocol unit or TUMedi record, and prints using
 * the IDs parsed from the server reply. Scanned payments start from AliOrWxinButton_Click on a
 * BackgroundWorker and call a collection service with the scanned auth code. On success they
 * update the balance, then print if enabled and close the window on the UI thread. The
 * payment-type setters switch between confirm-button mode and scan mode, and the constructor
 * decides whether scanned payments print automatically.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using MELREVIO.Server.Models.Hotel;
using CustomerManagement.ChildWindow;
using Common.Event;
using MELREVIO.Client.Services;
using Common.ViewModelBase;
using System.ComponentModel;
using MELREVIO.Shared.Utils;
using MELREVIO.Server.Models.User;
using Model.HotelModels;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.NewModel.Hotel;
using PrintDocument;
using PrintDocument.DocumentRenderer;
using MELREVIO.Server.NewModel.Hotel.PrintModel;

namespace CustomerManagement.ViewModel
{
    public class BeforehandReceivablesViewModel : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Set from the collection reply when an Alipay or WeChat call returns a code other than
        /// SUCCESS. Within this class it is only written, never read.
        /// </summary>
        public string out_trade_no;

        private UnitAccountModel unitaccount;
        /// <summary>
        /// 预收款基础model
        /// </summary>
        public UnitAccountModel _UnitAccount
        {
            get
            {
                // Creates an empty model on first read, so bindings and the reads of _custom_type,
                // _archives_no and _medi_code never see null, even when the constructor is handed
                // null.
                if (unitaccount == null) unitaccount = new UnitAccountModel();
                return unitaccount;
            }
            set
            {
                unitaccount = value;
                this.RaisePropertyChanged("_UnitAccount");
            }
        }

        private string voucherno;
        /// <summary>
        /// 支票号
        /// </summary>
        public string _VoucherNo
        {
            get
            {
                return voucherno;
            }
            set
            {
                voucherno = value;
                this.RaisePropertyChanged("_VoucherNo");
            }
        }
        private decimal? money;
        /// <summary>
        /// 预收款
        /// </summary>
        public decimal? _Money
        {
            get
            {
                return money;
            }
            set
            {
                money = value;
                this.RaisePropertyChanged("_Money");
            }
        }
        private string remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string _Remark
        {
            get
            {
                return remark;
            }
            set
            {
                remark = value;
                this.RaisePropertyChanged("_Remark");
            }
        }
        private bool isxjcheck;
        /// <summary>
        /// 现金
        /// </summary>
        public bool _IsxjCheck
        {
            get
            {
                return isxjcheck;
            }
            set
            {
                isxjcheck = value;
                this.RaisePropertyChanged("_IsxjCheck");
                // Only checking the box changes the layout; unchecking leaves both visibilities as
                // they are. Cash, card and cheque all show the confirm button and hide the scan
                // area, because these types are saved through Save.
                if (_IsxjCheck)
                {
                    ConfirmVisibility = Visibility.Visible;
                    ToolVisibility = Visibility.Collapsed;
                }
            }
        }
        private bool isyhkcheck;
        /// <summary>
        /// 银行卡
        /// </summary>
        public bool _IsyhkCheck
        {
            get
            {
                return isyhkcheck;
            }
            set
            {
                isyhkcheck = value;
                this.RaisePropertyChanged("_IsyhkCheck");
                if (_IsyhkCheck)
                {
                    ConfirmVisibility = Visibility.Visible;
                    ToolVisibility = Visibility.Collapsed;
                }
            }
        }
        private bool iszpcheck;
        /// <summary>
        /// 支票
        /// </summary>
        public bool _IszpCheck
        {
            get
            {
                return iszpcheck;
            }
            set
            {
                iszpcheck = value;
                this.RaisePropertyChanged("_IszpCheck");
                if (_IszpCheck)
                {
                    ConfirmVisibility = Visibility.Visible;
                    ToolVisibility = Visibility.Collapsed;
                }
            }
        }

        private bool _isAliPrint = false;
        /// <summary>
        /// 支付宝自动打印结果
        /// </summary>
        public bool IsAliPrint
        {
            get { return _isAliPrint; }
            set { _isAliPrint = value; this.RaisePropertyChanged("IsAliPrint"); }
        }

        private bool _isWXinPrint = false;
        /// <summary>
        /// 微信自动打印结果
        /// </summary>
        public bool IsWXinPrint
        {
            get { return _isWXinPrint; }
            set { _isWXinPrint = value; this.RaisePropertyChanged("IsWXinPrint"); }
        }

        private bool _isAli;
        /// <summary>
        /// 支付宝
        /// </summary>
        public bool _IsAli
        {
            get { return _isAli; }
            set
            {
                _isAli = value;
                this.RaisePropertyChanged("_IsAli");
                // Selecting Alipay hides the confirm button, shows the scan area and sets the
                // scanner prompt. Payment then runs through AliOrWxinButton_Click instead of Save.
                if (_IsAli)
                {
                    ConfirmVisibility = Visibility.Collapsed;
                    NoticeTxt = "请使用扫描枪扫码用户的条形码/二维码";
                    ToolVisibility = Visibility.Visible;
                }
            }
        }
        private bool _isWXin;
        /// <summary>
        /// 微信
        /// </summary>
        public bool _IsWXin
        {
            get { return _isWXin; }
            set
            {
                _isWXin = value;
                this.RaisePropertyChanged("_IsWXin");
                // Same switch to scan mode as Alipay. The two share one prompt and differ only in
                // which auth-code text box the collection call reads.
                if (_IsWXin)
                {
                    ConfirmVisibility = Visibility.Collapsed;
                    NoticeTxt = "请使用扫描枪扫码用户的条形码/二维码";
                    ToolVisibility = Visibility.Visible;
                }
            }
        }

        private string _noticeTxt;
        /// <summary>
        /// 提示语
        /// </summary>
        public string NoticeTxt
        {
            get { return _noticeTxt; }
            set
            {
                _noticeTxt = value;
                this.RaisePropertyChanged("NoticeTxt");
            }
        }
        /// <summary>
        /// Holds Visibility.Visible until a payment type is chosen. The constructor checks cash,
        /// which sets it to Visible and collapses the scan area.
        /// </summary>
        private Visibility _ConfirmVisibility;
        /// <summary>
        /// 确定按钮
        /// </summary>
        public Visibility ConfirmVisibility
        {
            get { return _ConfirmVisibility; }
            set
            {
                _ConfirmVisibility = value;
                this.RaisePropertyChanged("ConfirmVisibility");
            }
        }

        private string _aliAuthText;
        /// <summary>
        /// 支付宝认证条码
        /// </summary>
        public string AliAuthText
        {
            get { return _aliAuthText; }
            set
            {
                _aliAuthText = value;
                this.RaisePropertyChanged("AliAuthText");
            }
        }

        private string _wxinAuthText;
        /// <summary>
        /// 微信认证条码
        /// </summary>
        public string WXinAuthText
        {
            get { return _wxinAuthText; }
            set
            {
                _wxinAuthText = value;
                this.RaisePropertyChanged("WXinAuthText");
            }
        }

        /// <summary>
        /// Visibility of the scan area. It is the opposite of ConfirmVisibility in every setter
        /// that changes them.
        /// </summary>
        private Visibility _ToolVisibility;
        public Visibility ToolVisibility
        {
            get { return _ToolVisibility; }
            set { _ToolVisibility = value; this.RaisePropertyChanged("ToolVisibility"); }
        }

        public BeforehandReceivablesViewModel(UnitAccountModel unit)
        {
            // Checking cash runs its setter, so the dialog opens in confirm-button mode with cash
            // as the payment type.
            this._UnitAccount = unit;
            this._IsxjCheck = true;
            // Reads the system constant with code P-SK. FirstValue "1" turns on auto-print for
            // both scanned payment types, and any other value turns both off. When no constant is
            // found, both stay on.
            var res = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Code = "P-SK" }).FirstOrDefault();
            if (res != null)
            {
                if (res.FirstValue == "1")
                {
                    this.IsAliPrint = true;
                    this.IsWXinPrint = true;
                }
                else
                {
                    this.IsAliPrint = false;
                    this.IsWXinPrint = false;
                }
            }
            else
            {
                this.IsAliPrint = true;
                this.IsWXinPrint = true;
            }
        }

        /// <summary>
        /// Returns an empty string when the input passes, otherwise the message of the first
        /// failing check. The checks run in order: missing or zero amount, negative amount without
        /// the TSQX0055 role permission, then cheque without a voucher number. For example, -50
        /// passes only for a user holding that permission. A blank voucher number fails only when
        /// cheque is checked.
        /// </summary>
        public string CheckAllInput()
        {
            if (_Money == null || _Money == 0)
            {
                return "金额不能等于0";
            }
            if (this._Money < 0 && !Common.User.VerifyRolePerm(Common.Constants.TSQX0055))
            {
                return "没有输预收款为负的权限!";
            }
            if (this._IszpCheck && string.IsNullOrWhiteSpace(this._VoucherNo))
            {
                return "支票号不能为空";
            }
            return string.Empty;
        }

        /// <summary>
        /// Saves a cash, card or cheque payment and returns true once the record is posted. It
        /// returns false, after showing a message, when validation or the server call fails.
        /// </summary>
        public bool Save()
        {
            var errmsg = this.CheckAllInput();
            if (!string.IsNullOrWhiteSpace(errmsg))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = errmsg });
                return false;
            }
            // The current shift number is stamped on the record as ClassNo.
            var classno = ServiceConnect.HotelConnect.SearchHShiftNo();
            var model = new THUnitAccount()
            {
                CustomType = _UnitAccount._custom_type,
                Time = DateTime.Now,
                Money = _Money,
                Creater = ((THUser)Common.User.GetUser()).Name,
                Remark = _Remark,
                ClassNo = classno
            };
            // The archives number wins over the medi code. When both are blank, CustomAcc is left
            // unset.
            if (!string.IsNullOrWhiteSpace(_UnitAccount._archives_no))
            {
                model.CustomAcc = _UnitAccount._archives_no;
            }
            else if (!string.IsNullOrWhiteSpace(_UnitAccount._medi_code))
            {
                model.CustomAcc = _UnitAccount._medi_code;
            }
            string tipStr = null;
            // Only the first checked type in the order cash, card, cheque is used. If none is
            // checked, BusinessType and tipStr stay null.
            if (_IsxjCheck)
            {
                model.BusinessType = "YW-DWYSK-XJ";
                model.BusinessDetail = "预收款-现金";
                tipStr = "现金预收款";
            }
            else if (_IsyhkCheck)
            {
                model.BusinessType = "YW-DWYSK-YHK";
                model.BusinessDetail = "预收款-银行卡";
                tipStr = "银行卡预收款";
            }
            else if (_IszpCheck)
            {
                model.BusinessType = "YW-DWYSK-ZP";
                model.BusinessDetail = "预收款-支票";
                // The voucher number is copied only for cheques.
                model.VoucherNo = this._VoucherNo;
                tipStr = "支票预收款";
            }

            model.SiteCode = ((THUser)Common.User.GetUser()).HotelCode;
            model.BusinessSource = 1; ;
            var res = ServiceConnect.HotelConnect.UpdateorAddHUnitAccount(model);
            // The reply must start with the SUCCESS constant. On failure the method returns before
            // any balance is changed or anything is printed.
            if (!res.StartsWith(Common.Constants.SUCCESS))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "预收款保存失败" });
                return false;
            }
            //修改账户余额
            if (!string.IsNullOrWhiteSpace(_UnitAccount._archives_no))
            {
                // Adds the amount to the balance of the first protocol unit with this archives
                // number. For example, a balance of 200 and _Money of 50 gives 250, and a negative
                // amount lowers it. If no unit matches, the record stays saved and no balance
                // changes.
                var unit = ServiceConnect.UserConnect.SearchUProtocolUnit(new TUProtocolUnit() { ArchivesNo = _UnitAccount._archives_no });
                if (unit != null && unit.Count() > 0)
                {
                    var u = unit.First();
                    u.Balance = _Money + Convert.ToDecimal(u.Balance);
                    ServiceConnect.UserConnect.UpdateorAddUProtocolUnit(u, null);
                }
            }
            else if (!string.IsNullOrWhiteSpace(_UnitAccount._medi_code))
            {
                // Same balance update for the TUMedi record matched by medi code. It runs only
                // when there is no archives number, mirroring how CustomAcc was chosen.
                var model1 = new TUMedi();
                model1.MediCode = _UnitAccount._medi_code;
                var umedi = ServiceConnect.UserConnect.SearchUMedi(model1);
                if (umedi != null && umedi.Count() > 0)
                {
                    var u = umedi.First();
                    u.Balance = _Money + Convert.ToDecimal(u.Balance);
                    ServiceConnect.UserConnect.UpdateorAddUMedi(u, null);
                }
            }
            var ret = new List<string>();
            // The reply is split on commas. Every part after the first, which is the status
            // prefix, becomes an ID for the receipt. For example, the success prefix followed by
            // ",12,13" gives ["12","13"].
            var tmp = res.Split(new char[] { ',' });
            for (int i = 1; i < tmp.Length; i++)
            {
                ret.Add(tmp[i]);
            }
            // model.Time was set when the record was built, so the cast cannot fail. tipStr
            // becomes the receipt's payment-type caption.
            this.PrintBeforeReceivable(ret, (DateTime)model.Time, tipStr);
            return true;
        }


        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="IdList"></param>
        /// <param name="dt"></param>
        public void Print(List<string> IdList, DateTime dt, string printtype)
        {
            // Prints with the given IDs, then sends the close message that
            // BeforehandReceivablesWindow listens for.
            this.PrintBeforeReceivable(IdList, dt, printtype);
            Messenger.Default.Send<string, BeforehandReceivablesWindow>("BeforehandReceivablesClose");
        }

        /// <summary>
        /// Builds the receipt model and prints it. The data source follows _custom_type: 0 loads by
        /// archives number with "DWYSKD", and 1 loads by medi code with "ZJYSKD". Any other value
        /// prints the empty PrePaymentPrintModelS created here.
        /// </summary>
        private void PrintBeforeReceivable(List<string> IdList, DateTime dt, string printtype)
        {
            var model = new PrePaymentPrintModelS();
            if (this._UnitAccount._custom_type == 0)
            {
                model = ServiceConnect.HotelConnect.GetPrePaymentDataSource(this._UnitAccount._archives_no, ((THUser)Common.User.GetUser()).HotelCode, "DWYSKD");
            }
            else if (this._UnitAccount._custom_type == 1)
            {
                model = ServiceConnect.HotelConnect.GetPrePaymentDataSource(this._UnitAccount._medi_code, ((THUser)Common.User.GetUser()).HotelCode, "ZJYSKD");
            }
            // Scanned payments show the transaction line. They take the first ID, which the worker
            // path fills with the TransactionId from the collection reply.
            if (this._IsAli || this._IsWXin)
            {
                model.CanPrint = 1;
                model.TransactionVisibility = Visibility.Visible;
                model.TransactionId = IdList.First();
            }
            else
            {
                model.TransactionVisibility = Visibility.Collapsed;
            }
            model.BeforehandType = printtype;
            // The amount appears as digits, then as the text that MoneyToString.GetCnString
            // produces from the same string.
            model.Beforehand = this._Money.ToString() + " " + MoneyToString.GetCnString(this._Money.ToString());
            model.DataID = IdList;
            // Minutes precision, for example 2:05 pm prints as 14:05.
            model.Time = dt.ToString("yyyy-MM-dd HH:mm");
            CommonPrintNew.Print<PrePaymentPrintModelS>(model, new PrePaymentRenderer());
        }

        /// <summary>
        /// Each click makes a new worker. Its handlers are detached in the completed handler, so
        /// repeated clicks do not pile up subscriptions.
        /// </summary>
        public void AliOrWxinButton_Click()
        {
            var bw = new System.ComponentModel.BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(OnBackgroundWorkerDoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnBackgroundWorkerRunWorkerCompleted);
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// BackgroundWorker raises RunWorkerCompleted through the SynchronizationContext it was
        /// started on, which is the UI thread when started from a click.
        /// </summary>
        private void OnBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            (sender as BackgroundWorker).DoWork -= new DoWorkEventHandler(OnBackgroundWorkerDoWork);
            (sender as BackgroundWorker).RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnBackgroundWorkerRunWorkerCompleted);
            // An exception escaping DoWork arrives in e.Error and is thrown again here, on the
            // completion thread.
            if (e.Error != null) { throw e.Error; }
        }

        /// <summary>
        /// Runs on the worker thread. Message boxes, printing and the close message are sent to the
        /// UI thread through Dispatcher.Invoke, which waits until they finish.
        /// </summary>
        private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string authcode = null;
                // Same validation as Save. A failure shows its message on the UI thread and ends
                // the work with no service call.
                var errmsg = this.CheckAllInput();
                if (!string.IsNullOrWhiteSpace(errmsg))
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = errmsg });
                    }));
                    return;
                }
                var classno = ServiceConnect.HotelConnect.SearchHShiftNo();
                var model = new THUnitAccount()
                {
                    CustomType = _UnitAccount._custom_type,
                    Time = DateTime.Now,
                    Money = _Money,
                    Creater = ((THUser)Common.User.GetUser()).UserId,
                    Remark = _Remark,
                    ClassNo = classno
                };
                if (!string.IsNullOrWhiteSpace(_UnitAccount._archives_no))
                {
                    model.CustomAcc = _UnitAccount._archives_no;
                }
                else if (!string.IsNullOrWhiteSpace(_UnitAccount._medi_code))
                {
                    model.CustomAcc = _UnitAccount._medi_code;
                }
                // The amount sent to the collection service is rounded to 2 decimals. Math.Round
                // on decimal rounds halves to even by default, so 10.005 becomes 10.00 and 10.015
                // becomes 10.02. The balance update later adds the unrounded _Money. The cast
                // cannot fail, because CheckAllInput rejects a null amount.
                decimal actamt = new decimal(0);
                decimal temppayed = (decimal)_Money;
                actamt = Convert.ToDecimal(Math.Round(temppayed, 2));

                model.BusinessSource = 1;
                model.HotelCode = ((THUser)Common.User.GetUser()).HotelCode;
                model.SiteCode = ((THUser)Common.User.GetUser()).HotelCode;
                // Only one of Alipay or WeChat is handled. With neither set, the work ends after
                // building the model, and nothing is sent.
                if (_IsAli == true)
                {
                    model.BusinessType = "YW-DWYSK-AliPay";
                    model.BusinessDetail = "预收款-支付宝";
                    // The scanned code is trimmed, and a null text box becomes an empty string.
                    authcode = (this.AliAuthText ?? string.Empty).Trim();
                    // Becomes true as soon as the service reports SUCCESS. The catch block uses it
                    // to tell a failed collection from a failure after the money was taken.
                    bool collected = false;
                    try
                    {
                        // This reply is judged by the literal "SUCCESS" in Code, not by the prefix
                        // check Save uses.
                        var res = ServiceConnect.HotelConnect.UnitAliF2FCollection(model, authcode, actamt);
                        if (res.Code == "SUCCESS")
                        {
                            collected = true;
                            this.NoticeTxt = Common.Constants.SUCCESS;
                            if (!string.IsNullOrWhiteSpace(_UnitAccount._archives_no))
                            {
                                // Same first-match balance update as Save, by archives number or
                                // else by medi code. It runs only after a successful collection.
                                var unit = ServiceConnect.UserConnect.SearchUProtocolUnit(new TUProtocolUnit() { ArchivesNo = _UnitAccount._archives_no });
                                if (unit != null && unit.Count() > 0)
                                {
                                    var u = unit.First();
                                    u.Balance = _Money + Convert.ToDecimal(u.Balance);
                                    ServiceConnect.UserConnect.UpdateorAddUProtocolUnit(u, null);
                                }
                            }
                            else if (!string.IsNullOrWhiteSpace(_UnitAccount._medi_code))
                            {
                                var umedi = ServiceConnect.UserConnect.SearchUMedi(new TUMedi() { MediCode = _UnitAccount._medi_code });
                                if (umedi != null && umedi.Count() > 0)
                                {
                                    var u = umedi.First();
                                    u.Balance = _Money + Convert.ToDecimal(u.Balance);
                                    ServiceConnect.UserConnect.UpdateorAddUMedi(u, null);
                                }
                            }
                            // Printing and the close message run together on the UI thread. The
                            // dialog closes whether or not auto-print is on.
                            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                //打印
                                if (this.IsAliPrint)
                                {
                                    // TransactionId goes first because PrintBeforeReceivable shows
                                    // the first ID as the transaction number. RelationId follows
                                    // as a second data ID.
                                    var IdList = new List<string>();
                                    IdList.Add(res.TransactionId);
                                    IdList.Add(res.RelationId);

                                    this.PrintBeforeReceivable(IdList, (DateTime)model.Time, "支付宝预收款");
                                }
                                Messenger.Default.Send<string, BeforehandReceivablesWindow>("BeforehandReceivablesClose");
                            }));
                        }
                        else
                        {
                            // A declined or pending collection shows the service message in the
                            // prompt and leaves the dialog open for another scan.
                            this.NoticeTxt = res.Msg;
                            this.out_trade_no = res.OutTradeNo;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed call shows the exception text and keeps the dialog open. Once
                        // the payment was collected, the message is shown and the dialog closes so
                        // the same payment is not taken again.
                        this.NoticeTxt = ex.Message;
                        // Before collection, only the prompt shows the error and the dialog stays
                        // open.
                        if (collected)
                        {
                            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = ex.Message });
                                Messenger.Default.Send<string, BeforehandReceivablesWindow>("BeforehandReceivablesClose");
                            }));
                        }
                        return;
                    }
                }
                else if (_IsWXin == true)
                {
                    // Same flow as Alipay through the WeChat micropay service. BusinessSource and
                    // SiteCode are assigned again with the values already set above.
                    model.BusinessType = "YW-DWYSK-WXinPay";
                    model.BusinessDetail = "预收款-微信";
                    model.BusinessSource = 1;
                    model.SiteCode = ((THUser)Common.User.GetUser()).HotelCode;
                    authcode = (this.WXinAuthText ?? string.Empty).Trim();
                    bool collected = false;
                    try
                    {
                        // The same "SUCCESS" literal check applies. On success the balance update,
                        // print and close steps mirror the Alipay branch.
                        var res = ServiceConnect.HotelConnect.UnitWeChatMicroPayCollection(model, authcode, actamt);
                        if (res.Code == "SUCCESS")
                        {
                            collected = true;
                            this.NoticeTxt = Common.Constants.SUCCESS;
                            if (!string.IsNullOrWhiteSpace(_UnitAccount._archives_no))
                            {
                                var unit = ServiceConnect.UserConnect.SearchUProtocolUnit(new TUProtocolUnit() { ArchivesNo = _UnitAccount._archives_no });
                                if (unit != null && unit.Count() > 0)
                                {
                                    var u = unit.First();
                                    u.Balance = _Money + Convert.ToDecimal(u.Balance);
                                    ServiceConnect.UserConnect.UpdateorAddUProtocolUnit(u, null);
                                }
                            }
                            else if (!string.IsNullOrWhiteSpace(_UnitAccount._medi_code))
                            {
                                var umedi = ServiceConnect.UserConnect.SearchUMedi(new TUMedi() { MediCode = _UnitAccount._medi_code });
                                if (umedi != null && umedi.Count() > 0)
                                {
                                    var u = umedi.First();
                                    u.Balance = _Money + Convert.ToDecimal(u.Balance);
                                    ServiceConnect.UserConnect.UpdateorAddUMedi(u, null);
                                }
                            }
                            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                //打印
                                if (this.IsWXinPrint)
                                {
                                    var IdList = new List<string>();
                                    IdList.Add(res.TransactionId);
                                    IdList.Add(res.RelationId);

                                    this.PrintBeforeReceivable(IdList, (DateTime)model.Time, "微信预收款");
                                }
                                Messenger.Default.Send<string, BeforehandReceivablesWindow>("BeforehandReceivablesClose");
                            }));
                        }
                        else
                        {
                            // On a code other than SUCCESS, the message and OutTradeNo are kept
                            // and the dialog stays open.
                            this.NoticeTxt = res.Msg;
                            this.out_trade_no = res.OutTradeNo;
                        }
                    }
                    catch (Exception ex)
                    {
                        this.NoticeTxt = ex.Message;
                        // Once the payment was collected, the message is shown and the dialog
                        // closes so the same payment is not taken again.
                        if (collected)
                        {
                            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = ex.Message });
                                Messenger.Default.Send<string, BeforehandReceivablesWindow>("BeforehandReceivablesClose");
                            }));
                        }
                        // Returning here ends the work normally, so e.Error stays null and the
                        // completed handler throws nothing for this case.
                        return;
                    }
                }

            }
            catch (Exception)
            {
                // The bare throw keeps the original stack trace. The exception then reaches
                // e.Error in OnBackgroundWorkerRunWorkerCompleted.
                throw;
            }
        }
    }
}
