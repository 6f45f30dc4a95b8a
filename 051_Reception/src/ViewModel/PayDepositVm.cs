/*
 * Collects a deposit for a room or group order in one of two ways: a counter payment (cash, bank
 * card, member-card guarantee or pre-authorization) recorded by OkClick, or a scanned wallet code
 * charged on a background worker started by AliOrWxinButton_Click. The constructor picks the
 * starting payment mode from the third-party member setting and the order's member account, and
 * reads the P-SK constant for slip printing. The six mode flags exclude one another, and each
 * switch also changes which of the confirm panel and the scan tool is shown. A saved counter
 * payment prints a deposit slip through PrintDeposit. A wallet payment prints one only when its
 * print flag is on, then sends the close message to PayDepositWindow. GetVipData loads the
 * member's card number, balance and the HYDB/HYK totals that ModifyMemberAccountInfo uses for its
 * freeze arithmetic.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using MELREVIO.Shared.Utils;
using Model.HotelModels;
using Model.UserModels;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Client.Services;
using PrintDocument;
using PrintDocument.DocumentRenderer;
using GalaSoft.MvvmLight.Messaging;
using System.Windows;
using Reception.AccountsProcessView;
using Common;
using ShowMessage = Common.Event.CustomShowMessage;

namespace Reception.ViewModel
{
    /// <summary>
    /// View model behind the deposit window. An instance works on one AccountsOrder and the
    /// accounts list passed to the constructor. Every account row it builds or searches takes its
    /// number from OrderNo, falling back to RelaCode when OrderNo is null.
    /// </summary>
    public class PayDepositVm : BaseViewModel
    {
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(PayDepositVm));
        /// <summary>
        /// Sum of this member's YW-JS-YJ-HYDB account amounts on the current order or group.
        /// GetVipData resets and refills it, and ModifyMemberAccountInfo reads it.
        /// </summary>
        private Decimal? memberHydb = 0;
        /// <summary>
        /// Sum of this member's YW-JS-SK-HYK account amounts, filled alongside memberHydb by
        /// GetVipData.
        /// </summary>
        private Decimal? memberHyk = 0;
        public long? id;
        /// <summary>
        /// Set only when a wallet request answers with a non-success code; a successful request
        /// leaves the earlier value in place.
        /// </summary>
        public string out_trade_no;
        /// <summary>
        /// Name written on every account row built here: the group name when the order has no room
        /// number, otherwise the guest's name.
        /// </summary>
        private string AccName = string.Empty;
        /// <summary>
        /// Takes the order being paid for and the list that quick-consumption rows go into; prolong
        /// equal to 1 marks an extended-stay deposit. Any exception while reading hotel settings or
        /// constants is logged and shown, leaving the remaining setup steps undone.
        /// </summary>
        public PayDepositVm(AccountsOrder accountsorder, System.Collections.ObjectModel.ObservableCollection<Accounts> accountslist, int prolong = 0)
        {
            try
            {
                // These hotel switches decide whether choosing the Ali or WeChat mode selects the
                // pre-authorization variant (IsAuthC, IsWxAuth) or the direct-charge one (IsAliC,
                // IsWxC).
                HasAuthC = Common.User.GetHotel().IsAuthOpen;
                HasWxAuth = Common.User.GetHotel().IsWxAuthOpen;
                this.AccountsOrders = accountsorder;
                this.AddAccountsList = accountslist;
                if (string.IsNullOrEmpty(AccountsOrders.RoomNo))
                {
                    AccName = accountsorder.GroupName;
                }
                else
                {
                    AccName = accountsorder.Name;
                }
                // Later steps call PayDeposit.Value and cast it to decimal, so a null deposit is
                // replaced with 0 here.
                if (!this.AccountsOrders.PayDeposit.HasValue)
                {
                    this.AccountsOrders.PayDeposit = 0;
                }
                // The memo starts empty each time; OkClick copies it into the saved row's Remark
                // and the quick-consumption row.
                this.AccountsOrders.Depositmemo = "";
                // When SetThirdMember returns false, the member account decides the starting mode:
                // an account number selects member-card guarantee and loads its balances, and a
                // blank one selects cash.
                if (!Common.Control.ThirdMember.SetThirdMember())
                {
                    if (!string.IsNullOrWhiteSpace(this.AccountsOrders.MemberAccNo))
                    {
                        this.IsMcard = true;
                        GetVipData();
                    }
                    else
                    {
                        this.IsCash = true;
                    }
                }
             
                // When SetThirdMember returns true, the element bound to IsVisibility is collapsed
                // and cash is forced.
                if (Common.Control.ThirdMember.SetThirdMember())
                {
                    IsVisibility = "Collapsed";
                    this.IsCash = true;
                }
                // Writes the backing field directly, so no change notification is raised for
                // IsProyj during construction.
                if (prolong == 1)
                {
                    _isProyj = true;
                }
                // Only a FirstValue of "1" turns on wallet slip printing; any other value turns it
                // off, and a missing "P-SK" row leaves it on.
                var temp = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Code = "P-SK" }).FirstOrDefault() as THSysConstant;
                if (temp != null)
                {
                    if (temp.FirstValue == "1")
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
            catch (Exception er)
            {
                log.Error(er.Message, er);
                ShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = er.Message });
            }
        }
        /// <summary>
        /// Copies the selected customer's code into MemberAccNo. The handler is attached before the
        /// assignment so that the assignment itself raises the MemberAccNo change and reloads the
        /// member's data through GetVipData.
        /// </summary>
        public void ChangedCust()
        {
            this.AccountsOrders.PropertyChanged += AccountsOrders_PropertyChanged;
            this.AccountsOrders.MemberAccNo = this.SelectCustomer.CustomerCode;
        }
        /// <summary>
        /// Reacts only to MemberAccNo changes that leave a non-blank account number. Clearing the
        /// number keeps the member data that was loaded before.
        /// </summary>
        void AccountsOrders_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "MemberAccNo")
            {
                if (!string.IsNullOrWhiteSpace(this.AccountsOrders.MemberAccNo))
                {
                    GetVipData();
                }
            }
        }
        /// <summary>
        /// Loads the member for MemberAccNo, copies the first match's CardNo and ConsumeMoney onto
        /// the order, then recomputes memberHydb and memberHyk from this order's account rows.
        /// Errors are logged and shown, not thrown. A failure after the reset leaves the totals at
        /// 0 or only partly summed.
        /// </summary>
        private void GetVipData()
        {
            try
            {
                var items = new TUMember { AccNo = AccountsOrders.MemberAccNo };
                MemberClientList = ServiceConnect.UserConnect.QueryUMember(items);
                // When no member matches, CardNo and ConsumeMoney keep whatever values they had
                // before.
                if (MemberClientList != null && MemberClientList.Count > 0)
                {
                    this.AccountsOrders.CardNo = MemberClientList[0].CardNo;
                    this.AccountsOrders.ConsumeMoney = MemberClientList[0].ConsumeMoney;
                }
                //获取当前会员的余额
                memberHydb = 0;
                // Both totals are zeroed on every call so that repeated lookups do not add onto
                // earlier sums.
                memberHyk = 0;
                var accountList = new List<THAccounts>();
                // A GroupMark of "1" selects rows by the group's RelaCode; any other value selects
                // them by the order number. Both queries also filter on the hotel and the member
                // account.
                if (AccountsOrders.GroupMark == "1")
                {
                    accountList.Clear();
                    accountList = ServiceConnect.HotelConnect.SearchHAccounts(new THAccounts { HotelCode = Common.User.GetHotel().HotelCode, RelaCode = AccountsOrders.RelaCode, CustomAccNo = AccountsOrders.MemberAccNo }).ToList();
                }
                else
                {
                    accountList.Clear();
                    accountList = ServiceConnect.HotelConnect.SearchHAccounts(new THAccounts { HotelCode = Common.User.GetHotel().HotelCode, No = AccountsOrders.OrderNo, CustomAccNo = AccountsOrders.MemberAccNo }).ToList();
                }
                if (accountList.Count > 0)
                {
                    // Example: rows of 300 and 200 with YW-JS-YJ-HYDB and one row of 100 with
                    // YW-JS-SK-HYK give memberHydb 500 and memberHyk 100. Rows of any other
                    // business type are ignored.
                    accountList.ForEach(a =>
                    {
                        if (a.BusinessType == "YW-JS-YJ-HYDB")
                        {
                            this.memberHydb += a.Money;
                        }
                        if (a.BusinessType == "YW-JS-SK-HYK")
                        {
                            this.memberHyk += a.Money;
                        }

                    });

                }
            }
            catch (Exception er)
            {
                log.Error(er.Message, er);
                ShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = er.Message });
            }
        }
        /// <summary>
        /// Runs the wallet payment on a BackgroundWorker so the service calls do not block the UI
        /// thread. Results reach the user through NoticeTxt, dispatcher-invoked messages and the
        /// close message.
        /// </summary>
        public void AliOrWxinButton_Click()
        {
            var bw = new System.ComponentModel.BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(OnBackgroundWorkerDoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnBackgroundWorkerRunWorkerCompleted);
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Detaches both handlers from the finished worker and rethrows any exception that escaped
        /// DoWork. When the worker was started from the WPF UI thread, BackgroundWorker raises this
        /// event on that thread through its captured synchronization context.
        /// </summary>
        private void OnBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ((System.ComponentModel.BackgroundWorker)sender).DoWork -= new DoWorkEventHandler(OnBackgroundWorkerDoWork);
            ((System.ComponentModel.BackgroundWorker)sender).RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnBackgroundWorkerRunWorkerCompleted);
            if (e.Error != null)
                throw e.Error;
        }



        /// <summary>
        /// Builds one deposit account row and sends it through a single wallet path, chosen in the
        /// order IsWxC, IsWxAuth, IsAliC, IsAuthC; if none is set, nothing is sent. Each path
        /// catches its own exception, shows it and returns early. Otherwise the method ends by
        /// setting IsVerifyPassword to true, whether the answer was a success or not.
        /// </summary>
        private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                AliWeChatQueryModel res = new AliWeChatQueryModel();
                // The current shift number is stamped on the row as ClassNo.
                var shiftno = ServiceConnect.HotelConnect.SearchHShiftNo();
                decimal? total_fee = 0;
                // PayDeposit.Value throws when PayDeposit is null; the constructor replaces a null
                // with 0. Math.Round on a decimal rounds half to even, so 100.125 becomes 100.12
                // and 100.135 becomes 100.14.
                total_fee = Math.Round(AccountsOrders.PayDeposit.Value, 2);
                var accounst = new THAccounts
                {
                    No = AccountsOrders.OrderNo ?? AccountsOrders.RelaCode,
                    Name = AccName,
                    Money = AccountsOrders.PayDeposit ?? 0,
                    RoomNo = AccountsOrders.RoomNo,
                    ClassNo = shiftno,
                    RoomCode = AccountsOrders.RoomCode,
                    CustomAccNo = AccountsOrders.MemberAccNo,
                    Creater = Common.User.GetUser().UserId,
                    ArchivesNo = AccountsOrders.ArchivesNo,
                    Num = 1,
                    HotelCode = AccountsOrders.Hotelcode,
                    SiteCode = AccountsOrders.Hotelcode,
                    BusinessSource = 1
                };
                // Direct WeChat charge: sends the row, the member account, the scanned code in
                // WXinAuthText and the rounded amount. A Code of "SUCCESS" counts as paid.
                if (this.IsWxC)
                {
                    accounst.BusinessType = Common.Constants.YYXM_JS_YJ_WXinPay;
                    accounst.BusinessDetail = "微信押金";
                    accounst.PaymentMethod = Common.Constants.ZFFS_WXinPay;
                    accounst.Remark = "微信押金收款";
                    try
                    {
                        res = ServiceConnect.HotelConnect.WeChatMicroPayCollection(accounst, new TUMember { AccNo = this.AccountsOrders.MemberAccNo }, WXinAuthText, total_fee);
                        if (res.Code == "SUCCESS")
                        {
                            NoticeTxt = Common.Constants.SUCCESS;
                            // Dispatcher.Invoke runs the message, the printing and the close
                            // message on the UI thread, and the worker waits for them to finish.
                            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                ShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = NoticeTxt });
                                if (IsWXinPrint)
                                {
                                    // The response's TransactionId is passed on so that the slip
                                    // can show it.
                                    this.PrintDeposit(res.TransactionId);
                                }                             
                                // Sends "AliOrWXinClose" to recipients registered for the
                                // PayDepositWindow token type.
                                Messenger.Default.Send<string, PayDepositWindow>("AliOrWXinClose");
                            }));
                        }
                        else
                        {
                            // A non-success answer leaves the window open, shows the service's
                            // message in NoticeTxt and keeps the OutTradeNo in out_trade_no.
                            this.NoticeTxt = res.Msg;
                            this.out_trade_no = res.OutTradeNo;
                        }

                    }
                    catch (Exception ex)
                    {
                        this.NoticeTxt = ex.Message;
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            ShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = ex.Message });
                        }));
                        // Returning here skips the IsVerifyPassword assignment at the end of the
                        // method.
                        return;
                    }
                }
                else if (IsWxAuth)
                {
                    // WeChat pre-authorization: unlike the direct charge, only the row and the
                    // scanned code are sent. The amount travels in the row's Money, which holds
                    // the unrounded PayDeposit.
                    accounst.BusinessType = Common.Constants.YYXM_JS_YJ_WxAuth;
                    accounst.BusinessDetail = "微信预授权押金";
                    accounst.PaymentMethod = Common.Constants.ZFFS_YSQ;
                    accounst.Remark = "微信预授权";
                    try
                    {
                        res = ServiceConnect.HotelConnect.WeChatAuthYJ(accounst, WXinAuthText);
                        if (res.Code == "SUCCESS")
                        {
                            NoticeTxt = Common.Constants.SUCCESS;
                            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                ShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = NoticeTxt });
                                if (IsWXinPrint)
                                {
                                    this.PrintDeposit(res.TransactionId);
                                }
                                Messenger.Default.Send<string, PayDepositWindow>("AliOrWXinClose");
                            }));
                        }
                        else
                        {
                            this.NoticeTxt = res.Msg;
                            this.out_trade_no = res.OutTradeNo;
                        }

                    }
                    catch (Exception ex)
                    {
                        this.NoticeTxt = ex.Message;
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            ShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = ex.Message });
                        }));
                        return;
                    }
                }
                else if (IsAliC)
                {
                    // Direct Ali charge: works like the WeChat charge, with AliAuthText as the
                    // scanned code and IsAliPrint deciding whether to print.
                    accounst.BusinessType = Common.Constants.YYXM_JS_YJ_AliPay;
                    accounst.BusinessDetail = "支付宝押金";
                    accounst.PaymentMethod = Common.Constants.ZFFS_AliPay;
                    accounst.Remark = "支付宝押金收款";
                    try
                    {
                        res = ServiceConnect.HotelConnect.AliF2FCollection(accounst, new TUMember { AccNo = this.AccountsOrders.MemberAccNo }, AliAuthText, total_fee);
                        if (res.Code == "SUCCESS")
                        {
                            NoticeTxt = Common.Constants.SUCCESS;
                            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                ShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = NoticeTxt });
                                if (IsAliPrint)
                                {
                                    this.PrintDeposit(res.TransactionId);
                                }
                                Messenger.Default.Send<string, PayDepositWindow>("AliOrWXinClose");
                            }));
                        }
                        else
                        {
                            this.NoticeTxt = res.Msg;
                            this.out_trade_no = res.OutTradeNo;
                        }
                    }
                    catch (Exception ex)
                    {
                        this.NoticeTxt = ex.Message;
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            ShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = ex.Message });
                        }));
                        return;
                    }
                }
                else if (IsAuthC)
                {
                    // Ali pre-authorization freeze. It replaces HotelCode with the signed-in
                    // user's hotel and trims surrounding spaces from the scanned code. It treats a
                    // Code of "10000", not "SUCCESS", as success.
                    accounst.BusinessType = Common.Constants.YYXM_JS_YJ_AliYSQ;
                    accounst.BusinessDetail = "支付宝预授权";
                    accounst.PaymentMethod = Common.Constants.Paymethod5;
                    accounst.Remark = "支付宝预授权押金";
                    accounst.HotelCode = Common.User.GetUser().HotelCode;
                    try
                    {
                        res = ServiceConnect.HotelConnect.AliAuthFreeze(accounst, AliAuthText.Trim());
                        if (res.Code == "10000")
                        {
                            NoticeTxt = Common.Constants.SUCCESS;
                            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                ShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = NoticeTxt });
                                if (IsAliPrint)
                                {
                                    this.PrintDeposit(res.TransactionId);
                                }
                                Messenger.Default.Send<string, PayDepositWindow>("AliOrWXinClose");
                            }));
                        }
                        else
                        {
                            this.NoticeTxt = res.Msg;
                            this.out_trade_no = res.OutTradeNo;
                        }
                    }
                    catch (Exception ex)
                    {
                        this.NoticeTxt = ex.Message;
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            ShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = ex.Message });
                        }));
                        return;
                    }
                }
            }
            catch (Exception)
            {
                // Rethrown unchanged; BackgroundWorker stores it in
                // RunWorkerCompletedEventArgs.Error, and the completed handler throws it again.
                throw;
            }
            // Reached after a success, after a non-success answer, or when no wallet flag was set.
            this.AccountsOrders.IsVerifyPassword = true;
        }

        private string _IsVisibility;
        /// <summary>
        /// String visibility value bound in the view; the constructor sets it to "Collapsed" only
        /// on the third-party member path.
        /// </summary>
        public string IsVisibility
        {
            get
            {
                return _IsVisibility;
            }
            set
            {
                _IsVisibility = value;
                RaisePropertyChanged("IsVisibility");
            }
        }
        private AccountsOrder _accountsOrders;
        /// <summary>
        /// Never returns null: a new AccountsOrder is created on first read if none was assigned.
        /// </summary>
        public AccountsOrder AccountsOrders
        {
            get
            {
                return _accountsOrders ?? (_accountsOrders = new AccountsOrder());
            }
            set
            {
                _accountsOrders = value;
                RaisePropertyChanged("AccountsOrders");

            }
        }
        private ObservableCollection<MemberClient> _memberClientList;
        /// <summary>
        /// A null assignment, such as a query that returns null, is replaced by an empty collection
        /// on the next read.
        /// </summary>
        public ObservableCollection<MemberClient> MemberClientList
        {
            get
            {
                return _memberClientList ?? (_memberClientList = new ObservableCollection<MemberClient>());
            }
            set
            {
                _memberClientList = value;
                RaisePropertyChanged("MemberClientList");
            }
        }
        private CheckInCustomer _selectCustomer;
        /// <summary>
        /// Supplies the customer code that ChangedCust copies into MemberAccNo; it is created
        /// lazily, as AccountsOrders is.
        /// </summary>
        public CheckInCustomer SelectCustomer
        {
            get
            {
                return _selectCustomer ?? (_selectCustomer = new CheckInCustomer());
            }
            set
            {
                _selectCustomer = value;
                RaisePropertyChanged("SelectCustomer");
            }
        }
        private bool _isCash;
        /// <summary>
        /// IsCash, IsBCard, IsMcard, IsPreAuthorization, IsAli and IsWXin exclude one another:
        /// setting any one to true sets the other five to false. Setting a counter mode to false
        /// changes nothing else. Each counter mode shows the confirm panel, hides the scan tool and
        /// sets IsSY to true.
        /// </summary>
        public bool IsCash
        {
            get { return _isCash; }
            set
            {
                _isCash = value;
                RaisePropertyChanged("IsCash");
                // Setting the other flags to false re-enters their setters, which only take their
                // false branch, so the cascade ends after one level.
                if (IsCash)
                {
                    IsBCard = false;
                    IsMcard = false;
                    this.IsPreAuthorization = false;
                    this.IsAli = false;
                    this.IsWXin = false;
                    ConfirmVisibility = System.Windows.Visibility.Visible;
                    ToolVisibility = System.Windows.Visibility.Collapsed;
                    this.IsSY = true;
                }
            }
        }
        private bool _isBCard;
        /// <summary>
        /// Bank-card deposit; OkClick uses the same fixed text for the row's detail and its
        /// business name.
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
                    IsMcard = false;
                    this.IsPreAuthorization = false;
                    this.IsAli = false;
                    this.IsWXin = false;
                    ConfirmVisibility = System.Windows.Visibility.Visible;
                    ToolVisibility = System.Windows.Visibility.Collapsed;
                    this.IsSY = true;
                }
            }
        }
        private bool _isMcard;
        /// <summary>
        /// Member-card guarantee. Selecting it does not load member data; that comes from the
        /// constructor or from ChangedCust.
        /// </summary>
        public bool IsMcard
        {
            get { return _isMcard; }
            set
            {
                _isMcard = value;
                RaisePropertyChanged("IsMcard");
                if (IsMcard)
                {
                    IsCash = false;
                    IsBCard = false;
                    this.IsPreAuthorization = false;
                    this.IsAli = false;
                    this.IsWXin = false;
                    ConfirmVisibility = System.Windows.Visibility.Visible;
                    ToolVisibility = System.Windows.Visibility.Collapsed;
                    this.IsSY = true;
                }
            }
        }
        private bool _isPreAuthorization;
        /// <summary>
        /// Counter pre-authorization; OkClick copies the order's PreAuthorization and Effectivedate
        /// into the saved row.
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
                    this.IsSY = true;
                    IsCash = false;
                    IsBCard = false;
                    IsMcard = false;
                    this.IsAli = false;
                    this.IsWXin = false;
                    ConfirmVisibility = System.Windows.Visibility.Visible;
                    ToolVisibility = System.Windows.Visibility.Collapsed;
                }
            }
        }
        private bool _isAli = false;
        /// <summary>
        /// Wallet scan mode for Ali. It hides the confirm panel, shows the scan tool, resets the
        /// prompt and clears any earlier Ali code. HasAuthC then picks either the pre-authorization
        /// variant IsAuthC, which collapses the tool again, or the direct charge IsAliC. Setting
        /// IsAli to false clears both variants.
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
                    this.IsSY = false;
                    IsCash = false;
                    IsBCard = false;
                    IsMcard = false;
                    this.IsPreAuthorization = false;
                    this.IsWXin = false;
                    ConfirmVisibility = System.Windows.Visibility.Collapsed;
                    ToolVisibility = System.Windows.Visibility.Visible;
                    this.NoticeTxt = "请使用扫描枪扫码用户的条形码/二维码";
                    this.AliAuthText = "";
                    if (!this.HasAuthC)
                    {
                        this.IsAliC = true;
                        this.IsAuthC = false;
                    }
                    else
                    {
                        this.IsAliC = false;
                        this.IsAuthC = true;
                    }
                }
                else
                {
                    IsAliC = false;
                    IsAuthC = false;
                }
            }
        }
        private bool _isSY = true;
        /// <summary>
        /// True in the four counter modes and false in the two wallet scan modes.
        /// </summary>
        public bool IsSY
        {
            get { return _isSY; }
            set
            {
                _isSY = value;
                RaisePropertyChanged("IsSY");
            }
        }
        private bool _hasAuthC = true;
        /// <summary>
        /// Stays true until the constructor copies the hotel's IsAuthOpen into it.
        /// </summary>
        public bool HasAuthC
        {
            get { return _hasAuthC; }
            set
            {
                _hasAuthC = value;
                RaisePropertyChanged("HasAuthC");
            }
        }
        private bool _isProyj;
        /// <summary>
        /// Extended-stay flag. OkClick marks the saved row's AccAttr with it, and PrintDeposit uses
        /// it to choose the slip title.
        /// </summary>
        public bool IsProyj
        {
            get { return _isProyj; }
            set
            {
                _isProyj = value;
                RaisePropertyChanged("IsProyj");
            }
        }
        private bool _isAliPrint;
        /// <summary>
        /// Decides whether a successful Ali payment prints a slip; the constructor sets it from the
        /// P-SK constant.
        /// </summary>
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
        /// <summary>
        /// WeChat counterpart of IsAliPrint, set from the same constant.
        /// </summary>
        public bool IsWXinPrint
        {
            get { return _isWXinPrint; }
            set
            {
                _isWXinPrint = value;
                RaisePropertyChanged("IsWXinPrint");
            }
        }
        private bool _hasWxAuth = true;
        /// <summary>
        /// Stays true until the constructor copies the hotel's IsWxAuthOpen into it.
        /// </summary>
        public bool HasWxAuth
        {
            get { return _hasWxAuth; }
            set
            {
                _hasWxAuth = value;
                RaisePropertyChanged("HasWxAuth");
            }
        }
        private bool _isWXin = false;
        /// <summary>
        /// WeChat counterpart of IsAli, with HasWxAuth choosing IsWxAuth or IsWxC. Unlike IsAli, it
        /// keeps the previous WXinAuthText.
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
                    this.IsSY = false;
                    IsCash = false;
                    IsBCard = false;
                    IsMcard = false;
                    this.IsPreAuthorization = false;
                    this.IsAli = false;
                    ConfirmVisibility = System.Windows.Visibility.Collapsed;
                    ToolVisibility = System.Windows.Visibility.Visible;
                    this.NoticeTxt = "请使用扫描枪扫码用户的条形码/二维码";
                    if (!this.HasWxAuth)
                    {
                        this.IsWxC = true;
                        this.IsWxAuth = false;
                    }
                    else
                    {
                        this.IsWxC = false;
                        this.IsWxAuth = true;
                    }
                }
                else
                {
                    this.IsWxC = false;
                    this.IsWxAuth = false;
                }
            }
        }
        private string _noticeTxt;
        /// <summary>
        /// Prompt or result text shown with the scan tool; the background worker also writes it.
        /// </summary>
        public string NoticeTxt
        {
            get { return _noticeTxt; }
            set
            {
                _noticeTxt = value;
                RaisePropertyChanged("NoticeTxt");
            }
        }
        private bool _isAliC;
        /// <summary>
        /// Direct Ali charge variant; turning it on shows the scan tool.
        /// </summary>
        public bool IsAliC
        {
            get { return _isAliC; }
            set
            {
                _isAliC = value;
                RaisePropertyChanged("IsAliC");
                if (this._isAliC)
                {
                    this.ToolVisibility = System.Windows.Visibility.Visible;
                }
            }
        }

        private bool _isAuthC;
        /// <summary>
        /// Ali pre-authorization variant; turning it on collapses the scan tool that IsAli had just
        /// shown. Turning either variant off leaves ToolVisibility as it was.
        /// </summary>
        public bool IsAuthC
        {
            get { return _isAuthC; }
            set
            {
                _isAuthC = value;
                if (this._isAuthC)
                {
                    this.ToolVisibility = System.Windows.Visibility.Collapsed;
                }
                RaisePropertyChanged("IsAuthC");
            }
        }
        private string _aliAuthText;
        /// <summary>
        /// Code read by the scanner for the Ali paths. The freeze path trims it, and the direct
        /// charge sends it as entered.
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
        private bool _isWxC;
        public bool IsWxC
        {
            get { return _isWxC; }
            set
            {
                _isWxC = value;
                RaisePropertyChanged("IsWxC");
                if (this._isWxC)
                {
                    this.ToolVisibility = System.Windows.Visibility.Visible;
                }
            }
        }
        private bool _isWxAuth;
        public bool IsWxAuth
        {
            get { return _isWxAuth; }
            set
            {
                _isWxAuth = value;
                if (this._isWxAuth)
                {
                    this.ToolVisibility = System.Windows.Visibility.Collapsed;
                }
                RaisePropertyChanged("IsWxAuth");
            }
        }
        private string _wxinAuthText;
        /// <summary>
        /// Scanned code for both WeChat paths, sent without trimming.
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
        /// <summary>
        /// Confirm panel; visible in the counter modes.
        /// </summary>
        public Visibility ConfirmVisibility
        {
            get { return _ConfirmVisibility; }
            set
            {
                _ConfirmVisibility = value;
                RaisePropertyChanged("ConfirmVisibility");
            }
        }

        private Visibility _ToolVisibility;
        /// <summary>
        /// Scan tool; visible in the wallet modes unless a pre-authorization variant has collapsed
        /// it.
        /// </summary>
        public Visibility ToolVisibility
        {
            get { return _ToolVisibility; }
            set
            {
                _ToolVisibility = value;
                RaisePropertyChanged("ToolVisibility");
            }
        }


        private ObservableCollection<Accounts> _addAccounts;
        /// <summary>
        /// Rows shown in the window's account list. OkClick with flag "1" inserts new rows at the
        /// top instead of saving them.
        /// </summary>
        public ObservableCollection<Accounts> AddAccountsList
        {
            get
            {
                if (_addAccounts == null)
                {
                    _addAccounts = new ObservableCollection<Accounts>();
                }
                return _addAccounts;
            }
            set
            {
                _addAccounts = value;
                RaisePropertyChanged("AddAccountsList");
            }
        }
        /// <summary>
        /// 确认业务类型
        /// </summary>
        public bool OkClick(string flag)
        {
            //权限验证
            if (!Common.User.VerifyAuthority(Common.Constants.TSQX0024))
                return false;

            // Records a counter deposit and returns false without any lookup when the TSQX0024
            // authority is missing. With flag "1" it only adds a row to AddAccountsList and
            // updates running totals. Any other flag saves the row through SaveYjAccounts and
            // prints a slip. A null flag throws inside the try, is logged and shown, and returns
            // false.
            var shiftno = ServiceConnect.HotelConnect.SearchHShiftNo();

            // SerialNo is requested from the YJ sequence on every call, whether or not the row is
            // later saved.
            var institution = new THAccounts
            {
                No = AccountsOrders.OrderNo ?? AccountsOrders.RelaCode,
                Name = AccName,
                RoomNo = AccountsOrders.RoomNo,
                Money = AccountsOrders.PayDeposit ?? 0,
                VoucherNo = AccountsOrders.ManualBillno,
                ClassNo = shiftno,
                ArchivesNo = AccountsOrders.ArchivesNo,
                Creater = Common.User.GetUser().UserId,
                Remark = AccountsOrders.Depositmemo,
                RoomCode = AccountsOrders.RoomCode,
                SerialNo = ServiceConnect.WareHouseConnect.GetSerialNo(Common.Constants.YJ),
                Num = 1,
                HotelCode = AccountsOrders.Hotelcode
            };
            // Extended-stay deposits are marked through AccAttr on the saved row.
            if (IsProyj)
            {
                institution.AccAttr = "6";
            }

            string payName = "";
            var get_yw = "";
            // The first true flag among IsCash, IsBCard, IsMcard and IsPreAuthorization fills in
            // the business type, detail and payment method. When none is set, as in a wallet mode,
            // those fields stay unset and payName stays empty.
            if (IsCash)
            {
                var payType = "现金押金";
                institution.BusinessType = Common.Constants.YYXM_JS_YJ_XJ;
                institution.BusinessDetail = payType;
                institution.PaymentMethod = Common.Constants.ZFFS_XJ;
                // The business name comes from the settlement entry whose Code equals the cash
                // business type. If no entry matches, FirstOrDefault returns null and reading Name
                // throws, outside the try, to the caller.
                get_yw = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement { Code = institution.BusinessType }).FirstOrDefault().Name;
                payName = Common.Constants.ZFFS_XJ_Name;
            }
            else if (IsBCard)
            {
                var payType = "银行卡押金";
                institution.BusinessType = Common.Constants.YYXM_JS_YJ_YHK;
                institution.BusinessDetail = payType;
                institution.PaymentMethod = Common.Constants.ZFFS_YHK;
                get_yw = payType;
                payName = Common.Constants.ZFFS_YHK_Name;

            }
            else if (IsMcard)
            {
                // The detail is the card number followed by a fixed suffix; card 8801 gives
                // "8801会员担保".
                var payType = this.AccountsOrders.CardNo + "会员担保";
                institution.BusinessType = Common.Constants.YYXM_JS_YJ_HYDB;
                institution.BusinessDetail = payType;
                institution.PaymentMethod = Common.Constants.ZFFS_HYK;
                institution.CustomAccNo = AccountsOrders.MemberAccNo;
                get_yw = payType;
                payName = Common.Constants.ZFFS_HYK_Name;

                // Re-reads the member so the balance check uses current data, not the values
                // GetVipData loaded earlier.
                var items = new TUMember { AccNo = AccountsOrders.MemberAccNo };
                MemberClientList = ServiceConnect.UserConnect.QueryUMember(items);
                if (MemberClientList != null && MemberClientList.Count > 0)
                {
                    // Rejects a deposit above the member's ConsumeMoney: with 500 available and
                    // 800 requested, it shows ERROR7 and returns false. If either value is null,
                    // the comparison is false and the deposit passes this check.
                    if (MemberClientList[0].ConsumeMoney < this.AccountsOrders.PayDeposit)
                    {
                        ShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Common.Constants.ERROR7 });
                        return false;
                    }
                    try
                    {
                        // Shown modally. Its outcome is read from AccountsOrders.IsVerifyPassword
                        // afterwards, and a false value cancels the deposit.
                        new VerifyPasswordWindow(this.AccountsOrders).ShowDialog();
                        if (!this.AccountsOrders.IsVerifyPassword)
                        {
                            return false;
                        }
                    }
                    catch (Exception er)
                    {
                        // After a failure opening the dialog is logged and shown, execution
                        // continues to the save below.
                        log.Error(er.Message, er);
                        ShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = er.Message });
                    }
                }
                else
                {
                    ShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "此会员不存在！" });
                    return false;
                }
            }
            else if (IsPreAuthorization)
            {
                var payType = "预授权";
                institution.BusinessType = Common.Constants.YYXM_JS_YJ_YSQ;
                institution.BusinessDetail = payType;
                institution.PaymentMethod = Common.Constants.ZFFS_YSQ;
                institution.PreAuthorization = this.AccountsOrders.PreAuthorization;
                institution.ValuedDate = this.AccountsOrders.Effectivedate;
                get_yw = payType;
                payName = Common.Constants.ZFFS_YSQ_Name;
            }


            string responseString = null;
            try
            {
                //快捷消费
                if (flag.Equals("1"))
                {
                    // Quick consumption: cash and bank-card deposits also raise the running Zsk
                    // and recompute Ye. Member and pre-authorization rows are listed without
                    // changing the totals.
                    if (IsCash || IsBCard)
                    {
                        // Null totals count as 0 before the sums.
                        if (!this.AccountsOrders.Zsk.HasValue)
                        {
                            this.AccountsOrders.Zsk = 0;
                        }
                        if (!this.AccountsOrders.Zxf.HasValue)
                        {
                            this.AccountsOrders.Zxf = 0;
                        }
                        this.AccountsOrders.Zsk = this.AccountsOrders.Zsk + this.AccountsOrders.PayDeposit;
                        // Example: Zsk 1000 plus a 500 deposit gives 1500; with Zxf 300 and
                        // Totalys 200, Ye becomes 1500 - 300 - 200 = 1000.00.
                        this.AccountsOrders.Ye = Math.Round(((decimal)this.AccountsOrders.Zsk - (decimal)this.AccountsOrders.Zxf - (this.AccountsOrders.Totalys ?? 0)), 2);
                    }
                    // The row is inserted at index 0 so that it appears first. It gets its own
                    // serial number from a second YJ request and copies the type, detail and
                    // method chosen above.
                    this.AddAccountsList.Insert(0, new Accounts
                    {
                        No = AccountsOrders.OrderNo ?? AccountsOrders.RelaCode,
                        Name = AccName,
                        RoomNo = AccountsOrders.RoomNo,
                        Money = AccountsOrders.PayDeposit,
                        VoucherNo = AccountsOrders.ManualBillno,
                        ClassNo = shiftno,
                        ArchivesNo = AccountsOrders.ArchivesNo,
                        Creater = Common.User.GetUser().UserId,
                        Remark = AccountsOrders.Depositmemo,
                        BusinessType = institution.BusinessType,
                        BusinessDetail = institution.BusinessDetail,
                        SerialNo = ServiceConnect.WareHouseConnect.GetSerialNo(Common.Constants.YJ),
                        BusinessName = get_yw,
                        RoomCode = AccountsOrders.RoomCode,
                        PaymentMethod = institution.PaymentMethod,
                        PayName = payName,
                        Num = 1,
                        HotelCode = AccountsOrders.Hotelcode,
                    });
                    // Returns before saving, printing or setting IsVerifyPassword.
                    return true;
                }

                // Any answer other than the SUCCESS constant is reported as a failed save, and
                // nothing is printed.
                responseString = ServiceConnect.HotelConnect.SaveYjAccounts(institution);
                if (!responseString.Equals(Common.Constants.SUCCESS))
                {
                    ShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "保存失败" });
                    return false;
                }
                var responseModel = new TUMember();
                if (!string.IsNullOrWhiteSpace(this.AccountsOrders.MemberAccNo))
                {
                    var temp = ServiceConnect.UserConnect.SearchUMember(new TUMember { AccNo = this.AccountsOrders.MemberAccNo });
                    if (temp.Count > 0)
                        responseModel = temp.First();
                }

                //打印
                PrintDeposit(null);

                // Shown only when printing returned without throwing; a print exception goes to
                // the catch below instead.
                ShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "保存成功" });
            }
            catch (Exception er)
            {
                log.Error(er.Message, er);
                ShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = er.Message });
                // Only a failure before the save answered is a failed deposit; a print failure
                // after a successful save still counts as saved.
                if (responseString == null)
                    return false;
            }
            // Reached only after a successful save, which returns true.
            this.AccountsOrders.IsVerifyPassword = true;
            return true;
        }
        /// <summary>
        /// 打印交割单
        /// </summary>
        public void Print(String payno)
        {
            // Prints only for Ali with IsAliPrint, for WeChat with IsWXinPrint, or for the Ali
            // pre-authorization variant regardless of its print flag. In every case it then marks
            // the password as verified and sends the close message.
            if ((this.IsAli && this.IsAliPrint) || (this.IsWXin && this.IsWXinPrint) || this.IsAuthC)
            {
                PrintDeposit(payno);
            }
            this.AccountsOrders.IsVerifyPassword = true;
            Messenger.Default.Send<string, PayDepositWindow>("AliOrWXinClose");

        }
        /// <summary>
        /// 打印交割单
        /// </summary>
        private void PrintDeposit(String id)
        {
            // Requires a PRINTKNOW constant row; without one, FirstOrDefault returns null and
            // reading FirstValue throws. The value is split at every carriage return and line
            // feed, and empty pieces are dropped.
            var lsstr = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Common.Constants.PRINTKNOW }).FirstOrDefault().FirstValue.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).ToList();
            var depositPrintModel = new MELREVIO.Server.NewModel.Hotel.PrintModel.DepositPrintModelS();
            // Uses the first account row stored under the order number, or RelaCode, in the user's
            // hotel; First throws when there is no such row.
            var accountsorder = ServiceConnect.HotelConnect.SearchHAccounts(new THAccounts { No = AccountsOrders.OrderNo ?? AccountsOrders.RelaCode, HotelCode = Common.User.GetUser().HotelCode }).First();
            // The service builds the print data from that row's Id; the false argument is passed
            // as given.
            depositPrintModel = ServiceConnect.HotelConnect.GetDepositPrintDataSource(accountsorder.Id.ToString(), Common.User.GetUser().HotelCode, false);
            // Wallet modes mark the slip as printable and show the transaction id, which is null
            // when the call comes from OkClick.
            if (IsWXin || IsAli)
            {
                depositPrintModel.CanPrint = 1;
                depositPrintModel.TransactionId = id;
                depositPrintModel.TransactionVisibility = Visibility.Visible;
            }
            else
            {
                depositPrintModel.TransactionVisibility = Visibility.Collapsed;
            }
            // When the service returns an empty Deposit, nothing is printed. Otherwise the amount
            // is followed by the text MoneyToString.GetCnString returns for it.
            if (!string.IsNullOrEmpty(depositPrintModel.Deposit))
            {
                depositPrintModel.Deposit = depositPrintModel.Deposit + MoneyToString.GetCnString(depositPrintModel.Deposit);
                depositPrintModel.IsPintDescribe = "押金单";
                // The slip title follows IsProyj: the extended-stay title when it is set, the
                // plain deposit title otherwise.
                if (IsProyj)
                {
                    depositPrintModel.InvoiceName = "续住押金单";
                }
                else
                {
                    depositPrintModel.InvoiceName = "押金单";
                }
                // DataID holds just the printed order's number.
                depositPrintModel.DataID = new List<string> { depositPrintModel.OrderNo };
                CommonPrintNew.Print(depositPrintModel, new DepositRenderer());
            }
        }
        /// <summary>
        /// 修改会员赊销余额
        /// </summary>
        private void ModifyMemberAccountInfo()
        {
            // Adjusts the member's FreezeMoney and ConsumeMoney for this deposit, using memberHydb
            // and memberHyk from the last GetVipData call. Any exception is rethrown unchanged to
            // the caller.
            try
            {
                if (!string.IsNullOrWhiteSpace(this.AccountsOrders.MemberAccNo))
                {
                    var list = ServiceConnect.UserConnect.SearchUMember(new TUMember { AccNo = AccountsOrders.MemberAccNo });

                    if (list.Count > 0)
                    {
                        #region 担保金额+本次输入的押金金额
                        // cd is the guarantee total minus the HYK total, and a negative cd reduces
                        // the part of this deposit that is counted. If either total is null, cd is
                        // null, the comparison is false and the full deposit counts.
                        var cd = this.memberHydb - this.memberHyk;
                        decimal feezsk = 0;
                        if (cd < 0)
                        {
                            // Example: memberHydb 200 and memberHyk 500 give cd -300; a 1000
                            // deposit then gives feezsk 700.
                            feezsk = (decimal)this.AccountsOrders.PayDeposit + (decimal)cd;
                        }
                        else
                        {
                            feezsk = (decimal)this.AccountsOrders.PayDeposit;
                        }
                        #endregion

                        if (feezsk > 0)
                        {
                            #region 会员冻结金额-担保结算金额+本次输入的押金金额
                            // Continuing the example with FreezeMoney 2000: 2000 - 1000 + 700 =
                            // 1700. When cd is not negative, feezsk equals the deposit, so
                            // FreezeMoney stays unchanged. A null FreezeMoney makes the whole
                            // expression null, and the ?? turns it into 0.
                            decimal freezeMoney = Math.Round((list[0].FreezeMoney - this.AccountsOrders.PayDeposit + feezsk) ?? 0, 2);
                            #endregion

                            #region 会员累计消费额=会员余额-会员冻结金额
                            // Continuing with TotalMoney 5000 and TotalConsume 1000: 5000 - 1000 -
                            // 1700 = 2300.00. Null totals count as 0.
                            decimal consumeMoney = Math.Round(((list[0].TotalMoney ?? 0) - (list[0].TotalConsume ?? 0) - freezeMoney), 2);
                            #endregion

                            // The update model carries only Id, FreezeMoney and ConsumeMoney.
                            ServiceConnect.UserConnect.UpdateUMember(new TUMember { Id = list[0].Id, FreezeMoney = freezeMoney, ConsumeMoney = consumeMoney });
                        }
                        else
                        {
                            #region 会员冻结金额-担保结算金额+本次输入的押金金额
                            // Reached when feezsk is 0 or less, and then the whole deposit is
                            // subtracted. Example: cd -1200 with a 1000 deposit gives feezsk -200,
                            // so FreezeMoney 2000 becomes 1000.
                            decimal freezeMoney = Math.Round((list[0].FreezeMoney - this.AccountsOrders.PayDeposit) ?? 0, 2);
                            #endregion

                            #region 会员累计消费额=会员余额-会员冻结金额
                            decimal consumeMoney = Math.Round(((list[0].TotalMoney ?? 0) - (list[0].TotalConsume ?? 0) - freezeMoney), 2);
                            #endregion

                            ServiceConnect.UserConnect.UpdateUMember(new TUMember { Id = list[0].Id, FreezeMoney = freezeMoney, ConsumeMoney = consumeMoney });
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
