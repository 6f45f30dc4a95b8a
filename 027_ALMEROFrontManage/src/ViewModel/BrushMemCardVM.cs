/*
 * Drives the member-card payment dialog for an open order. It receives the order's accounts,
 * dishes, surcharges and operations, and finds a member either from typed text or from a card
 * reader. It then checks the card and balance and either books the payment as account entries
 * (SaveAccounts) or settles the whole order (SaveCheckOut). The constructor reads system and user
 * settings before it starts a two-second timer that polls the card reader on the UI dispatcher, so
 * the auto-checkout flag is known by the first tick. Both payment paths share CheckData, the
 * no-password limit check and BuildAccounts, and on success both broadcast "CloseBrushMem" so the
 * view can close.
 */
namespace ALMERO.FrontManage.ViewModel
{
    using GalaSoft.MvvmLight.Messaging;
    using MELREVIO.CommonBusiness.Model;
    using MELREVIO.CommonWindows.View;
    using MELREVIO.Controls.NotificationShowMessage;
    using MELREVIO.Shared.BaseModel;
    using ALMERO.Common;
    using ALMERO.Common.InterfaceFile.Mcard;
    using ALMERO.FrontManage.ChildView;
    using ALMERO.FrontManage.Model;
    using ALMERO.Services.ServiceConnect;
    using ALMERO.SvcModel.Dining;
    using ALMERO.SvcModel.Member;
    using ALMERO.SvcModel.User;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Timers;
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// 刷会员卡--ViewMode
    /// </summary>
    public class BrushMemCardVM : BaseViewModel
    {
        /// <summary>
        /// Signature of the callback that CheckOutMethod raises when the server reports the
        /// accounts as unbalanced.
        /// </summary>
        public delegate void RefreshDeleagte();

        /// <summary>
        /// Optional; the owner sets it to reload the order's figures. If it is left null, an
        /// unbalanced reply only shows an error box.
        /// </summary>
        public RefreshDeleagte RefreshHandle;
        /// <summary>
        /// Created in AutoReadCard and disposed by StopTimer; no code here restarts it after
        /// StopTimer.
        /// </summary>
        private Timer _memberReaderTimer;
        /// <summary>
        /// Oddment limit of the logged-in user, filled by GetMLLimits; it stays 0 when the user has
        /// no MaxMaleAmount.
        /// </summary>
        public int limits;
        /// <summary>
        /// 是否进行挂账
        /// </summary>
        private bool _isCheckout = false;
        /// <summary>
        /// 订单
        /// </summary>
        private List<YUOrderDishes> OrderDishes = new List<YUOrderDishes>();
        /// <summary>
        /// 操作金额
        /// </summary>
        private List<OrderSurcharge> OrderSurcharge = new List<OrderSurcharge>();
        /// <summary>
        /// 操作记录
        /// </summary>
        private List<YUOperation> Operation = new List<YUOperation>();
        /// <summary>
        /// 判断是否开启读卡
        /// </summary>
        private string lockmember = PrintSetConfig.GetIsMember();
        /// <summary>
        /// 选择会员
        /// </summary>
        private RelayCommand _SelectMemComm;
        /// <summary>
        /// 读会员卡
        /// </summary>
        private RelayCommand _ReadCardCommand;
        /// <summary>
        /// 挂账
        /// </summary>
        public RelayCommand _CollectionComm = null;
        /// <summary>
        /// 结账
        /// </summary>
        public RelayCommand _CheckOutComm = null;
        /// <summary>
        /// 查询框
        /// </summary>
        private string _SearchText;
        /// <summary>
        /// 会员信息
        /// </summary>
        private MemberModel _member;
        /// <summary>
        /// 是否抹零
        /// </summary>
        private bool _MLCheck;
        /// <summary>
        /// 抹零金额
        /// </summary>
        private int? _removeOddment;
        /// <summary>
        /// 应收金额
        /// </summary>
        private int? _receivable;
        /// <summary>
        /// 实收金额
        /// </summary>
        private int? _actualReceipt;
        /// <summary>
        /// 密码
        /// </summary>
        private string _password;
        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;
        /// <summary>
        /// 订单账务信息
        /// </summary>
        private OrderAccountsSet _orderAccountsInfo;
        /// <summary>
        /// 窗口高度
        /// </summary>
        private double? _windowHeight = 400;
        /// <summary>
        /// Order matters here. Receivable comes from the order's Ye and ActualReceipt starts equal
        /// to it, so a full payment balances. MemberCardByLimitUse sets isAutoCheckOut before the
        /// timer starts and before RefreshMem, and both of those read it. A non-empty memberNo is
        /// looked up at once, which can already settle the order under the OldFlatVersion
        /// configuration.
        /// </summary>
        public BrushMemCardVM(OrderAccountsSet accountSet, List<YUOrderDishes> OrderDishesList, List<OrderSurcharge> OrderSurchargeList, List<YUOperation> OperationList, string memberNo)
        {
            // Member is taken from the account set first; RefreshMem below clears and replaces it
            // when memberNo is given.
            Member = accountSet.Member;
            OrderAccountsInfo = accountSet;
            OrderDishes = OrderDishesList;
            OrderSurcharge = OrderSurchargeList;
            Operation = OperationList;
            Receivable = OrderAccountsInfo.Ye;
            ActualReceipt = Receivable;
            GetMLLimits();
            MemberCardByLimitUse();
            // The timer starts even when memberNo is given; ReadCardCom decides on its first tick
            // whether to keep polling.
            AutoReadCard();
            if (!string.IsNullOrEmpty(memberNo))
            {
                SearchText = memberNo;
                RefreshMem();
            }
        }
        /// <summary>
        /// 会员卡使用限制
        /// </summary>
        private void MemberCardByLimitUse()
        {
            // Both flags below come from one parameter list for the current site and hotel; a
            // missing code counts as not set.
            var list = ServiceConnect.SysConnect.SearchSysParameter(new SysParaModel { SiteCode = User.GetSiteCode().SiteCode, HotelCode = User.GetSiteCode().HotelCode });

            var config = list.Where(x => x.Code == "HY-SYKZ").FirstOrDefault();
            //0 才判断 1 不判断
            if (config != null && config.FirstValue == "1")
            {
                // HY-SYKZ equal to "1" turns the two-payment flag off; any other value, or a
                // missing entry, turns it on.
                isTwoPayment = false;
            }
            else
            {
                isTwoPayment = true;
            }

            // HY-SKJZ equal to "1" enables automatic checkout right after a member is found by
            // card or, under OldFlatVersion, by search.
            var check = list.Where(x => x.Code == "HY-SKJZ").FirstOrDefault();
            if (check != null && check.FirstValue == "1")
            {
                isAutoCheckOut = true;
            }
            else
            {
                isAutoCheckOut = false;
            }
        }
        /// <summary>
        /// Looks the member up by the trimmed search text, sent in the Name field together with the
        /// normal member state. Member is cleared first, so any rejection below leaves no member
        /// selected, and CheckData will then ask for one.
        /// </summary>
        public void RefreshMem()
        {
            Member = null;
            if (!string.IsNullOrWhiteSpace(SearchText))
            {
                var member = new MemberModel();
                member.Name = SearchText.Trim();
                member.MemberState = (short?)MELREVIO.CommonWindows.MemberState.会员状态正常;
                var searchList = ServiceConnect.HotelConnect.SearchMemberInfo(member);
                if (searchList.Any())
                {
                    var useMember = searchList.First();
                    // With several matches the user picks one; a cancelled dialog or an empty
                    // selection falls back to the first match.
                    if (searchList.Count > 1)
                    {
                        SelectMemberForPay select = new ChildView.SelectMemberForPay(searchList);
                        select.ShowDialog();
                        if (select.DialogResult == true)
                        {
                            useMember = select._VM.SelectMember ?? useMember;
                        }
                    }
                    // A disabled card level stops here before GetMember is called, so Member stays
                    // null.
                    if (useMember.IsCardTypeDisabled == 1)
                    {
                        NotificationShow.ShowWarningBox("会员级别已禁用！");
                        return;
                    }
                    // GetMember rejects lost or cancelled members; only an accepted member can
                    // lead to the automatic checkout.
                    bool flag = GetMember(useMember);
                    // 如果是FE的老旧版日结状态，且为自动结账的会员卡，则不验证与不使用密码结账
                    if (ServiceConnect.FrontConnect.ChkCustomizedConfig("OldFlatVersion") && isAutoCheckOut && flag)
                    {
                        // Setting this skips CheckPasseWord and hides the password field through
                        // VisibilityForPass; nothing in this class sets it back to false.
                        isNotPassWord = true;
                        CheckOutMethod();
                    }
                }
                else
                {
                    NotificationShow.ShowWarningBox("会员不存在！");
                }
            }
        }

        /// <summary>
        /// 是否结账 true是 false不是
        /// </summary>
        public bool IsCheckout()
        {
            // True only after CheckOutMethod has received a success reply; CollectionMethod does
            // not set it.
            return _isCheckout;
        }

        /// <summary>
        /// 会员信息
        /// </summary>
        private bool GetMember(MemberModel member)
        {
            // State 2 is reported as lost and state 3 as cancelled; any other state is accepted. A
            // null ConsumeMoney becomes 0, so the later balance check fails with an
            // insufficient-balance warning for any positive payment.
            switch (member.MemberState)
            {
                case 2:
                    NotificationShow.ShowWarningBox("该会员已挂失！");
                    return false;
                case 3:
                    NotificationShow.ShowWarningBox("该会员已注销！");
                    return false;
            }
            member.ConsumeMoney = member.ConsumeMoney ?? member.ConsumeMoney.GetValueOrDefault();
            Member = member;
            return true;
        }

        /// <summary>
        /// 抹零限额
        /// </summary>
        private void GetMLLimits()
        {
            // Reads the user's record by id. When none comes back, or MaxMaleAmount has no value,
            // limits keeps its value, which is 0 on a new instance.
            ObservableCollection<UserLoginModel> ListUserLoginModel = ServiceConnect.UserConnect.SearchLoginUserForList(new UserLoginModel { UserId = User.GetUser().UserId });
            var loginUser = ListUserLoginModel?.FirstOrDefault();
            if (loginUser != null && loginUser.MaxMaleAmount.HasValue)
                limits = loginUser.MaxMaleAmount.Value;
        }

        /// <summary>
        /// 验证结账信息
        /// </summary>
        private bool CheckData()
        {
            // Checks run in this order and stop at the first failure, each with its own warning: a
            // member with a card number, an unexpired card, a non-zero receivable, a positive
            // receipt, a usable oddment amount, and finally enough balance.
            if (Member == null || Member.CardNo == null)
            {
                NotificationShow.ShowWarningBox("请选择会员！");
                return false;
            }
            // A null InvalidDate is never treated as expired.
            if (Member.InvalidDate != null)
                if (Member.InvalidDate < DateTime.Now)
                {
                    NotificationShow.ShowWarningBox("该会员卡已过期！");
                    return false;
                }
            if (Receivable == 0 || Receivable == null)
            {
                NotificationShow.ShowWarningBox("应收为0！");
                return false;
            }
            if (ActualReceipt <= 0 || ActualReceipt == null)
            {
                NotificationShow.ShowWarningBox("请收款！");
                return false;
            }

            // With the oddment box ticked, a zero or empty RemoveOddment is reported as the user's
            // oddment limit being too small.
            if (MLCheck && (RemoveOddment == 0 || RemoveOddment == null))
            {
                NotificationShow.ShowWarningBox("该用户最大抹零额度不足！");
                return false;
            }
            // Amounts are held as integers in hundredths. For example, 12345 becomes 123.45 and is
            // compared with ConsumeMoney, so a balance of 100.00 fails here.
            double vl = ActualReceipt.Value / 100.00;
            decimal? vl1 = decimal.Round((decimal)vl, 2);
            if (Member.ConsumeMoney == null || vl1 > Member.ConsumeMoney)
            {
                NotificationShow.ShowWarningBox("会员余额不足！");
                return false;
            }

            return true;
        }

        /// <summary>
        /// 构建账务数据
        /// </summary>
        private List<YUAccounts> BuildAccounts()
        {
            // Builds at most two entries, both unsubmitted and tied to the order number and batch
            // number.
            List<YUAccounts> Accounts = new List<YUAccounts>();
            YUAccounts YUAccounts;
            // A null or zero oddment adds no entry. For example, RemoveOddment 50 and
            // ActualReceipt 9950 give an oddment entry of 50 followed by a member-card entry of
            // 9950.
            if (RemoveOddment > 0)
            {
                YUAccounts = new YUAccounts()
                {
                    OrderNo = OrderAccountsInfo.UOrder.OrderNo,
                    BusinessType = Constants.JS_SK_ML,
                    BusinessDetail = "抹零",
                    PaymentMethod = Constants.ZFFS_ML,
                    Money = RemoveOddment,
                    AccAttr = 1,
                    MemberNo = Member.AccNo,
                    CheckoutState = (short)AccountCheckOutEnum.NoSubmit,
                    Creater = User.GetUser().UserId,
                    SiteCode = User.GetSiteCode().SiteCode,
                    HotelCode = User.GetUser().HotelCode,
                    BatchNumber = OrderAccountsInfo.UOrder.BatchNumber,
                };
                Accounts.Add(YUAccounts);
            }
            // The payment entry records the card number and member name in its detail text and
            // carries the user's Remark.
            var JSType = Constants.JS_SK_HYK;
            var ZFFS = Constants.ZFFS_HYK;
            var ZYMS = "会员卡收款(" + Member.CardNo + "/" + Member.Name + ")";
            YUAccounts = new YUAccounts()
            {
                OrderNo = OrderAccountsInfo.UOrder.OrderNo,
                BusinessType = JSType,
                BusinessDetail = ZYMS,
                PaymentMethod = ZFFS,
                Money = ActualReceipt,
                AccAttr = 1,
                MemberNo = Member.AccNo,
                CheckoutState = (short)AccountCheckOutEnum.NoSubmit,
                Remark = Remark,
                Creater = User.GetUser().UserId,
                SiteCode = User.GetSiteCode().SiteCode,
                HotelCode = User.GetUser().HotelCode,
                BatchNumber = OrderAccountsInfo.UOrder.BatchNumber,
            };
            Accounts.Add(YUAccounts);
            return Accounts;
        }
        /// <summary>
        /// 验证密码
        /// </summary>
        /// <returns></returns>
        public bool CheckPasseWord()
        {
            // Returns true at once when passwords are skipped. Otherwise it re-reads the member by
            // account number and compares that member's stored password with the entered one. If
            // the search returns no member, it returns false without a message.
            bool isSure = false;
            //不验证密码
            if (isNotPassWord)
            {
                return true;
            }
            var eml = new MemberModel { AccNo = Member.AccNo, MemberState = (short?)MELREVIO.CommonWindows.MemberState.会员状态正常 };
            var members = ServiceConnect.HotelConnect.SearchMemberInfo(eml);
            if (members != null && members.Count > 0)
            {
                if (members[0].Password == Password)
                    isSure = true;
                else
                {
                    NotificationShow.ShowWarningBox("密码错误！");
                    isSure = false;
                }
            }

            return isSure;
        }
        /// <summary>
        /// 选择会员
        /// </summary>
        public ICommand SelectMemComm
        {
            get
            {
                // The command is created on first access and reused afterwards; the other commands
                // follow the same pattern.
                return _SelectMemComm ?? (_SelectMemComm = new RelayCommand(param =>
                {
                    SelectMem();
                }));
            }
        }
        /// <summary>
        /// 查询会员
        /// </summary>
        public void SelectMem()
        {
            // The search box and the select command share RefreshMem, including its automatic
            // checkout path.
            RefreshMem();
        }
        //读卡按钮
        public ICommand ReadCardCommand
        {
            get
            {
                return _ReadCardCommand ?? (_ReadCardCommand = new RelayCommand(param =>
                {
                    ReadCardCom();
                }));
            }
        }

        /// <summary>
        /// flg 0 is a manual read from the button and shows every warning; flg 1 is a timer tick
        /// and stays quiet unless auto checkout is on.
        /// </summary>
        private void ReadCardCom(int flg = 0)
        {
            string retResult = string.Empty;
            //判断会员卡接口文件是否存在
            if (!McardInterface.FileExists(1))
            {
                // A missing card interface file stops polling for good.
                if (flg == 0 || isAutoCheckOut)
                    NotificationShow.ShowWarningBox(Constants.MemberFileNotExists);
                StopTimer();
                return;
            }
            // Unless member reading is set to "1", a timer tick stops the timer and returns,
            // warning only under auto checkout. A manual read also stops the timer but still reads
            // the card once.
            if (lockmember != "1")
            {
                if (flg == 1 && isAutoCheckOut)
                {
                    NotificationShow.ShowWarningBox("没有启用会员卡自动读卡功能！");
                    StopTimer();
                    return;
                }
                else if (flg == 1 && !isAutoCheckOut)
                {
                    StopTimer();
                    return;
                }
                StopTimer();
            }

            // retResult must be "Success" before MemberNo is used; any other text is the reader's
            // error and is shown only on a manual read.
            string MemberNo = McardInterface.ReadCard(out retResult);
            if (retResult.Equals("Success"))
            {
                var eml = new MemberModel { CardNo = MemberNo, MemberState = (short?)MELREVIO.CommonWindows.MemberState.会员状态正常 };
                // Only the first normal-state member with this card number is used.
                var members = ServiceConnect.HotelConnect.SearchMemberInfo(eml).FirstOrDefault();
                if (members == null)
                {
                    NotificationShow.ShowWarningBox("没有会员信息！");
                    return;
                }
                if (members.IsCardTypeDisabled == 1)
                {
                    NotificationShow.ShowWarningBox("会员级别已禁用！");
                    return;
                }
                // Here lost (2) and cancelled (3) cards share one warning, whereas GetMember gives
                // each its own.
                switch (members.MemberState)
                {
                    case 2:
                    case 3:
                        NotificationShow.ShowWarningBox("该会员卡已挂失或者注销！");
                        return;
                }
                // Same null-to-zero step as in GetMember, so the balance check compares against 0.
                members.ConsumeMoney = members.ConsumeMoney ?? members.ConsumeMoney.GetValueOrDefault();
                Member = members;
                // The card number is put in the search box, so a later search finds the same
                // member.
                SearchText = members.CardNo;
                // With auto checkout the order is settled right after a successful read; the timer
                // keeps running on this path while member reading is enabled.
                if (isAutoCheckOut)
                {
                    CheckOutMethod();
                }
                return;
            }
            else
            {
                if (flg == 0)
                    NotificationShow.ShowWarningBox(retResult);
            }
        }

        private void AutoReadCard()
        {
            // Elapsed fires on a pool thread, so each tick is marshalled to the UI thread with
            // Dispatcher.Invoke, where ReadCardCom can show boxes and set bound properties.
            _memberReaderTimer = new System.Timers.Timer();
            _memberReaderTimer.Interval = 2000; // 2000milisec = 2 sec
            _memberReaderTimer.Elapsed += new ElapsedEventHandler((s, r) =>
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    ReadCardCom(1);
                }));
            }
            );
            _memberReaderTimer.Start();
        }
        public void StopTimer()
        {
            // Only an enabled timer is stopped and disposed; a second call finds Enabled false and
            // does nothing.
            if (_memberReaderTimer != null && _memberReaderTimer.Enabled == true)
            {
                _memberReaderTimer.Stop();
                _memberReaderTimer.Enabled = false;
                _memberReaderTimer.Dispose();

            }
        }
        /// <summary>
        /// Set from HY-SKJZ in MemberCardByLimitUse; other classes can read it but only this class
        /// can change it.
        /// </summary>
        public bool isAutoCheckOut { get; private set; }
        /// <summary>
        /// 挂账命令
        /// </summary>
        public ICommand CollectionComm
        {
            get
            {
                return _CollectionComm ?? (_CollectionComm = new RelayCommand(para =>
                {
                    CollectionMethod();
                }));
            }
        }
        /// <summary>
        /// 挂账方法
        /// </summary>
        private void CollectionMethod()
        {
            // Charges the receipt to the member card without settling the order: after CheckData
            // and the password gate it saves the entries from BuildAccounts. Success is judged by
            // the reply text containing "成功". The dialog is then closed through the
            // "CloseBrushMem" message, and _isCheckout stays false.
            try
            {
                string retMessage = string.Empty;
                if (!CheckData())
                    return;
                //6.1 抹零及会员卡支付判断
                bool isPwd;
                // IsNoPwdPay receives the receivable in units with two decimals; for example,
                // 12345 becomes 123.45. When it returns false, a password window must confirm the
                // payment. isPwd true means the amount exceeded the no-password limit, and that is
                // reported first.
                if (!MemberNoPwdPayment.IsNoPwdPay(Math.Round((decimal)(Receivable.Value / 100.00), 2), (short)MemberNoPwdPaymentEnum.HubPayment, out isPwd, User.GetUser().HotelCode, User.GetSiteCode().SiteCode))
                {
                    if (isPwd)
                        NotificationShow.ShowWarningBox("会员卡单次支付超过限额,需要密码验证");
                    VerifyPasswordWindow pwdWindow = new VerifyPasswordWindow(Member.CardNo, Member.AccNo);
                    pwdWindow.ShowDialog();
                    if (!pwdWindow.IsVerifyPassword)
                        return;
                }


                retMessage = ServiceConnect.FrontConnect.SaveAccounts(BuildAccounts(), false);
                if (retMessage.Contains("成功"))
                {
                    NotificationShow.ShowSuccessBox(retMessage);
                    //结账成功后-关闭支付窗口
                    Messenger.Default.Send<string>("CloseBrushMem");
                }
                else
                    NotificationShow.ShowErrorBox(retMessage);
            }
            catch (Exception)
            {
                // The bare throw passes any exception on unchanged to the command's caller.
                throw;
            }
        }
        /// <summary>
        /// 结账命令
        /// </summary>
        public ICommand CheckOutComm
        {
            get
            {
                return _CheckOutComm ?? (_CheckOutComm = new RelayCommand(para =>
                {
                    CheckOutMethod();
                }));
            }
        }
        /// <summary>
        /// 结账方法
        /// </summary>
        private void CheckOutMethod()
        {
            // Settles the whole order. It applies the same validation and password gate as
            // CollectionMethod, then an exact-balance check, then one SaveCheckOut call carrying
            // the order, dishes, entries, surcharges and operations.
            try
            {
                if (!CheckData())
                    return;
                bool isPwd = false;
                //6.1 抹零及会员卡支付判断
                if (!MemberNoPwdPayment.IsNoPwdPay(Math.Round((decimal)(Receivable.Value / 100.00), 2), (short)MemberNoPwdPaymentEnum.HubPayment, out isPwd, User.GetUser().HotelCode, User.GetSiteCode().SiteCode))
                {
                    if (isPwd)
                        NotificationShow.ShowWarningBox("会员卡单次支付超过限额,需要密码验证");
                    VerifyPasswordWindow pwdWindow = new VerifyPasswordWindow(Member.CardNo, Member.AccNo);
                    pwdWindow.ShowDialog();
                    if (!pwdWindow.IsVerifyPassword)
                        return;
                }

                // This check runs after the password window, so a verified user is still stopped
                // here when the receipt no longer equals the receivable.
                if (Receivable != ActualReceipt)
                {
                    NotificationShow.ShowWarningBox("账务未平,不能结账！");
                    return;
                }
                var YUAccount = BuildAccounts();
                // The new YUOrder is replaced at once by UOrder from the account set, and the
                // user, consumption, discount and site fields are set before saving.
                var yUOrder = new YUOrder();
                yUOrder = OrderAccountsInfo.UOrder;
                yUOrder.CheckoutCreater = User.GetUser().UserId;
                yUOrder.Modifier = User.GetUser().UserId;
                yUOrder.ConsumeMoney = OrderAccountsInfo.SumConsume;
                yUOrder.Discounts = OrderAccountsInfo.Discounts;
                yUOrder.SiteCode = User.GetSiteCode().SiteCode;

                string retMessage = ServiceConnect.FrontConnect.SaveCheckOut(yUOrder, OrderDishes, YUAccount, OrderSurcharge, Operation, OrderAccountsInfo.SumConsume, false);
                if (retMessage.Contains("成功"))
                {
                    //成功提示
                    NotificationShow.ShowSuccessBox(retMessage);
                    // Both flags are set only on success; the caller can read them through
                    // OrderAccountsInfo or IsCheckout.
                    OrderAccountsInfo.IsCheckOut = true;
                    _isCheckout = true;
                    //结账成功后关闭当前窗口
                    Messenger.Default.Send<string>("CloseBrushMem");
                }
                else
                {
                    // For this server reply, the owner's RefreshHandle, when set, reloads the
                    // figures before the error is shown.
                    if (retMessage.Contains("账务未平，不能结账"))
                    {
                        if (RefreshHandle != null)
                            RefreshHandle.Invoke();
                    }
                    NotificationShow.ShowErrorBox(retMessage);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 查询框
        /// </summary>
        public string SearchText
        {
            get
            {
                return _SearchText;
            }

            set
            {
                // The change notice lets the box show card numbers set by ReadCardCom.
                _SearchText = value;
                this.RaisePropertyChanged("SearchText");
            }
        }
        /// <summary>
        /// 会员
        /// </summary>
        public MemberModel Member
        {
            get
            {
                return _member;
            }

            set
            {
                // Each setter in this class raises PropertyChanged with the property's name so
                // bound fields refresh.
                _member = value;
                this.RaisePropertyChanged("Member");
            }
        }
        /// <summary>
        /// 是否抹零
        /// </summary>
        public bool MLCheck
        {
            get
            {
                return _MLCheck;
            }

            set
            {
                _MLCheck = value;
                this.RaisePropertyChanged("MLCheck");
            }
        }
        /// <summary>
        /// 抹零金额
        /// </summary>
        public int? RemoveOddment
        {
            get
            {
                return _removeOddment;
            }

            set
            {
                // Only values above 0 produce an oddment entry in BuildAccounts.
                _removeOddment = value;
                this.RaisePropertyChanged("RemoveOddment");
            }
        }
        /// <summary>
        /// 应收金额
        /// </summary>
        public int? Receivable
        {
            get
            {
                return _receivable;
            }

            set
            {
                // Set from the order's Ye in the constructor; CheckOutMethod requires it to equal
                // ActualReceipt.
                _receivable = value;
                this.RaisePropertyChanged("Receivable");
            }
        }
        /// <summary>
        /// 实收
        /// </summary>
        public int? ActualReceipt
        {
            get
            {
                return _actualReceipt;
            }

            set
            {
                // CheckData requires it to be positive and within the member's balance, and
                // BuildAccounts books it as the card payment.
                _actualReceipt = value;
                this.RaisePropertyChanged("ActualReceipt");
            }
        }
        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        {
            get
            {
                return _password;
            }

            set
            {
                // Only CheckPasseWord reads this value; the two payment methods use
                // VerifyPasswordWindow instead.
                _password = value;
                this.RaisePropertyChanged("Password");
            }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get
            {
                return _remark;
            }

            set
            {
                _remark = value;
                this.RaisePropertyChanged("Remark");
            }
        }
        /// <summary>
        /// 订单账务信息model
        /// </summary>
        public OrderAccountsSet OrderAccountsInfo
        {
            get
            {
                // Never returns null: an empty set is created on first read when none has been
                // assigned.
                if (_orderAccountsInfo == null)
                    _orderAccountsInfo = new OrderAccountsSet();
                return _orderAccountsInfo;
            }
            set
            {
                _orderAccountsInfo = value;
                this.RaisePropertyChanged("OrderAccountsInfo");
            }
        }

        /// <summary>
        /// Becomes true only in RefreshMem's automatic checkout path.
        /// </summary>
        public bool isNotPassWord { get; private set; }
        /// <summary>
        /// Set from HY-SYKZ: false when that parameter is "1", true otherwise.
        /// </summary>
        public bool isTwoPayment { get; set; }
        public Visibility VisibilityForPass
        {
            get
            {
                // Computed on each read from isNotPassWord: collapsed when passwords are skipped,
                // visible otherwise.
                return isNotPassWord ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        /// <summary>
        /// 窗口高度
        /// </summary>
        public double? WindowHeight
        {
            get
            {
                return _windowHeight;
            }
            set
            {
                // Starts at 400 and raises a change notice when set.
                _windowHeight = value;
                RaisePropertyChanged("WindowHeight");
            }
        }
    }
}
