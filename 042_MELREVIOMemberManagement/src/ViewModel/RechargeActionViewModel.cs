/*
 * Drives a member top-up window: it finds a member card (passed in, typed in, or polled from a
 * card reader), previews the gift money, points, coupons and gifts that the server's recharge rule
 * grants for the entered amount, and saves the top-up either directly or through a scan-code
 * payment. Every change to RechargeMoney re-queries the rule under a lock object. Both save tasks
 * briefly take that same lock, so a save waits for a running lookup to finish. Before saving,
 * BuildSendCouponAndGiftModel trims the granted coupons and gifts to what stock allows and asks
 * the operator about each shortfall. On success a receipt model is built for the current platform
 * value and printed in the background, and a successful print is logged.
 */
using AutoMapper;
using ALMERO.Common;
using ALMERO.Common.InterfaceFile.Mcard;
using ALMERO.SvcModel.Member;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MemberManagement.Helper;
using MELREVIO.MemberManagement.ChildWindow;
using MELREVIO.MemberManagement.MemberPrint;
using MELREVIO.MemberManagement.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace MELREVIO.MemberManagement.ViewModel
{
    /// <summary>
    /// Holds all state for one top-up window; the Window passed in is closed by this view model
    /// itself, on cancel or after a successful save.
    /// </summary>
    public class RechargeActionViewModel : BaseViewModel
    {
        /// <summary>
        /// Platform value taken from the current user's BusinessSource, with 1 used when it is
        /// null. The values 1 and 2 choose the reader settings, the permission code, the
        /// print-button default and the receipt builder; any other value matches neither receipt
        /// builder.
        /// </summary>
        private short plateform;
        /// <summary>
        /// Flag handed to McardInterface.FileExists: 1 when the platform is 2, otherwise 0.
        /// </summary>
        private int _isCY;
        /// <summary>
        /// Reader setting; only the value "1", together with a non-blank reader type, starts card
        /// polling.
        /// </summary>
        private readonly string _lockmember;
        private readonly string _memberdll;
        private readonly string _memberPort;
        /// <summary>
        /// Created only when reader polling is on, so it can be null; every stop goes through the
        /// null-conditional operator.
        /// </summary>
        private readonly DispatcherTimer _cardReaderTimer;
        /// <summary>
        /// Restarted on every RechargeMoney change and stopped by its own tick 400 ms later.
        /// </summary>
        private readonly DispatcherTimer _rechargeInfoTimer;
        private readonly Window _hostWindow;
        private bool _isEnable;
        private bool _isUIBusy;
        private MemberModel _member;
        private MemberTypeModel _memberType;
        private GuestModel _tuGuestModelItem;
        private RechargeRoleModel _rechargeRole;
        private Visibility _aliOrWXinVisibility;
        private Visibility _confirmVisibility;
        private Visibility _toolVisibility;
        private int _rechargeType;
        private decimal _rechargeMoney;
        private string _authText;
        private bool _isAuthTextEnabled;
        private decimal _giftMoney;
        private int _givePoint;
        private decimal _sumMoney;
        private string _couponNameAndAmount;
        private string _giftNameAndAmount;
        private bool _isPrint;
        private string _remark;
        private string _noticeTxt;
        /// <summary>
        /// Trade number returned by the last failed scan payment; it is passed to the self-help
        /// tool window.
        /// </summary>
        private string _outTradeNo;
        private ICommand _commandAliOrWxSave;
        private ICommand _commandCancel;
        private ICommand _commandSave;
        private ICommand _commandShowTool;
        private ICommand _commandFreshCardInfo;
        private string _btnStr;
        private bool _isOkEdit;
        /// <summary>
        /// Backs IsCanRecharge, which is the CanExecute condition of CommandAliOrWxSave.
        /// </summary>
        private bool isCanRecharge;
        private RelayCommand _clearComm;
        /// <summary>
        /// Lock object held for the whole of LoadRechargeRoleInfo. Both save tasks take it and
        /// release it at once, which only makes them wait until a running lookup ends.
        /// </summary>
        private readonly object _isLoadingRechargeRole;

        /// <summary>
        /// cardNo may be null or blank; in that case the card number stays editable and no member
        /// is loaded yet.
        /// </summary>
        public RechargeActionViewModel(Window host, string cardNo)
        {
            plateform = (short)(StockUsers.GetStockUser().BusinessSource ?? 1);
            _isEnable = true;
            _aliOrWXinVisibility = Visibility.Collapsed;
            _authText = string.Empty;
            _btnStr = "充值";
            _isOkEdit = true;
            isCanRecharge = true;
            _isLoadingRechargeRole = new object();
            // Busy is raised for the constructor, but the finally block in LoadRechargeRoleInfo
            // (called below) also clears it, so the flag can drop before the constructor ends.
            IsUIBusy = true;
            _hostWindow = host;
            // Reader settings come from the print config for platform 2 and from local settings
            // for every other value.
            if (plateform == 2)
            {
                _lockmember = PrintSetConfig.GetIsMember();
                _memberdll = PrintSetConfig.GetMemberReaderType();
                _memberPort = PrintSetConfig.GetMemberReaderCom();
                _isCY = 1;
            }
            else
            {
                _lockmember = LocalConfigProperties.GetLocalSettingIsReaderMember();
                _memberdll = LocalConfigProperties.GetLocalSettingMemberReaderType();
                _memberPort = LocalConfigProperties.GetLocalSettingMemberReaderCom();
                _isCY = 0;
            }
            // Without the permission for the current platform the window is disabled; platform
            // values other than 1 and 2 are never disabled here.
            if (((plateform == 1) && !StockUsers.VerifyRolePerm("TSQX0056")) || ((plateform == 2) && !StockUsers.VerifyRolePerm(Constants.CYTSQX0020)))
            {
                IsEnable = false;
            }
            // The card number is set before LoadRechargeRoleInfo runs. With RechargeMoney still 0,
            // that call only zeroes the gift fields; with a blank card it does nothing.
            Member.CardNo = cardNo;

            _rechargeInfoTimer = new DispatcherTimer();
            _rechargeInfoTimer.Interval = TimeSpan.FromMilliseconds(400);
            _rechargeInfoTimer.Tick += RechargeInfoTimerTick;

            LoadRechargeRoleInfo();

            // Polling starts only when reader use is "1" and a reader type is set. It ticks every
            // 2 seconds until a failure, SaveFunc or StopAutoReadTimer stops it.
            if (_lockmember == "1" && !String.IsNullOrWhiteSpace(_memberdll))
            {
                //定时器
                _cardReaderTimer = new DispatcherTimer();
                _cardReaderTimer.Interval = TimeSpan.FromSeconds(2);
                _cardReaderTimer.Tick += CardReaderTick;
                _cardReaderTimer.Start();
            }
            IsCardNotFixed = (string.IsNullOrWhiteSpace(cardNo));
            if (!IsCardNotFixed)
            {
                // A fixed card is looked up at once; on failure a warning is shown and the window
                // keeps only the bare card number.
                FreshMemberByCardNo();
            }
            #region [是否显示打印按钮]
            if (plateform == 1)
            {
                // Print is preset on only for platform 1 when the hotel's "P-SK" constant has
                // FirstValue "1"; otherwise IsPrint starts false.
                var paysKModle = HotelConnect.SearchHSysConstants(new THSysConstant { HotelCode = StockUsers.GetStockUser().HotelCode, Code = "P-SK" }).FirstOrDefault();
                if (paysKModle != null && paysKModle.FirstValue == "1")
                {
                    IsPrint = true;
                }
            }
            #endregion
            IsUIBusy = false;
            // Set last so the RechargeType setter lays out the buttons and visibilities for type
            // 1.
            RechargeType = 1;
        }

        public bool IsEnable//窗口是否启用
        {
            get => _isEnable;
            set
            {
                _isEnable = value;
                RaisePropertyChanged(nameof(IsEnable));
            }
        }
        /// <summary>
        /// 属性-界面忙碌？
        /// </summary>
        public bool IsUIBusy
        {
            get => _isUIBusy;
            set
            {
                _isUIBusy = value;
                RaisePropertyChanged(nameof(IsUIBusy));
            }
        }

        /// <summary>
        /// Set true by SaveFunc's continuation after a successful direct save, and by a successful
        /// scan payment.
        /// </summary>
        public bool HasResult { get; set; }//充值结果---供调用窗口使用

        /// <summary>
        /// True when the constructor got no card number; FreshCardInfo does nothing unless this is
        /// true.
        /// </summary>
        public bool IsCardNotFixed { get; set; }//卡号可输入
        public GuestModel GuestModelItem//会员对象
        {
            // Lazy getter: a null field, including after FreshCardInfo assigns null, yields a new
            // empty model, so bindings never read null.
            get => _tuGuestModelItem ?? (_tuGuestModelItem = new GuestModel());
            set
            {
                _tuGuestModelItem = value;
                RaisePropertyChanged(nameof(GuestModelItem));
            }
        }
        public MemberModel Member//会员对象
        {
            // Same lazy pattern: Member is never null when read, only possibly empty.
            get => _member ?? (_member = new MemberModel());
            set
            {
                _member = value;
                RaisePropertyChanged(nameof(Member));
            }
        }
        public MemberTypeModel MemberType//会员级别
        {
            get => _memberType ?? (_memberType = new MemberTypeModel());
            set
            {
                _memberType = value;
                RaisePropertyChanged(nameof(MemberType));
            }
        }

        public RechargeRoleModel RechargeRole//充值赠送方案
        {
            get => _rechargeRole ?? (_rechargeRole = new RechargeRoleModel());
            set
            {
                _rechargeRole = value;
                RaisePropertyChanged(nameof(RechargeRole));
            }
        }
        public string BtnStr//确认按钮文本
        {
            get => _btnStr;
            set
            {
                _btnStr = value;
                RaisePropertyChanged(nameof(BtnStr));
            }
        }
        /// <summary>
        /// Types 1 and 2 show the confirm button. Types 3 and 4 show the scan-pay and tool
        /// controls, reset the notice and button text, and disable the auth-code box. Any other
        /// value leaves the visibilities as they were.
        /// </summary>
        public int RechargeType//充值方式
        {
            get => _rechargeType;
            set
            {
                _rechargeType = value;
                RaisePropertyChanged(nameof(RechargeType));
                if (RechargeType == 1 || RechargeType == 2)
                {
                    ConfirmVisibility = Visibility.Visible;
                    ToolVisibility = Visibility.Collapsed;
                    AliOrWXinVisibility = Visibility.Collapsed;
                }
                else if (RechargeType == 3 || RechargeType == 4)
                {
                    ConfirmVisibility = Visibility.Collapsed;
                    AliOrWXinVisibility = Visibility.Visible;
                    ToolVisibility = Visibility.Visible;
                    NoticeTxt = "请使用扫描枪扫码用户的条形码/二维码";
                    BtnStr = "充值";
                    IsAuthTextEnabled = false;
                }
                if (RechargeMoney < 0)
                    RechargeMoney = 0;
            }
        }
        /// <summary>
        /// Negative input is stored as 0. Every set, even to the same value, runs a server rule
        /// lookup on the calling thread; for example, setting 200 and then 300 runs two lookups.
        /// </summary>
        public decimal RechargeMoney//充值金额
        {
            get => _rechargeMoney;
            set
            {
                _rechargeMoney = value;
                if (_rechargeMoney < 0)
                    _rechargeMoney = 0;
                RaisePropertyChanged(nameof(RechargeMoney));
                // Stop then Start resets the 400 ms countdown, so the tick fires only 400 ms after
                // the last change.
                if (_rechargeInfoTimer != null)
                {
                    _rechargeInfoTimer.Stop();
                    _rechargeInfoTimer.Start();
                }
                LoadRechargeRoleInfo();
            }
        }
        /// <summary>
        /// Auth code typed or scanned by the operator; it is sent with every save, direct or
        /// scan-pay.
        /// </summary>
        public string AuthText//授权编码
        {
            get => _authText;
            set
            {
                _authText = value;
                RaisePropertyChanged(nameof(AuthText));
            }
        }
        /// <summary>
        /// Negative values are stored as 0 after the change is raised. Every set recomputes
        /// SumMoney; for example, RechargeMoney 200 and GiftMoney 20 give SumMoney 220.
        /// </summary>
        public decimal GiftMoney//赠送金额
        {
            get => _giftMoney;
            set
            {
                _giftMoney = value;
                RaisePropertyChanged(nameof(GiftMoney));
                if (_giftMoney < 0)
                    _giftMoney = 0;
                SumMoney = RechargeMoney + GiftMoney;
            }
        }
        public decimal SumMoney//充值总额
        {
            get => _sumMoney;
            set
            {
                _sumMoney = value;
                RaisePropertyChanged(nameof(SumMoney));
            }
        }
        public int GivePoint//赠送积分
        {
            get => _givePoint;
            set
            {
                _givePoint = value;
                RaisePropertyChanged(nameof(GivePoint));
            }
        }
        public string CouponNameAndAmount//赠送优惠券
        {
            get => _couponNameAndAmount;
            set
            {
                _couponNameAndAmount = value;
                RaisePropertyChanged(nameof(CouponNameAndAmount));
            }
        }
        public string GiftNameAndAmount//赠送礼品
        {
            get => _giftNameAndAmount;
            set
            {
                _giftNameAndAmount = value;
                RaisePropertyChanged(nameof(GiftNameAndAmount));
            }
        }
        public bool IsPrint //是否打印
        {
            get => _isPrint;
            set
            {
                _isPrint = value;
                RaisePropertyChanged(nameof(IsPrint));
            }
        }
        public string Remark//备注
        {
            get => _remark;
            set
            {
                _remark = value;
                RaisePropertyChanged(nameof(Remark));
            }
        }
        public string NoticeTxt//提示文本
        {
            get => _noticeTxt;
            set
            {
                _noticeTxt = value;
                RaisePropertyChanged(nameof(NoticeTxt));
            }
        }
        public Visibility AliOrWXinVisibility//支付宝微信可见性
        {
            get => _aliOrWXinVisibility;
            set
            {
                _aliOrWXinVisibility = value;
                RaisePropertyChanged(nameof(AliOrWXinVisibility));
            }
        }

        public Visibility ConfirmVisibility//确认按钮可见性
        {
            get => _confirmVisibility;
            set
            {
                _confirmVisibility = value;
                RaisePropertyChanged(nameof(ConfirmVisibility));
            }
        }

        public Visibility ToolVisibility//辅助工具可见性
        {
            get => _toolVisibility;
            set
            {
                _toolVisibility = value;
                RaisePropertyChanged(nameof(ToolVisibility));
            }
        }

        /// <summary>
        /// Set false when a scan-pay type is chosen and when a scan payment starts.
        /// </summary>
        public bool IsAuthTextEnabled//扫描授权码是否可用
        {
            get => _isAuthTextEnabled;
            set
            {
                _isAuthTextEnabled = value;
                RaisePropertyChanged(nameof(IsAuthTextEnabled));
            }
        }

        /// <summary>
        /// False while a direct save is running, so the confirm button cannot start a second one.
        /// </summary>
        public bool IsOKEdit//确认按钮是否可用
        {
            get => _isOkEdit;
            set
            {
                _isOkEdit = value;
                RaisePropertyChanged(nameof(IsOKEdit));
            }
        }

        public bool IsCanRecharge//是否能够充值
        {
            get => isCanRecharge;
            set
            {
                isCanRecharge = value;
                RaisePropertyChanged(nameof(IsCanRecharge));
                // CommandAliOrWxSave reads this in CanExecute, so WPF is told to re-query it and
                // the scan-pay button updates at once.
                CommandManager.InvalidateRequerySuggested();//强制执行命令监听
            }
        }

        /// <summary>
        /// Receipt text of the coupons actually sent, filled by BuildSendCouponAndGiftModel; it
        /// keeps its old value when the rule has no coupons.
        /// </summary>
        public string PrintCouponNameAndAmount { get; set; }

        /// <summary>
        /// Disabled while IsCanRecharge is false, which blocks a second scan payment while one is
        /// running.
        /// </summary>
        public ICommand CommandAliOrWxSave => _commandAliOrWxSave ?? (_commandAliOrWxSave = new RelayCommand(AliOrWxSaveFunc, () => IsCanRecharge));//支付宝微信确认
        public ICommand CommandCancel => _commandCancel ?? (_commandCancel = new RelayCommand(CloseFunc));//取消
        public ICommand CommandSave => _commandSave ?? (_commandSave = new RelayCommand(SaveFunc));//保存
        public ICommand CommandShowTool => _commandShowTool ?? (_commandShowTool = new RelayCommand(ShowToolFunc));//辅助工具
        public ICommand CommandFreshCardInfo => _commandFreshCardInfo ?? (_commandFreshCardInfo = new RelayCommand(FreshCardInfo));//刷新卡信息

        public ICommand ClearComm => _clearComm ?? (_clearComm = new RelayCommand(ClearCommFunc));
        /// <summary>
        /// Zeroing the amount also resets gift money, points, coupons and gifts, because the
        /// RechargeMoney setter re-runs LoadRechargeRoleInfo.
        /// </summary>
        private void ClearCommFunc()
        {
            RechargeMoney = 0;
        }
        /// <summary>
        /// Asks the server for the recharge rule that matches the current card and amount, and
        /// copies its gift money, points, coupon and gift lists into the bound properties. When
        /// refreshGift is false the current GiftMoney is kept, so the save paths do not overwrite a
        /// gift amount already on screen. Runs synchronously on the caller's thread while holding
        /// _isLoadingRechargeRole.
        /// </summary>
        private void LoadRechargeRoleInfo(bool refreshGift = true)
        {
            lock (_isLoadingRechargeRole)
            {
                try
                {
                    IsUIBusy = true;
                    // A blank card returns early without touching the gift fields; the finally
                    // block still clears IsUIBusy.
                    if (string.IsNullOrEmpty(Member.CardNo))
                        return;
                    // Zero amount resets the preview without calling the server. For example,
                    // after ClearComm, GiftMoney, GivePoint and both texts become 0 or empty and
                    // SumMoney is 0; with refreshGift false and GiftMoney 20, SumMoney becomes 20.
                    if (RechargeMoney <= 0)
                    {
                        if (refreshGift)
                        {
                            GiftMoney = 0;
                        }
                        SumMoney = RechargeMoney + GiftMoney;
                        GivePoint = 0;
                        CouponNameAndAmount = string.Empty;
                        GiftNameAndAmount = string.Empty;
                        return;
                    }
                    // Member and level are re-read from the server instead of taken from Member. A
                    // missing member, or a level without an Id, returns and leaves the previous
                    // preview in place.
                    var member = MemberConnect.SearchMemberRelatedInfo(new MemberModel { CardNo = Member.CardNo }).FirstOrDefault();
                    if (member == null)
                    {
                        return;
                    }
                    var memberType = MemberConnect.SearchMemberType(new MemberTypeModel { TypeCode = member.MemberType }).FirstOrDefault();
                    if (memberType?.Id == null)
                    {
                        return;
                    }
                    // The rule is chosen by amount, card-type Id, and the current user's hotel and
                    // site.
                    var rechargeRole = MemberConnect.GetRechargeRoleModel(new RechargeRoleModel { RechargeMoney = RechargeMoney, CardTypeid = (int?)memberType.Id, HotelCode = StockUsers.GetStockUser().HotelCode, SiteCode = StockUsers.GetStockUser().SiteCode });
                    rechargeRole.Member = member;
                    // Preview text uses the form name(amount) joined by commas, with a null amount
                    // shown as 0; for example, two coupons give "A(2),B(1)".
                    var couponNameAndAmount = string.Join(",", rechargeRole.CouponList.Select(x => $"{x.CouponName}({x.Amount ?? 0})")); //优惠券信息
                    var giftNameAndAmount = string.Join(",", rechargeRole.GiftMList.Select(x => $"{x.GiftName}({x.Amount ?? 0})"));//礼品信息
                    if (refreshGift)
                    {
                        GiftMoney = rechargeRole.GiftMoney ?? 0;
                    }
                    GivePoint = rechargeRole.GiftPoint ?? 0;//算积分
                    CouponNameAndAmount = couponNameAndAmount;
                    GiftNameAndAmount = giftNameAndAmount;
				    // Stored whole, so BuildSendCouponAndGiftModel later works on this same rule
				    // object.
				    RechargeRole = rechargeRole;
				    SumMoney = RechargeMoney + GiftMoney;
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    // Runs on every exit, including the early returns and the rethrown exception,
                    // so the busy indicator always clears.
                    IsUIBusy = false;
                }
            }
        }//获取充值信息
        /// <summary>
        /// Trims the current rule's coupons and gifts to what can actually be sent, then stamps the
        /// rule with the user's hotel, site, source and id. The out model is the same RechargeRole
        /// object, so the trimming shows through both. Returns false as soon as the operator
        /// declines a shortfall prompt, which aborts the save.
        /// </summary>
        private bool BuildSendCouponAndGiftModel(out RechargeRoleModel model)
        {
            try
            {
                model = RechargeRole;
                // Only coupon batches found in this list (DiscountState 0, current hotel) are
                // kept; a rule coupon whose batch is missing from it is dropped without a prompt.
                var couponList = MemberConnect.SearchCouponManagementForList(new YMCouponManagement { HotelCode = StockUsers.GetStockUser().HotelCode, DiscountState = 0 });
                if (RechargeRole.CouponList.Any())
                {
                    var coupons = new List<YMCouponManagement>();
                    var printCouponNameAndAmount = new StringBuilder();
                    foreach (var item in RechargeRole.CouponList)
                    {
                        var usableCoupon = couponList.FirstOrDefault(x => x.CouponBatchNo == item.CouponBatchNo);//如果当前批次的优惠券不可发送,则检查数量是否充足
                        if (usableCoupon != null)
                        {
                            // Remaining count is Amount minus SendAmount, or 0 if either is null.
                            // Example: Amount 10, SendAmount 7, rule asks for 5; 3 is less than 5,
                            // so the operator is asked, and on yes the coupon goes out with 3.
                            // With SendAmount 10 the remainder is 0 and the coupon is skipped
                            // after a yes.
                            var accountAmount = (usableCoupon.Amount - usableCoupon.SendAmount) ?? 0;//该批次可发送数量
                            if (accountAmount < item.Amount)//保存数量不足
                            {
                                var isAccept = false;
                                // The prompt runs on the UI dispatcher because this method is also
                                // called from the save tasks' thread-pool threads; isAccept is
                                // read right after the call returns.
                                DispatcherHelper.Invoke(Application.Current.Dispatcher, () =>
                                {
                                    var r = UMessageBox.Show(Constants.TOOLTIPTITLE, "优惠券：" + item.CouponName + "数量不足，是否继续充值？");
                                    if (r == true)
                                    {
                                        isAccept = true;
                                    }
                                });
                                if (!isAccept)
                                {
                                    return false;
                                }
                                if (accountAmount == 0)
                                {
                                    continue;
                                }
                                else
                                {
                                    item.Amount = accountAmount;
                                }
                            }
                            // Receipt text is built as name(count) followed by a comma, and the
                            // trailing comma is trimmed at the end, e.g. "A(3),B(1)".
                            printCouponNameAndAmount.Append(item.CouponName);
                            printCouponNameAndAmount.Append("(");
                            printCouponNameAndAmount.Append(item.Amount);
                            printCouponNameAndAmount.Append("),");
                            item.HotelCode = StockUsers.GetStockUser().HotelCode;
                            item.SiteCode = StockUsers.GetStockUser().SiteCode;
                            item.Creater = StockUsers.GetStockUser().UserId;
                            item.BusinessSource = StockUsers.GetStockUser().BusinessSource;
                            coupons.Add(item);
                        }
                    }
                    // The list is replaced, so the rule now holds only sendable coupons with their
                    // adjusted counts.
                    RechargeRole.CouponList = coupons;
                    PrintCouponNameAndAmount = printCouponNameAndAmount.ToString().TrimEnd(',');
                }//设置优惠券
                if (RechargeRole.GiftMList.Any())
                {
                    var gifts = new List<YMStockGift>();
                    foreach (var item in RechargeRole.GiftMList)
                    {
                        // A gift with Available false is left out entirely once the operator
                        // accepts; declining aborts the whole save.
                        if (item.Available == false)//不可在该营业点自动出库
                        {
                            var isAccept = false;
                            DispatcherHelper.Invoke(Application.Current.Dispatcher, () =>
                            {
                                var r = UMessageBox.Show(Constants.TOOLTIPTITLE, "礼品：" + item.GiftName + "不能在当前营业点自动出库，是否继续充值？");
                                if (r == true)
                                {
                                    isAccept = true;
                                }
                            });
                            if (!isAccept)
                            {
                                return false;
                            }
                            continue;
                        }
                        // A null StockNum is treated as no limit. Example: stock 2 against a rule
                        // amount of 3 sends 2 after a yes; stock 0 skips the gift.
                        if (item.StockNum != null && item.StockNum < item.Amount)//库存不足
                        {
                            var isAccept = false;
                            DispatcherHelper.Invoke(Application.Current.Dispatcher, () =>
                            {
                                var r = UMessageBox.Show(Constants.TOOLTIPTITLE, "礼品：" + item.GiftName + "数量不足，是否继续充值？");
                                if (r == true)
                                {
                                    isAccept = true;
                                }
                            });
                            if (!isAccept)
                            {
                                return false;
                            }
                            if (item.StockNum == 0)
                            {
                                continue;
                            }
                            else
                            {
                                item.Amount = item.StockNum;
                            }
                        }
                        gifts.Add(item);
                    }
                    RechargeRole.GiftMList = gifts;
                    // The preview text is rebuilt from the kept gifts, so the receipt matches what
                    // is sent.
                    var giftNameAndAmount = string.Join(",", gifts.Select(x => $"{x.GiftName}({x.Amount ?? 0})"));//礼品信息
                    GiftNameAndAmount = giftNameAndAmount;
                }//设置礼品信息
                RechargeRole.HotelCode = StockUsers.GetStockUser().HotelCode;
                RechargeRole.SiteCode = StockUsers.GetStockUser().SiteCode;
                RechargeRole.BusinessSource = StockUsers.GetStockUser().BusinessSource;
                RechargeRole.Operator = StockUsers.GetStockUser().UserId;
                return true;
            }
            catch (Exception)
            {
                // On an exception the out value is cleared and the exception is rethrown to the
                // caller's catch.
                model = null;
                throw;
            }
        }

        /// <summary>
        /// Only stops the timer that the RechargeMoney setter restarts.
        /// </summary>
        private void RechargeInfoTimerTick(object sender, EventArgs e)
        {
            _rechargeInfoTimer.Stop();
        }
        /// <summary>
        /// Scan-pay save on a thread-pool task: one server call sends the auth code together with
        /// the top-up, and the outcome is judged from the text of the returned message. Success
        /// marks HasResult, prints if IsPrint is set and closes the window; any other outcome
        /// re-enables the button and shows the message.
        /// </summary>
        private Task SaveRechargeAliWx()
        {
            return Task.Factory.StartNew(() =>
            {
                // The empty lock only waits for a running LoadRechargeRoleInfo, so the gift
                // figures read below are final.
                lock (_isLoadingRechargeRole)
                {
                }
                // Rounded to 2 decimals with the default midpoint-to-even rule: 100.005 becomes
                // 100.00 and 100.015 becomes 100.02.
                var rechargeMoney = Math.Round(RechargeMoney, 2);
                try
                {
                    // Field-by-field copy of Member into the service type; unlike the copy in
                    // SaveRecharge, it sets no GivePoint, PointType, Operator or BusinessSource.
                    TUMember member = new TUMember//会员
                    {
                        Id = Member.Id,
                        AccNo = Member.AccNo,
                        ArchivesNo = Member.ArchivesNo,
                        CardNo = Member.CardNo,
                        CardSerialNo = Member.CardSerialNo,
                        ConsumeMoney = Member.ConsumeMoney,
                        Creater = Member.Creater,
                        CreateTime = Member.CreateTime,
                        FreezeMoney = Member.FreezeMoney,
                        GrantDate = Member.GrantDate,
                        HotelCode = Member.HotelCode,
                        IntrArchNo = Member.IntrArchNo,
                        InvalidDate = Member.InvalidDate,
                        LastModTime = Member.LastModTime,
                        MemberState = Member.MemberState,
                        MemberType = Member.MemberType,
                        Name = Member.Name,
                        OpenId = Member.OpenId,
                        Overage = Member.Overage,
                        OverdrawAmount = Member.OverdrawAmount,
                        Password = Member.Password,
                        Present = Member.Present,
                        RemainPoint = Member.RemainPoint,
                        Remark = Member.Remark,
                        Salesman = Member.Salesman,
                        Source = Member.Source,
                        Tel = Member.Tel,
                        TotalConsume = Member.TotalConsume,
                        TotalExchange = Member.TotalExchange,
                        TotalMoney = Member.TotalMoney,
                        TotalRecharge = Member.TotalRecharge,
                        TotalScore = Member.TotalScore,
                        Uid = Member.Uid,
                        Weixin = Member.Weixin
                    };
                    // A declined shortfall becomes an exception, which the catch below turns into
                    // the notice text.
                    if (!BuildSendCouponAndGiftModel(out RechargeRoleModel rechargeRole))
                        throw new Exception("获取充值赠送失败");
                    var aliOrWx = MemberConnect.SaveRechargeInfo(new MemberRechargeActionModel(member, rechargeMoney, GiftMoney, RechargeType, AuthText, Remark,
                        StockUsers.GetStockUser().BusinessSource.Value, StockUsers.GetStockUser().HotelCode, StockUsers.GetStockUser().UserId, StockUsers.GetStockUser().SiteCode, rechargeRole)).AliWeChatQueryModel;
                    // Success is recognised only when the message starts with the payment-received
                    // text and ends with the currency unit. A null model or null Msg throws and
                    // ends in the catch.
                    if (aliOrWx.Msg.StartsWith("收款成功") && aliOrWx.Msg.EndsWith("元"))
                    {
                        HasResult = true;
                        NoticeTxt = Constants.SUCCESS;
                        // Printing and closing run through the UI dispatcher; with IsPrint off,
                        // the window closes without a receipt.
                        DispatcherHelper.Invoke(Application.Current.Dispatcher, () =>
                        {
                            if (IsPrint)
                            {
                                Print(aliOrWx.RelationId, aliOrWx.TransactionId);
                            }
                            _hostWindow.Close();
                        });
                    }
                    else
                    {
                        IsCanRecharge = true;
                        NoticeTxt = aliOrWx.Msg;
                        // The trade number is kept for the self-help tool, and the button is
                        // enabled again for another try.
                        _outTradeNo = aliOrWx.OutTradeNo;
                    }
                }
                catch (Exception e)
                {
                    IsCanRecharge = true;
                    NoticeTxt = e.Message;
                }
            });
        }
        /// <summary>
        /// Direct save on a thread-pool task; it returns true only when the server answers with
        /// Code "SUCCESS". Validation failures and exceptions show a message and return false. A
        /// receipt failure still returns true, since the save itself already succeeded.
        /// </summary>
        private Task<bool> SaveRecharge()
        {
            return Task.Factory.StartNew(() =>
            {
                try
                {
                    lock (_isLoadingRechargeRole)
                    {
                    }
                    #region [Checkout]
                    IsUIBusy = true;
                    if (String.IsNullOrWhiteSpace(Member.CardNo))
                    {
                        DispatcherHelper.Invoke(Application.Current.Dispatcher, () =>
                        {
                            NotificationShow.ShowWarningBox(Constants.CARDNONOTNULL);
                        });
                        return false;
                    }
                    // First throws when the level code is unknown; the catch then shows the error
                    // and returns false.
                    MemberType = MemberConnect.SearchMemberType(new MemberTypeModel { TypeCode = Member.MemberType }).First();
                    // A Recharge value of 0 or null means the member level does not allow top-ups.
                    if ((MemberType.Recharge ?? 0) == 0)
                    {
                        DispatcherHelper.Invoke(Application.Current.Dispatcher, () =>
                        {
                            NotificationShow.ShowWarningBox("该会员不允许充值");
                        });
                        return false;
                    }
                    if ((MemberType.IsDisabled ?? 0) == 1)
                    {
                        NotificationShow.ShowWarningBox("会员级别已禁用！");
                        return false;
                    }
                    // Example: amount 0 with gift 20 passes, so a gift-only top-up is allowed,
                    // while amount 0 with gift 0 is refused. A negative amount cannot reach this
                    // point because the setter clamps it.
                    if (RechargeMoney == 0 && GiftMoney <= 0)
                    {
                        DispatcherHelper.Invoke(Application.Current.Dispatcher, () =>
                        {
                            NotificationShow.ShowWarningBox("充值金额不能为0");
                        });
                        return false;
                    }
                    #endregion
                    #region[Save]
                    // Unlike the scan-pay copy, this one carries the points to give, PointType 2,
                    // the operator and the business source.
                    TUMember member = new TUMember//会员
                    {
                        Id = Member.Id,
                        AccNo = Member.AccNo,
                        ArchivesNo = Member.ArchivesNo,
                        CardNo = Member.CardNo,
                        CardSerialNo = Member.CardSerialNo,
                        ConsumeMoney = Member.ConsumeMoney,
                        Creater = Member.Creater,
                        CreateTime = Member.CreateTime,
                        FreezeMoney = Member.FreezeMoney,
                        GrantDate = Member.GrantDate,
                        HotelCode = Member.HotelCode,
                        IntrArchNo = Member.IntrArchNo,
                        InvalidDate = Member.InvalidDate,
                        LastModTime = Member.LastModTime,
                        MemberState = Member.MemberState,
                        MemberType = Member.MemberType,
                        Name = Member.Name,
                        OpenId = Member.OpenId,
                        Overage = Member.Overage,
                        OverdrawAmount = Member.OverdrawAmount,
                        Password = Member.Password,
                        Present = Member.Present,
                        RemainPoint = Member.RemainPoint,
                        Remark = Member.Remark,
                        Salesman = Member.Salesman,
                        Source = Member.Source,
                        Tel = Member.Tel,
                        TotalConsume = Member.TotalConsume,
                        TotalExchange = Member.TotalExchange,
                        TotalMoney = Member.TotalMoney,
                        TotalRecharge = Member.TotalRecharge,
                        TotalScore = Member.TotalScore,
                        Uid = Member.Uid,
                        Weixin = Member.Weixin,
                        GivePoint = GivePoint,
                        PointType = 2,
                        Operator = StockUsers.GetStockUser().UserId,//额外操作人：充值人
                        BusinessSource = StockUsers.GetStockUser().BusinessSource,//营业点类型
                    };
                    if (!BuildSendCouponAndGiftModel(out RechargeRoleModel rechargeRole))
                        return false;//获取优惠券礼品发送明细，失败则返回false
                    // member.BusinessSource comes from the current user; Value throws when it is
                    // null, and the catch handles that.
                    var resultInfo = MemberConnect.SaveRechargeInfo(new MemberRechargeActionModel(member, RechargeMoney, GiftMoney, RechargeType, AuthText, Remark, member.BusinessSource.Value, StockUsers.GetStockUser().HotelCode, StockUsers.GetStockUser().UserId, StockUsers.GetStockUser().SiteCode, rechargeRole)).AliWeChatQueryModel;
                    if (resultInfo != null && resultInfo.Code == "SUCCESS")
                    {
                        try
                        {
                            // Every successful save prints, and IsPrint only sets CanPrint on the
                            // model. Wait covers only building the model, because Print starts the
                            // actual printing fire-and-forget. Wait wraps errors in an
                            // AggregateException, hence the InnerException message.
                            Print(resultInfo.RelationId, resultInfo.TransactionId, resultInfo.OrderNo).Wait();
                        }
                        catch (Exception printEx)
                        {
                            DispatcherHelper.Invoke(Application.Current.Dispatcher, () =>
                            {
                                NotificationShow.ShowWarningBox(printEx.InnerException?.Message ?? printEx.Message);
                            });
                        }
                        return true;
                    }
                    return false;
                    #endregion
                }
                catch (Exception ex)
                {
                    DispatcherHelper.Invoke(Application.Current.Dispatcher, () =>
                    {
                        NotificationShow.ShowErrorBox(ex.Message);
                    });
                    return false;
                }
                finally
                {
                    IsUIBusy = false;
                }
            });
        }
        /// <summary>
        /// Maps RechargeType to a payment-method name, builds the receipt model for the platform
        /// and starts PrintInternal without awaiting it, so the returned task ends before printing
        /// does. result is the comma-joined id text from the server.
        /// </summary>
        private Task Print(string result, string payno, string orderno = null)
        {
            return Task.Factory.StartNew(() =>
            {
                string paymentMethod = null;
                switch (RechargeType)
                {
                    case 1:
                        paymentMethod = Constants.ZFFS_XJ_Name;
                        break;
                    case 2:
                        paymentMethod = Constants.ZFFS_YHK_Name;
                        break;
                    case 3:
                        paymentMethod = Constants.ZFFS_Ali_Name;
                        break;
                    case 4:
                        paymentMethod = Constants.ZFFS_WXin_Name;
                        break;
                    default: break;
                }
                VipRechargePrintModelS printModel = new VipRechargePrintModelS();
                // For platform values other than 1 and 2 the empty model created above is printed.
                if (plateform == 1)
                {
                printModel = BuildPrintModelForPMS(paymentMethod, result, payno, orderno);

                }
                else if (plateform == 2)
                {
                    printModel = BuildPrintModelForCY(paymentMethod);
                }
                TaskHelper.FireAndForget(PrintInternal(paymentMethod, printModel));
            });
        }//打印方法，供微信/支付宝使用
        /// <summary>
        /// Same flow as the other overload, but for the self-help tool path: the ids arrive as a
        /// list, and the amounts are passed in instead of read from the properties.
        /// </summary>
        private Task Print(List<string> result, decimal rechargeMoney, decimal giftMoney = 0)
        {
            return Task.Factory.StartNew(() =>
            {
                string paymentMethod = null;
                switch (RechargeType)
                {
                    case 1:
                        paymentMethod = Constants.ZFFS_XJ_Name;
                        break;
                    case 2:
                        paymentMethod = Constants.ZFFS_YHK_Name;
                        break;
                    case 3:
                        paymentMethod = Constants.ZFFS_Ali_Name;
                        break;
                    case 4:
                        paymentMethod = Constants.ZFFS_WXin_Name;
                        break;
                    default: break;
                }
                VipRechargePrintModelS printModel = new VipRechargePrintModelS();
                if (plateform == 1)
                {
                    printModel = BuildPrintModelForPMS(paymentMethod, result, rechargeMoney, giftMoney);

                }
                else if (plateform == 2)
                {
                    printModel = BuildPrintModelForCY(paymentMethod);
                }
                TaskHelper.FireAndForget(PrintInternal(paymentMethod, printModel));
            });
        }
        /// <summary>
        /// Sets the document names, renders the receipt on the UI dispatcher, then shows success
        /// and writes a member log entry. A print exception shows a warning and returns before the
        /// log is written.
        /// </summary>
        private Task PrintInternal(string paymentMethod, VipRechargePrintModelS printModel)
        {
            return Task.Factory.StartNew(() =>
            {
                try
                {
                    printModel.InvoiceName = "会员充值单";
                    printModel.DocName = "VipRechargeDoc";
                    printModel.IsPintDescribe = "充值单";
                    DispatcherHelper.Invoke(Application.Current.Dispatcher, () =>
                    {
                        MemberRealPrint.MemberPrint<VipRechargePrintModelS>(printModel, "VipRechargeRenderer");
                    });
                }
                catch (Exception e)
                {
                    DispatcherHelper.Invoke(Application.Current.Dispatcher, () =>
                    {
                        NotificationShow.ShowWarningBox(e.Message);
                    });
                    return;
                }
                DispatcherHelper.Invoke(Application.Current.Dispatcher, () =>
                {
                    NotificationShow.ShowSuccessBox(Constants.SUCCESS);
                });
                //打印记录
                TUCheckInLog tuCheckInLog = new TUCheckInLog();//记录日志
                tuCheckInLog.HotelCode = StockUsers.GetStockUser().HotelCode;
                tuCheckInLog.Creater = StockUsers.GetStockUser().Name;
                tuCheckInLog.BusinessType = "Y7-2";
                // The log records the RechargeMoney property as it is when the entry is built,
                // together with the local time.
                tuCheckInLog.BusinessDetail = $"会员日志(会员充值成功:/姓名：{Member.Name}/卡号:{Member.CardNo}/充值方式:{paymentMethod}/充值金额:{RechargeMoney}元/操作时间：{DateTime.Now})";
                tuCheckInLog.Bigbusinesstype = "Y7";
                tuCheckInLog.CreateTime = DateTime.Now;
                MemberConnect.SaveUCheckInLog(tuCheckInLog);
            });
        }//打印方法
        /// <summary>
        /// result must hold at least one id: the first becomes the transaction id and the whole
        /// list becomes the document ids.
        /// </summary>
        private VipRechargePrintModelS BuildPrintModelForPMS(string paymentMethod, List<string> result, decimal rechargeMoney, decimal giftMoney)
        {
            var printModel = HotelConnect.GetVIPRechInDataSource(Member.CardNo, StockUsers.GetStockUser().HotelCode);
            var docID = result.ToList();
            printModel.DataID = docID;
            printModel.PayName = paymentMethod;
            printModel.RechargeAmount = $"{rechargeMoney:F}";
            printModel.GiveAmount = $"{giftMoney:F}";
            if ((paymentMethod == Constants.ZFFS_XJ_Name) || (paymentMethod == Constants.ZFFS_YHK_Name))
            {
                printModel.TransactionVisibility = Visibility.Hidden;
            }
            else
            {
                printModel.TransactionVisibility = Visibility.Visible;
            }
            if (IsPrint)
            {
                printModel.CanPrint = 1;
            }
            printModel.TransactionId = result[0];
            // Nullable sum: Overage 100.5, amount 200 and gift 20 give "320.5"; a null Overage
            // makes the sum null and the text empty.
            printModel.Balance = (Member.Overage + rechargeMoney + giftMoney).ToString();
            printModel.CouponAndAmount = PrintCouponNameAndAmount;
            printModel.GivePoint = GivePoint.ToString();
            printModel.GiftAndAmount = GiftNameAndAmount;
            printModel.Remark = Remark;
            return printModel;
        }//pms打印方法-正常
        /// <summary>
        /// result is split on commas and index 1 is read, so it must contain at least one comma;
        /// empty parts are skipped. Example: "A1,B2" with payno "T9" gives ids [A1, B2, T9]; ",B2"
        /// gives [B2, T9].
        /// </summary>
        private VipRechargePrintModelS BuildPrintModelForPMS(string paymentMethod, string result, string payno, string orderno)
        {
            var resultList = new List<string>();
            var strings = result.Split(',');
            if (!string.IsNullOrEmpty(strings[0]))
            {
                resultList.Add(strings[0]);
            }
            if (!string.IsNullOrEmpty(strings[1]))
            {
                resultList.Add(strings[1]);
            }
            resultList.Add(payno);
            var printModel = HotelConnect.GetVIPRechInDataSource(Member.CardNo, StockUsers.GetStockUser().HotelCode);
            var docId = resultList.ToList();//记录两个打印id
            printModel.DataID = docId;
            printModel.PayName = paymentMethod;
            printModel.RechargeAmount = $"{RechargeMoney:F}";
            printModel.GiveAmount = $"{GiftMoney:F}";
            printModel.Remark = Remark;
            if ((paymentMethod == Constants.ZFFS_XJ_Name) || (paymentMethod == Constants.ZFFS_YHK_Name))
            {
                printModel.TransactionVisibility = Visibility.Hidden;
            }
            else
            {
                printModel.TransactionVisibility = Visibility.Visible;
            }
            if (IsPrint)
            {
                printModel.CanPrint = 1;
            }
            printModel.TransactionId = payno;
            // Formatted with two decimals and a null Overage counted as 0; for example, null, 200
            // and 20 give "220.00".
            printModel.Balance = $"{((Member.Overage ?? 0) + RechargeMoney + GiftMoney):F}";
            printModel.CouponAndAmount = PrintCouponNameAndAmount;
            printModel.GivePoint = GivePoint.ToString();
            printModel.GiftAndAmount = GiftNameAndAmount;
            printModel.DocType = "HYCZD";
            return printModel;
        }//pms打印方法-支付宝微信
        /// <summary>
        /// Builds the receipt locally from the current properties instead of a server data source;
        /// the document id is the member's ArchivesNo.
        /// </summary>
        private VipRechargePrintModelS BuildPrintModelForCY(string paymentMethod)
        {
            #region [PrintModel]
            var users = StockUsers.GetStockUser();
            var printModel = new VipRechargePrintModelS
            {
                CardID = Member.CardNo,//卡号
                Name = GuestModelItem.Name,//姓名
                RechargeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),//充值时间
                RechargeAmount = $"{RechargeMoney:0.00}",//充值金额
                GiveAmount = $"{GiftMoney:0.00}",//赠送金额
                Balance = (Member.Overage + RechargeMoney + GiftMoney).ToString(),//充值后余额 
                PayName = paymentMethod,//充值方式
                CouponAndAmount = PrintCouponNameAndAmount,//赠送优惠券
                GiftAndAmount = GiftNameAndAmount,//赠送礼品
                GivePoint = GivePoint.ToString(),//赠送积分
                Remark = Remark,//备注
            };
            // The cashier name is filled only when the user search finds a match; otherwise it
            // stays unset.
            var userList = HotelConnect.SearchUserForList(new UsersModel
            {
                UserId = users.UserId,
            });
            if (userList.Any())
            {
                printModel.Cashier = userList.First().Name;//收银员
            }
            // The name shown is the site name when the user's BusinessSource is 2, and the user's
            // Name otherwise.
            printModel.HotelName = StockUsers.GetStockUser().BusinessSource == 2 ? StockUsers.GetStockUser().SiteName : StockUsers.GetStockUser().Name;//营业点名称
            printModel.PrintTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");//打印时间
            printModel.DataID = new List<string> { Member.ArchivesNo };
            printModel.DocType = "HYCZD";
            #endregion
            if ((paymentMethod == Constants.ZFFS_XJ_Name) || (paymentMethod == Constants.ZFFS_YHK_Name))
            {
                printModel.TransactionVisibility = Visibility.Hidden;//交易序列号可见性
            }
            else
            {
                printModel.TransactionVisibility = Visibility.Visible;
            }
            return printModel;
        }//cy打印方法
        /// <summary>
        /// Reloads the member for the typed card and checks that it can be topped up: exactly one
        /// match, state not 2 or 3, not past InvalidDate, and state 1. On success it replaces
        /// Member and GuestModelItem and re-runs LoadRechargeRoleInfo with reshGift. Each failure
        /// shows a warning directly and returns false without clearing the current member.
        /// </summary>
        private bool FreshMemberByCardNo(bool reshGift = true)
        {
            if (String.IsNullOrWhiteSpace(Member.CardNo))
            {
                NotificationShow.ShowWarningBox(Constants.CARDNONOTNULL);
                return false;
            }
            var models = MemberConnect.SearchMemberForList(new MemberModel { CardNo = Member.CardNo });
            if (models.Any())
            {
                if (models.Count > 1)
                {
                    NotificationShow.ShowWarningBox(Constants.ISEXISTCARDNO);
                    return false;
                }
                if (models.Count == 1)
                {
                    var modelm = models.Single();
                    if ((modelm.MemberState ?? 0) == 2)
                    {
                        NotificationShow.ShowWarningBox("该会员卡已挂失，不能充值！");
                        return false;
                    }
                    if ((modelm.MemberState ?? 0) == 3)
                    {
                        NotificationShow.ShowWarningBox("该会员卡已注销，不能充值！");
                        return false;
                    }
                    // Example: an InvalidDate of yesterday refuses the card, while a null
                    // InvalidDate never expires.
                    if (modelm.InvalidDate != null)
                    {
                        if (modelm.InvalidDate.Value < DateTime.Now)
                        {
                            NotificationShow.ShowWarningBox("该会员卡已过期，不能充值！");
                            return false;
                        }
                    }
                    // Any state other than 1 that passed the checks above (0, 4 and so on) falls
                    // through to the generic invalid warning.
                    if ((modelm.MemberState ?? 0) == 1)
                    {
                        // Single throws unless exactly one guest matches the archive number; the
                        // exception goes to the caller.
                        var guest = MemberConnect.SearchUGuest(new TUGuest { ArchivesNo = modelm.ArchivesNo }).Single();
                        var tuGuestModel = new GuestModel()
                        {
                            Id = guest.Id,
                            Address = guest.Address,
                            ArchivesNo = guest.ArchivesNo,
                            Birthday = guest.Birthday,
                            Black = guest.Black,
                            BlackCreater = guest.BlackCreater,
                            BlackReason = guest.BlackReason,
                            BlackTime = guest.BlackTime,
                            CarNo = guest.CarNo,
                            CertNo = guest.CertNo,
                            CertType = guest.CertType,
                            Company = guest.Company,
                            Creater = guest.Creater,
                            CreateTime = guest.CreateTime,
                            Email = guest.Email,
                            Hobby = guest.Hobby,
                            Mobile = guest.Mobile,
                            Name = guest.Name,
                            Nation = guest.Nation,
                            Nationality = guest.Nationality,
                            Need = guest.Need,
                            Qq = guest.Qq,
                            Regions = guest.Regions,
                            Remark = guest.Remark,
                            Sex = guest.Sex,
                            Spell = guest.Spell,
                            Weixin = guest.Weixin
                        };
                        // Member is replaced before the rule lookup, so the lookup uses this
                        // member's card.
                        Member = modelm;
                        GuestModelItem = tuGuestModel;
                        LoadRechargeRoleInfo(reshGift);
                        return true;
                    }
                }
                NotificationShow.ShowWarningBox(Constants.ISVAILD);
            }
            else
            {
                NotificationShow.ShowWarningBox("该会员卡号不存在！");
            }
            return false;
        }//根据编辑的卡号的卡号查找会员
        public void StopAutoReadTimer()
        {
            _cardReaderTimer?.Stop();
        }
        /// <summary>
        /// Runs on the UI thread every 2 seconds. Polling stops for good when the reader files are
        /// missing, when reader use is not "1", or on any exception; a read without "Success" just
        /// waits for the next tick.
        /// </summary>
        private void CardReaderTick(object sender, EventArgs e)
        {
            try
            {
                if (!McardInterface.FileExists(_isCY, _memberdll, _memberPort))
                {
                    DispatcherHelper.Invoke(Application.Current.Dispatcher, () =>
                    {
                        NotificationShow.ShowWarningBox(Constants.MemberFileNotExists);
                    });
                    StopAutoReadTimer();
                    return;
                }
                if (_lockmember == "1")
                {
                    // ReadCard returns the card number and sets a status string; only "Success" is
                    // acted on.
                    var outCardNo = McardInterface.ReadCard(out var state);

                    if (state.Equals("Success"))
                    {
                        var resultMemberModes = MemberConnect.SearchMemberForList(new MemberModel { CardNo = outCardNo });//会员
                        if (!resultMemberModes.Any())
                        {
                            DispatcherHelper.Invoke(Application.Current.Dispatcher, () =>
                            {
                                NotificationShow.ShowWarningBox("没有此会员卡号！");
                            });
                            return;
                        }
                        // This path takes the first member and guest found and only updates the
                        // guest, the card number and the consume money; unlike
                        // FreshMemberByCardNo, it checks no card state and does not reload the
                        // recharge rule. An empty guest result throws, and the catch stops
                        // polling.
                        var tuGuest = MemberConnect.SearchUGuest(new TUGuest { ArchivesNo = resultMemberModes.First().ArchivesNo })[0];
                        var tuGuestModel = new GuestModel()
                        {
                            Id = tuGuest.Id,
                            Address = tuGuest.Address,
                            ArchivesNo = tuGuest.ArchivesNo,
                            Birthday = tuGuest.Birthday,
                            Black = tuGuest.Black,
                            BlackCreater = tuGuest.BlackCreater,
                            BlackReason = tuGuest.BlackReason,
                            BlackTime = tuGuest.BlackTime,
                            CarNo = tuGuest.CarNo,
                            CertNo = tuGuest.CertNo,
                            CertType = tuGuest.CertType,
                            Company = tuGuest.Company,
                            Creater = tuGuest.Creater,
                            CreateTime = tuGuest.CreateTime,
                            Email = tuGuest.Email,
                            Hobby = tuGuest.Hobby,
                            Mobile = tuGuest.Mobile,
                            Name = tuGuest.Name,
                            Nation = tuGuest.Nation,
                            Nationality = tuGuest.Nationality,
                            Need = tuGuest.Need,
                            Qq = tuGuest.Qq,
                            Regions = tuGuest.Regions,
                            Remark = tuGuest.Remark,
                            Sex = tuGuest.Sex,
                            Spell = tuGuest.Spell,
                            Weixin = tuGuest.Weixin
                        };
                        GuestModelItem = tuGuestModel;
                        Member.CardNo = outCardNo;
                        GuestModelItem.Name = tuGuestModel.Name;//姓名
                        Member.ConsumeMoney = resultMemberModes.First().ConsumeMoney;//消费金额
                    }
                }
                else
                {
                    StopAutoReadTimer();
                }
            }
            catch (Exception exception)
            {
                NotificationShow.ShowErrorBox(exception.Message);
                StopAutoReadTimer();
            }
        }//卡信息自动获取-辅助方法
        /// <summary>
        /// Acts only in windows opened without a card. On failure the typed card number is kept in
        /// a fresh Member, and the guest, level and rule are set to null, which their lazy getters
        /// turn into empty models.
        /// </summary>
        private void FreshCardInfo()
        {
            if (IsCardNotFixed)
            {
                var cardNo = Member.CardNo;
                if (!FreshMemberByCardNo())
                {
                    Member = new MemberModel() { CardNo = cardNo };
                    GuestModelItem = null;
                    MemberType = null;
                    RechargeRole = null;
                }
            }
        }

        /// <summary>
        /// Scan-pay entry point on the UI thread. The button is disabled first and re-enabled on
        /// most validation failures; once the checks pass, the save runs in the background and
        /// re-enables the button itself on failure.
        /// </summary>
        private void AliOrWxSaveFunc()
        {
            IsCanRecharge = false;
            // A blank or whitespace-only auth code stops here.
            if (string.IsNullOrWhiteSpace(AuthText.Trim()))
            {
                NotificationShow.ShowWarningBox("请输入授权码");
                IsCanRecharge = true;
                return;
            }
            if ((Member.MemberState ?? 0) == 4)
            {
                NotificationShow.ShowWarningBox("该会员未激活,不能充值");
                IsCanRecharge = true;
                return;
            }
            if (String.IsNullOrWhiteSpace(Member.CardNo))
            {
                NotificationShow.ShowWarningBox(Constants.CARDNONOTNULL);
                IsCanRecharge = true;
                return;
            }

            // Reloading with false keeps the GiftMoney already shown while refreshing points,
            // coupons and gifts.
            if (FreshMemberByCardNo(false))
            {
                #region [Checkout]
                var memberType = MemberConnect.SearchMemberType(new MemberTypeModel { TypeCode = Member.MemberType }).First();
                if ((memberType.Recharge ?? 0) == 0)
                {
                    NotificationShow.ShowWarningBox("该会员不允许充值");
                    IsCanRecharge = true;
                    return;
                }
                if ((memberType.IsDisabled ?? 0) == 1)
                {
                    NotificationShow.ShowWarningBox("会员级别已禁用！");
                    return;
                }
                // This notice stays until SaveRechargeAliWx replaces it with the success text or
                // the server's message.
                NoticeTxt = "支付中，请稍等。。。";
                IsAuthTextEnabled = false;
                TaskHelper.FireAndForget(SaveRechargeAliWx());
                #endregion
            }
            else
            {
                IsCanRecharge = true;
            }
        }

        /// <summary>
        /// Closes through the window's own dispatcher, so it can be called from a task
        /// continuation.
        /// </summary>
        private void CloseFunc()
        {
            DispatcherHelper.Invoke(_hostWindow.Dispatcher, () =>
            {
                _hostWindow.Close();
            });
        }

        /// <summary>
        /// Direct-save entry point. IsOKEdit stays false until the background save finishes; the
        /// continuation copies the result into HasResult and closes the window on success.
        /// </summary>
        private void SaveFunc()
        {
            #region [Checkout]
            if ((Member.MemberState ?? 0) == 4)
            {
                NotificationShow.ShowWarningBox("该会员未激活,不能充值");
                IsCanRecharge = true;
                return;
            }
            #endregion
            IsOKEdit = false;
            if (FreshMemberByCardNo(false))
            {
                // SaveRecharge turns its own errors into false, so the continuation receives a
                // plain true or false result.
                TaskHelper.FireAndForget(SaveRecharge().ContinueWith(tk =>
                {
                    HasResult = tk.Result;
                    if (tk.Result)
                    {
                        CloseFunc();
                    }
                    IsOKEdit = true;
                }));
            }
            else
            {
                IsOKEdit = true;
            }
            // Reader polling stops on every save attempt that gets past the state-4 check, even
            // one that later fails validation.
            _cardReaderTimer?.Stop();
        }

        /// <summary>
        /// Opens the self-help payment window prefilled for the current card and scan-pay type.
        /// When the tool reports success with an order number, it prints if IsPrint is set and then
        /// closes the window.
        /// </summary>
        private void ShowToolFunc()
        {
            var tuGuest = new TUGuest();
            var models = MemberConnect.SearchMemberForList(new MemberModel { CardNo = Member.CardNo });
            // A blank card skips both checks, and the tool opens with the current Member and an
            // empty guest.
            if ((models.Count >= 2) && !string.IsNullOrEmpty(Member.CardNo))
            {
                NotificationShow.ShowWarningBox(Constants.ISEXISTCARDNO);
                return;
            }
            if ((models.Count == 1) && !string.IsNullOrEmpty(Member.CardNo))
            {
                if ((models[0].MemberState ?? 0) != 1)
                {
                    NotificationShow.ShowWarningBox(Constants.ISVAILD);
                    return;
                }
                var model = MemberConnect.SearchMember(new MemberModel { Id = models[0].Id });
                Member = model;
                tuGuest = MemberConnect.SearchUGuest(new TUGuest { ArchivesNo = model.ArchivesNo })[0];
            }
            // The tool receives this object and fills in OrderNo and Money, which are read back
            // after the dialog closes.
            var unitAccount = new THUnitAccount
            {
                Creater = StockUsers.GetStockUser().UserId,
                SiteCode = StockUsers.GetStockUser().SiteCode,
                HotelCode = StockUsers.GetStockUser().HotelCode,
                CustomType = 2,
                CustomAcc = Member.AccNo,
                BusinessType = RechargeType == 3 ? Constants.YWCZSRAli : Constants.YWCZSRWXin,
                BusinessDetail = RechargeType == 3 ? "支付宝充值" : "微信充值",
                CardNo = Member.CardNo,
                Remark = RechargeType == 3 ? "支付宝收款" : "微信收款",
                BusinessSource = StockUsers.GetStockUser().BusinessSource,
                IsSettle = 1,
                SettleTime = DateTime.Now,
            };//用于自助工具的预填充
            var toolModel = new AddAccountForPay//预填充费用录入
            {
                CardNo = unitAccount.CardNo,
                Name = tuGuest.Name,
                Remark = unitAccount.Remark
            };
            // AutoMapper's static configuration is reset and rebuilt each time with only this map,
            // replacing any other static maps.
            Mapper.Reset();
            Mapper.Initialize(x => { x.CreateMap<MemberModel, TUMember>(); });
            var tuMember = Mapper.Map<TUMember>(Member);
            // Type 3 passes 2 to the tool; every other type passes 1.
            var selfHelpTool = new SelfHelpToolForPay(unitAccount, toolModel, tuMember, _outTradeNo, RechargeType == 3 ? 2 : 1, "会员充值");
            selfHelpTool.Owner = _hostWindow;
            selfHelpTool.ShowDialog();
            if (!string.IsNullOrEmpty(unitAccount.OrderNo) && selfHelpTool.isSuccess)
            {
                if (IsPrint)
                {
                    // Setting RechargeMoney re-runs the rule lookup; GiftMoney is then overwritten
                    // with the tool's figure, and the coupons and gifts are trimmed before the
                    // receipt is built.
                    RechargeMoney = unitAccount.Money ?? 0;
                    GiftMoney = toolModel.GiftMoney;
                    BuildSendCouponAndGiftModel(out var rechargeRole);
                    // Wait covers only building the receipt model; the print itself runs
                    // fire-and-forget.
                    Print(selfHelpTool.relationId, unitAccount.Money.Value, toolModel.GiftMoney).Wait();
                }
                CloseFunc();
            }
        }

    }

}
