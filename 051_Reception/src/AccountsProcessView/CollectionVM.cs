// 补写：首次提交缺少收款 ViewModel CollectionVM，按调用方（CollectionWindow、AliPayWindow、WXinWindow、OtherWindow，
// 及 InvoicingVM 的 typeof）写出；照本模块同类的 PayDepositVm（押金）、RefundManageVm（退款）、RefundVM 的写法。
// 无从得知的：flag/printstate 的取值含义按 RefundManageVm 与 RefundVM 推定（"1"/"2" 只加入待保存账单列表，
// "#" 直接收款并回报账务是否已平，其他直接收款；printstate "1" 按订单号、"3" 按单位/中介帐套打印收款单）；
// 支付宝/微信成功后的 id 取服务返回的 RelationId；现金、银行卡、会员卡收款不打印收款单（只见钱包收款打收款单）。
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Common;
using Common.Event;
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Shared.Utils;
using Model.HotelModels;
using Model.UserModels;
using PrintDocument;
using PrintDocument.DocumentRenderer;
using Reception.AccountsProcessView;

namespace Reception.ViewModel
{
    /// <summary>
    /// 收款ViewModel（现金、银行卡、会员卡、支付宝、微信）
    /// </summary>
    public class CollectionVM : BaseViewModel
    {
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(CollectionVM));
        /// <summary>
        /// 支付宝/微信收款结果（成功为 Constants.SUCCESS）
        /// </summary>
        public string resu;
        /// <summary>
        /// 支付宝/微信收款生成的账务Id
        /// </summary>
        public long? id;
        /// <summary>
        /// 支付宝/微信收款未成功时的商户订单号，交给自助收款工具
        /// </summary>
        public string out_trade_no;
        /// <summary>
        /// Caller's mode, turned into an empty string when null. "1" and "2" only queue the entry
        /// in AddAccountsList. Any other value posts it at once. On success, "#" also reports
        /// whether the account balances.
        /// </summary>
        private string _flag;
        /// <summary>
        /// Chooses how PrintCollection finds the receipt data. "1" looks it up by order number. "3"
        /// looks it up by customer account, with a template picked from DayNight. Any other value
        /// looks it up by RelaCode with print type 2.
        /// </summary>
        private string _printstate;
        /// <summary>
        /// Name written on every queued or posted entry. It is set once in the constructor and is
        /// never re-read from the order.
        /// </summary>
        private string AccName = string.Empty;

        #region 属性
        private AccountsOrder _accountsOrders;
        /// <summary>
        /// 账单信息
        /// </summary>
        public AccountsOrder AccountsOrders
        {
            // Never returns null: a null backing field is replaced by a new empty order on first
            // read, so bindings can read it before a value is assigned.
            get { return _accountsOrders ?? (_accountsOrders = new AccountsOrder()); }
            set { _accountsOrders = value; RaisePropertyChanged("AccountsOrders"); }
        }

        private THAccounts _addHAccounts;
        /// <summary>
        /// 本次收款
        /// </summary>
        public THAccounts AddHAccounts
        {
            get { return _addHAccounts ?? (_addHAccounts = new THAccounts()); }
            set { _addHAccounts = value; RaisePropertyChanged("AddHAccounts"); }
        }

        private ObservableCollection<Accounts> _addAccountsList;
        /// <summary>
        /// 待保存账单列表
        /// </summary>
        public ObservableCollection<Accounts> AddAccountsList
        {
            // When the caller passes a list, this holds that same instance. Entries that
            // SaveHandle inserts in queue mode therefore show up in the caller's list.
            get { return _addAccountsList ?? (_addAccountsList = new ObservableCollection<Accounts>()); }
            set { _addAccountsList = value; RaisePropertyChanged("AddAccountsList"); }
        }

        private ObservableCollection<MemberClient> _memberClientList;
        /// <summary>
        /// Result of the latest member lookup by MemberAccNo. GetVipData and the member branch of
        /// SaveHandle read only its first element.
        /// </summary>
        public ObservableCollection<MemberClient> MemberClientList
        {
            get { return _memberClientList ?? (_memberClientList = new ObservableCollection<MemberClient>()); }
            set { _memberClientList = value; RaisePropertyChanged("MemberClientList"); }
        }

        private CheckInCustomer _selectCustomer;
        /// <summary>
        /// 选中的会员
        /// </summary>
        public CheckInCustomer SelectCustomer
        {
            // ChangedCust reads CustomerCode from here. The lazy default means an unset selection
            // gives an empty code rather than a null reference.
            get { return _selectCustomer ?? (_selectCustomer = new CheckInCustomer()); }
            set { _selectCustomer = value; RaisePropertyChanged("SelectCustomer"); }
        }

        /// <summary>
        /// The five method flags are independent booleans. The constructor sets only IsCash, and
        /// nothing in this class clears the others. SaveHandle and AddToOrder each act on the first
        /// true flag in their own order of checks.
        /// </summary>
        private bool _isCash;
        /// <summary>
        /// 现金
        /// </summary>
        public bool IsCash
        {
            get { return _isCash; }
            set { _isCash = value; RaisePropertyChanged("IsCash"); }
        }

        private bool _isBank;
        /// <summary>
        /// 银行卡
        /// </summary>
        public bool IsBank
        {
            get { return _isBank; }
            set { _isBank = value; RaisePropertyChanged("IsBank"); }
        }

        private bool _isMember;
        /// <summary>
        /// 会员卡
        /// </summary>
        public bool IsMember
        {
            get { return _isMember; }
            set { _isMember = value; RaisePropertyChanged("IsMember"); }
        }

        private bool _isAli;
        /// <summary>
        /// 支付宝
        /// </summary>
        public bool IsAli
        {
            get { return _isAli; }
            set { _isAli = value; RaisePropertyChanged("IsAli"); }
        }

        private bool _isWXin;
        /// <summary>
        /// 微信
        /// </summary>
        public bool IsWXin
        {
            get { return _isWXin; }
            set { _isWXin = value; RaisePropertyChanged("IsWXin"); }
        }

        /// <summary>
        /// Read on the worker thread, trimmed, with null sent as an empty string.
        /// </summary>
        private string _aliAuthText;
        /// <summary>
        /// 支付宝授权码
        /// </summary>
        public string AliAuthText
        {
            get { return _aliAuthText; }
            set { _aliAuthText = value; RaisePropertyChanged("AliAuthText"); }
        }

        private string _wxinAuthText;
        /// <summary>
        /// 微信授权码
        /// </summary>
        public string WXinAuthText
        {
            get { return _wxinAuthText; }
            set { _wxinAuthText = value; RaisePropertyChanged("WXinAuthText"); }
        }

        private bool _isAliPrint;
        /// <summary>
        /// Whether a successful Alipay collection prints a receipt. The constructor sets it from
        /// the P-SK constant.
        /// </summary>
        public bool IsAliPrint
        {
            get { return _isAliPrint; }
            set { _isAliPrint = value; RaisePropertyChanged("IsAliPrint"); }
        }

        private bool _isWXinPrint;
        /// <summary>
        /// Starts equal to IsAliPrint. It is read only when the wallet call was made for WeChat.
        /// </summary>
        public bool IsWXinPrint
        {
            get { return _isWXinPrint; }
            set { _isWXinPrint = value; RaisePropertyChanged("IsWXinPrint"); }
        }
        #endregion

        /// <summary>
        /// accountsorder must not be null, because its RoomNo is read directly. A service failure
        /// during construction is logged and shown, but the object is still created.
        /// </summary>
        public CollectionVM(AccountsOrder accountsorder, THAccounts addHAccounts, ObservableCollection<Accounts> accountlist, string flag, string printstate)
        {
            // The arguments are assigned before anything else reads AccountsOrders, because the
            // default amount below comes from its SelectedAccountsBlance.
            AccountsOrders = accountsorder;
            AddHAccounts = addHAccounts;
            AddAccountsList = accountlist;
            // Null flag and print state become empty strings. The comparisons below then fall
            // through to the direct-post path and the RelaCode receipt.
            _flag = flag ?? "";
            _printstate = printstate ?? "";
            //房号为空取团队名称，否则取客账名称
            if (string.IsNullOrEmpty(accountsorder.RoomNo))
            {
                AccName = accountsorder.GroupName;
            }
            else
            {
                AccName = accountsorder.Name;
            }
            //默认现金，金额为选中的应收额（不为负）
            IsCash = true;
            // Example: a selected balance of 350.50 pre-fills 350.50. A balance of -20 or 0
            // pre-fills 0, which SaveHandle rejects until an amount is typed.
            AddHAccounts.Money = AccountsOrders.SelectedAccountsBlance > 0 ? AccountsOrders.SelectedAccountsBlance : 0;
            try
            {
                //已关联会员的取会员卡号与余额
                if (!string.IsNullOrWhiteSpace(AccountsOrders.MemberAccNo))
                {
                    // GetVipData catches its own errors, so a failed member lookup is shown but
                    // the print setting below is still read.
                    GetVipData();
                }
                //钱包收款是否打印收款单：无此参数时打印，有则为"1"时打印
                var para = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = "P-SK" }).FirstOrDefault();
                // Example: no P-SK row gives true, and a row whose FirstValue is "1" gives true.
                // Any other value gives false. If this lookup throws, both print flags stay false.
                IsAliPrint = para == null || para.FirstValue == "1";
                IsWXinPrint = IsAliPrint;
            }
            catch (Exception er)
            {
                log.Error(er.Message, er);
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = er.Message });
            }
        }

        #region 会员
        /// <summary>
        /// 选中会员后关联到账单并取会员数据
        /// </summary>
        public void ChangedCust()
        {
            // The order is linked to whatever code the selected customer carries, even an empty
            // one. Only a non-blank code triggers the member lookup.
            AccountsOrders.MemberAccNo = SelectCustomer.CustomerCode;
            if (!string.IsNullOrWhiteSpace(AccountsOrders.MemberAccNo))
            {
                GetVipData();
            }
        }

        /// <summary>
        /// 取会员卡号、可用金额与剩余积分
        /// </summary>
        public void GetVipData()
        {
            try
            {
                // Replaces MemberClientList with the service result and copies card number, usable
                // amount and points from the first match only. An empty result leaves those order
                // fields as they were.
                MemberClientList = ServiceConnect.UserConnect.QueryUMember(new TUMember { AccNo = AccountsOrders.MemberAccNo });
                if (MemberClientList != null && MemberClientList.Count > 0)
                {
                    AccountsOrders.CardNo = MemberClientList[0].CardNo;
                    AccountsOrders.ConsumeMoney = MemberClientList[0].ConsumeMoney;
                    AccountsOrders.RemainPoint = MemberClientList[0].RemainPoint;
                }
            }
            catch (Exception er)
            {
                log.Error(er.Message, er);
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = er.Message });
            }
        }
        #endregion

        #region 现金、银行卡、会员卡收款
        /// <summary>
        /// 保存收款。flag "1"/"2" 只加入待保存账单列表；其他直接收款，"#" 时 result 回报账务是否已平
        /// </summary>
        public bool SaveHandle(ref string result)
        {
            // Shared guard for all three methods: a null, zero or negative amount stops here with
            // a message, and nothing is queued or posted.
            if (AddHAccounts.Money == null || AddHAccounts.Money <= 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "收款必须大于0!" });
                return false;
            }
            // Wallet payments need a scanned code and go through AliOrWxinButton_Click. This path
            // refuses them even when an amount is entered.
            if (IsAli || IsWXin)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请输入授权码后确认支付" });
                return false;
            }
            // Rounds to two places and writes the result back, so the form shows the amount that
            // is used. Decimal Math.Round defaults to banker's rounding: 10.125 becomes 10.12.
            AddHAccounts.Money = Math.Round((decimal)AddHAccounts.Money, 2);
            decimal money = AddHAccounts.Money.Value;

            // Each branch below sets all four description strings. Cash is the fallback when
            // neither bank nor member is selected, whatever IsCash holds.
            string businessType, businessDetail, paymentMethod, payName;
            // Cash and bank keep the entry's own customer account. The member branch replaces it
            // with the member account.
            string customAccNo = AddHAccounts.CustomAccNo;
            if (IsBank)
            {
                businessType = Constants.YYXM_JS_SK_YHK;
                businessDetail = "银行卡收款";
                paymentMethod = Constants.ZFFS_YHK;
                payName = Constants.ZFFS_YHK_Name;
            }
            else if (IsMember)
            {
                if (string.IsNullOrWhiteSpace(AccountsOrders.MemberAccNo))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请先选择会员!" });
                    return false;
                }
                //可用金额从服务端重新读取
                MemberClientList = ServiceConnect.UserConnect.QueryUMember(new TUMember { AccNo = AccountsOrders.MemberAccNo });
                if (MemberClientList == null || MemberClientList.Count == 0)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "此会员不存在！" });
                    return false;
                }
                // A null usable amount counts as 0. Example: 80 available against a 100 request
                // shows ERROR7, and nothing is posted.
                if ((MemberClientList[0].ConsumeMoney ?? 0) < money)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR7 });
                    return false;
                }
                //会员密码验证，未通过不收款
                new VerifyPasswordWindow(AccountsOrders).ShowDialog();
                // The dialog's outcome is read from the order's IsVerifyPassword flag, not from
                // ShowDialog's return value.
                if (!AccountsOrders.IsVerifyPassword)
                {
                    return false;
                }
                businessType = Constants.YYXM_JS_SK_HYK;
                // The card number comes from the fresh lookup just made. For example, card 8001
                // gives the detail "8001会员卡收款".
                businessDetail = MemberClientList[0].CardNo + "会员卡收款";
                paymentMethod = Constants.ZFFS_HYK;
                payName = Constants.ZFFS_HYK_Name;
                customAccNo = AccountsOrders.MemberAccNo;
            }
            else
            {
                businessType = Constants.YYXM_JS_SK_XJ;
                businessDetail = "现金收款";
                paymentMethod = Constants.ZFFS_XJ;
                payName = Constants.ZFFS_XJ_Name;
            }
            // The shift number is fetched once here and goes into whichever entry is queued or
            // posted.
            string classNo = ServiceConnect.HotelConnect.SearchHShiftNo();

            //只加入待保存账单列表，由调用方保存
            if (_flag == "1" || _flag == "2")
            {
                // For flag "2", any order relation of this hotel and order whose InvoicState is
                // "3" makes the entry be refused instead of queued.
                if (_flag == "2" && ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela
                {
                    Hotelcode = Common.User.GetUser().HotelCode,
                    OrderNo = AccountsOrders.OrderNo,
                    InvoicState = "3"
                }).Count > 0)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "订单状态已改变！请稍后再试！" });
                    return false;
                }
                // Inserting at index 0 puts the newest entry first in the caller's list. The
                // number prefers FCheckOutOrderNo, then OrderNo, then RelaCode, while the direct
                // path skips FCheckOutOrderNo. BusinessName comes from the settlement item coded
                // as the business type and is null when none matches.
                AddAccountsList.Insert(0, new Accounts
                {
                    Money = money,
                    No = AccountsOrders.FCheckOutOrderNo ?? AccountsOrders.OrderNo ?? AccountsOrders.RelaCode,
                    Name = AccName,
                    RoomNo = AccountsOrders.RoomNo,
                    BusinessType = businessType,
                    BusinessDetail = businessDetail,
                    PaymentMethod = paymentMethod,
                    Remark = AddHAccounts.Remark,
                    CustomAccNo = customAccNo,
                    Creater = Common.User.GetUser().UserId,
                    BusinessName = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement { Code = businessType }).FirstOrDefault()?.Name,
                    ClassNo = classNo,
                    RoomCode = AccountsOrders.RoomCode,
                    PayName = payName,
                    ArchivesNo = AccountsOrders.ArchivesNo,
                    Num = 1,
                    HotelCode = AccountsOrders.Hotelcode
                });
                // The order totals change now, although the entry is only queued, so the caller's
                // view already includes this amount.
                AddToOrder(money);
                // Every successful path sets IsVerifyPassword to true, including cash and bank,
                // where no password was asked.
                AccountsOrders.IsVerifyPassword = true;
                return true;
            }

            //直接收款
            try
            {
                long? newId;
                // Posts the entry with the member account and returns a message plus the new entry
                // id through out. The message is shown whatever it says, and only text equal to
                // Constants.SUCCESS counts as success.
                string msg = ServiceConnect.HotelConnect.CollectionHAccounts(new THAccounts
                {
                    Money = money,
                    No = AccountsOrders.OrderNo ?? AccountsOrders.RelaCode,
                    Name = AccName,
                    RoomNo = AccountsOrders.RoomNo,
                    RoomCode = AccountsOrders.RoomCode,
                    BusinessType = businessType,
                    BusinessDetail = businessDetail,
                    PaymentMethod = paymentMethod,
                    ClassNo = classNo,
                    Remark = AddHAccounts.Remark,
                    CustomAccNo = customAccNo,
                    ArchivesNo = AccountsOrders.ArchivesNo,
                    Creater = Common.User.GetUser().UserId,
                    Num = 1,
                    HotelCode = AccountsOrders.Hotelcode
                }, new TUMember { AccNo = AccountsOrders.MemberAccNo }, out newId);
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = msg });
                if (!Constants.SUCCESS.Equals(msg))
                {
                    return false;
                }
                // id is replaced only after a successful post, so a failed post leaves the
                // previous value.
                id = newId;
                AddToOrder(money);
                // Only "#" fills result. Example: Ye of -200 plus a 200 collection becomes 0,
                // giving "账务已平", the text that AccountsProcessVm.HandleNM turns into a checkout.
                if (_flag == "#")
                {
                    result = AccountsOrders.Ye == 0 ? "账务已平" : "账务未平";
                }
                AccountsOrders.IsVerifyPassword = true;
                return true;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = ex.Message });
                return false;
            }
        }

        /// <summary>
        /// 收款计入账单：收款与余额加上金额，并计入对应的支付方式合计
        /// </summary>
        private void AddToOrder(decimal money)
        {
            // Null totals count as 0, and each sum is rounded to two places. Example: Ye -150.00
            // plus 150.00 gives 0, which the callers report as balanced. Only one method total is
            // credited: the first true flag in the order cash, bank, member, Alipay, WeChat.
            AccountsOrders.Zsk = Math.Round((AccountsOrders.Zsk ?? 0) + money, 2);
            AccountsOrders.Ye = Math.Round((AccountsOrders.Ye ?? 0) + money, 2);
            if (IsCash)
                AccountsOrders.Xj = Math.Round((AccountsOrders.Xj ?? 0) + money, 2);
            else if (IsBank)
                AccountsOrders.Yhk = Math.Round((AccountsOrders.Yhk ?? 0) + money, 2);
            else if (IsMember)
                AccountsOrders.Hyk = Math.Round((AccountsOrders.Hyk ?? 0) + money, 2);
            else if (IsAli)
                AccountsOrders.ZfbPay = Math.Round((AccountsOrders.ZfbPay ?? 0) + money, 2);
            else if (IsWXin)
                AccountsOrders.WxPAY = Math.Round((AccountsOrders.WxPAY ?? 0) + money, 2);
        }
        #endregion

        #region 支付宝、微信收款
        /// <summary>
        /// 扫授权码收款，在后台线程调用支付服务
        /// </summary>
        public void AliOrWxinButton_Click()
        {
            // Each click creates a new worker. DoWork runs the payment call off the UI thread, and
            // every UI action inside it goes through the dispatcher.
            var bw = new BackgroundWorker();
            bw.DoWork += OnBackgroundWorkerDoWork;
            bw.RunWorkerCompleted += OnBackgroundWorkerRunWorkerCompleted;
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Unhooks both handlers so the worker keeps no reference to this view model. It then
        /// rethrows any exception that escaped DoWork, such as one thrown while building the entry
        /// before the try block.
        /// </summary>
        private void OnBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ((BackgroundWorker)sender).DoWork -= OnBackgroundWorkerDoWork;
            ((BackgroundWorker)sender).RunWorkerCompleted -= OnBackgroundWorkerRunWorkerCompleted;
            if (e.Error != null)
                throw e.Error;
        }

        private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // Amount and method are captured once, so the entry, the charge and the total added
            // all use the same values even if the form changes during the call. No amount check is
            // made on this path.
            decimal amount = Math.Round(AddHAccounts.Money ?? 0, 2);
            bool isAli = IsAli;
            // The number follows SaveHandle's rule: modes "1" and "2" prefer FCheckOutOrderNo, and
            // other modes use OrderNo, then RelaCode. The shift lookup here is outside the try, so
            // its failure reaches RunWorkerCompleted.
            var account = new THAccounts
            {
                Money = amount,
                No = (_flag == "1" || _flag == "2") ? (AccountsOrders.FCheckOutOrderNo ?? AccountsOrders.OrderNo ?? AccountsOrders.RelaCode) : (AccountsOrders.OrderNo ?? AccountsOrders.RelaCode),
                Name = AccName,
                RoomNo = AccountsOrders.RoomNo,
                RoomCode = AccountsOrders.RoomCode,
                BusinessType = isAli ? Constants.YYXM_JS_SK_AliPay : Constants.YYXM_JS_SK_WXinPay,
                BusinessDetail = isAli ? "支付宝收款" : "微信收款",
                PaymentMethod = isAli ? Constants.ZFFS_AliPay : Constants.ZFFS_WXinPay,
                Remark = isAli ? "支付宝收款" : "微信收款",
                ClassNo = ServiceConnect.HotelConnect.SearchHShiftNo(),
                CustomAccNo = AccountsOrders.MemberAccNo,
                Creater = Common.User.GetUser().UserId,
                ArchivesNo = AccountsOrders.ArchivesNo,
                Num = 1,
                HotelCode = AccountsOrders.Hotelcode
            };
            AliWeChatQueryModel res;
            try
            {
                var member = new TUMember { AccNo = AccountsOrders.MemberAccNo };
                // Alipay and WeChat use separate service calls with the same arguments. Each
                // receives the trimmed scanned code and the captured amount.
                res = isAli
                    ? ServiceConnect.HotelConnect.AliF2FCollection(account, member, (AliAuthText ?? "").Trim(), amount)
                    : ServiceConnect.HotelConnect.WeChatMicroPayCollection(account, member, (WXinAuthText ?? "").Trim(), amount);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                // A worker thread cannot touch WPF elements, so messages go through
                // Dispatcher.Invoke, which waits until the message call has returned.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = ex.Message });
                }));
                return;
            }
            // Only a Code of exactly "SUCCESS" counts. A null response shows a null message and
            // sets out_trade_no to null.
            if (res == null || res.Code != "SUCCESS")
            {
                //未成功时保留商户订单号，交给自助收款工具
                out_trade_no = res?.OutTradeNo;
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = res?.Msg });
                }));
                return;
            }
            // resu and id are set from the worker thread for the caller to read afterwards.
            // RelationId becomes id only if it parses as a long: "12345" gives 12345, and
            // non-numeric text gives null.
            resu = Constants.SUCCESS;
            long relationId;
            id = long.TryParse(res.RelationId, out relationId) ? relationId : (long?)null;
            // Totals are updated on the worker thread before the dispatcher block, and the balance
            // text is computed from the updated Ye.
            AddToOrder(amount);
            AccountsOrders.IsVerifyPassword = true;
            string balance = AccountsOrders.Ye == 0 ? "账务已平" : "账务未平";
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SUCCESS });
                // The print choice uses the method captured at the start. The service's
                // TransactionId is printed as the payment number.
                if (isAli ? IsAliPrint : IsWXinPrint)
                {
                    PrintCollection(account.BusinessDetail, res.TransactionId, amount.ToString());
                }
                // In "#" mode the balance text is sent under the token AliOrWXinCollectionResult.
                // The close message for CollectionWindow follows in every successful case, after
                // any printing.
                if (_flag == "#")
                {
                    Messenger.Default.Send<string>(balance, "AliOrWXinCollectionResult");
                }
                Messenger.Default.Send<string, CollectionWindow>("CollectionAliClose");
            }));
        }
        #endregion

        #region 打印
        /// <summary>
        /// 打印自助收款工具收下的款项的收款单
        /// </summary>
        public void Print(THAccounts account)
        {
            // Reuses PrintCollection for an entry settled elsewhere, passing that entry's customer
            // account as the payment number and its amount as text.
            PrintCollection(account.BusinessDetail, account.CustomAccNo, account.Money.ToString());
        }

        /// <summary>
        /// 打印收款单：printstate "1" 按订单号；"3" 按单位/中介帐套；其他按关联号
        /// </summary>
        private void PrintCollection(string payway, string payno, string amount)
        {
            // Defaults when the print state is neither "1" nor a matched "3" case: print type 2,
            // keyed by RelaCode, with no template code.
            string code = null;
            string uid = AccountsOrders.RelaCode;
            int printType = 2;
            if (_printstate == "1")
            {
                printType = 1;
                uid = AccountsOrders.OrderNo;
            }
            else if (_printstate == "3")
            {
                // For print state "3", DayNight chooses the template: 0 uses DWSKD and 1 uses
                // ZJSKD, both as type 4 keyed by the order's customer account. Any other DayNight
                // keeps the defaults.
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
            // The hotel code falls back to the logged-in user's hotel, and a missing order id is
            // sent as 0. The returned model is then overwritten with this payment's details before
            // printing.
            var model = ServiceConnect.HotelConnect.GetCollectionDataSource(uid, AccountsOrders.Hotelcode ?? Common.User.GetUser().HotelCode, code, printType, AccountsOrders.Id ?? 0, false);
            model.TransactionId = payno;
            // The amount text is joined directly, with no separator, to MoneyToString.GetCnString
            // of the same text.
            model.Money = amount + MoneyToString.GetCnString(amount);
            model.PayWay = payway;
            model.CanPrint = 1;
            CommonPrintNew.Print(model, new CollectionRenderer());
        }
        #endregion
    }
}
