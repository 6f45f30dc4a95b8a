/*
 * Loads one existing member card with its guest record, shows it for editing in a WPF window, and
 * launches the follow-up card operations from that window. The constructor reads the logged-in
 * user's platform and role permissions, loads the member, guest, card types and salespeople on the
 * calling thread, and then starts a background task that fills the history lists and their totals.
 * Each dialog command opens a modal window owned by the host window. After the dialog closes, the
 * command runs both loaders again so the screen picks up changes made on the server. Save writes
 * member and guest in one call and logs a card-type change. Cancel/restore and lost/found change
 * the member state on the server and then update the local flags that turn the other commands on
 * or off.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Linq;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.Member;
using System.Windows.Input;
using MELREVIO.Controls.CustomControls;
using ALMERO.SvcModel.Report;
using MELREVIO.MemberManagement.ChildWindow;
using System.Threading.Tasks;
using ALMERO.SvcModel.User;
using MELREVIO.CommonWindows.View;
using ALMERO.Common;
using MELREVIO.Controls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Controls.ValidationRules;
using MELREVIO.MemberManagement.ChildView;
using MELREVIO.MemberManagement.MemberPrint;
using MELREVIO.MemberManagement.ServiceConnect;
using MELREVIO.MemberManagement.ServerConnect;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models;
using MahApps.Metro;
using MELREVIO.Server.Models.Market;
using ALMERO.SvcModel.Dining;
using BusinessSourceEnum = ALMERO.Common.Constants.BusinessSourceEnum;
using UserCommon = MELREVIO.Shared.UserCommon;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using MELREVIO.Server.Models.Hotel;

namespace MELREVIO.MemberManagement.ViewModel {
    public sealed class AddMemberUserVM : BaseViewModel,IValidationExceptionHandler {
        #region 
        /// <summary>
        /// The chained private constructor runs first, so all loading, including the start of the
        /// background history task, happens before the host window is stored. The window is only
        /// needed later, as owner of the dialogs and for closing.
        /// </summary>
        public AddMemberUserVM(Window host,string cardNo) : this(cardNo) {
            _hostView = host;
        }
        private AddMemberUserVM(string cardNo) {
            // A user with no business source is treated as the PMS platform. This value decides
            // which permission codes apply here and in the later commands.
            Paltform = UserCommon.StockUsers.GetStockUser().BusinessSource ?? (short)BusinessSourceEnum.PMSSource; //当前来源
            IsEnabled = true; //添加权限
            _isCardTypeEnabled = true; //卡类型权限
            _isValid = true; //验证是否通过
            _isMemberNotCanceled = true; //注销
            // The totals start at 0 rather than null, so bound fields show zero until the
            // background loaders replace them.
            ConsumeMoney = ConsumeMoney = CardConsumeDetailObcMoney =  TuHistoryOrderObcMoney = TmPointLogObcMoney = TMPointExchangeTotal = 0;
            // && binds tighter than ||, so each line pairs one platform with its own permission
            // code. For example, a CY user without the CY code loses editing whatever PMS codes
            // they hold, and a user on any other platform keeps editing enabled.
            if (Paltform == (short)BusinessSourceEnum.CYSource && !UserCommon.StockUsers.VerifyRolePerm(Constants.CYTSQX0024) ||
                Paltform == (short)BusinessSourceEnum.PMSSource && !UserCommon.StockUsers.VerifyRolePerm("TSQX0063")) {
                IsEnabled = false; //编辑权限
            }
            // The same pattern applies to the card-type permission, with a separate code per
            // platform.
            if (Paltform == (short)BusinessSourceEnum.CYSource && !UserCommon.StockUsers.VerifyRolePerm(Constants.CYTSQX0054) ||
                Paltform == (short)BusinessSourceEnum.PMSSource && !UserCommon.StockUsers.VerifyRolePerm("TSQX0089")) {
                IsCardTypeEnabled = false; //保存卡类型权限
            }
            // The member must be loaded before LoadExtendData, because the background task passes
            // Member to every history query.
            LoadMemberAndGuestData(cardNo);
            LoadExtendData();
        }


        /// <summary>
        /// Searches the first page of members by card number and keeps the first hit, then derives
        /// the state flags, gift money, guest record, card-type choices and salesperson choices
        /// from it. It runs on the calling thread and is reused after every dialog to refresh the
        /// screen.
        /// </summary>
        private void LoadMemberAndGuestData(string cardNo) {
            IsUIBusy = true;
            var tuMemberList = SysConnect.SearchMemberManagerForList(new MemberModel { CardNoSourse = cardNo},new ALMERO.SvcModel.PageSplit.PageUtil(1) {PageIndex = 1, Pagesize = Constants.PageSize});
            Member = tuMemberList.List.FirstOrDefault();
            if (Member == null) { 
                throw (new Exception(@"找不到会员"));
            }
            // IsMemberNotCanceled mirrors IsCanceled, and CheckMemberIsCanceled reads it to decide
            // whether the dialog commands are enabled.
            IsCanceled = Member.MemberState == (short)TUMemberStateEnum.Logout;
            IsLost = Member.MemberState == (short)TUMemberStateEnum.Lost;
            IsMemberNotCanceled = !IsCanceled;
            // Gift money is the card total beyond what was recharged; for example, a total of 500
            // with 400 recharged gives 100.
            GiftMoney = Member.TotalMoney - Member.TotalRecharge;
            // The guest record is found through the archive number that the member record carries.
            GuestModelItem = SysConnect.SearchGuest(new GuestModel {ArchivesNo = Member.ArchivesNo,});
            // Sex 1 checks the male option and 2 checks the female option. Any other value leaves
            // both unchecked, and save then leaves the guest's stored value as it is.
            if (GuestModelItem.Sex == 1) {
                IsSex = true;
            } else if (GuestModelItem.Sex == 2) {
                IsSexGrid = true;
            }
            // From here on, typing an ID number into the guest record can fill in an empty
            // birthday.
            GuestModelItem.PropertyChanged += GuestModelItem_PropertyChanged;
            // The "全部" entry has no TypeCode. If the member's type is not in the list,
            // SelectMemberType stays null and Validate then shows the card-type warning.
            var typelist = new ObservableCollection<MemberTypeModel> {
                new MemberTypeModel{
                    TypeName = "全部"
                }
        };
            SysConnect.SearchMemberTypeForList(new MemberTypeModel()).ToList().ForEach(x => typelist.Add(x));  
            // Entries named "散客" are dropped so that type cannot be chosen here. The "全部"
            // placeholder stays first.
            var typesList = (from x in typelist where x.TypeName != "散客" select x).ToList();
            MemberTypelList = typesList.ToObservableCollection();
            SelectMemberType = MemberTypelList.FirstOrDefault(x => x.TypeCode == Member.MemberType);
            // Only users flagged as salespeople at the current user's hotel are offered.
            var users = UserConnect.SearchUserForList(new UsersModel {Salesman = 1, HotelCode = UserCommon.StockUsers.GetStockUser().HotelCode});
            // The placeholder has a null UserId, so saving while it is selected writes null into
            // the member's salesman.
            users.Insert(0, new UsersModel {  Name = "请选择", UserId = null   });
            UserList = users.ToObservableCollection();
            if(Member.Salesman != null) {
                // Member.Salesman is matched against user names and user ids, since saving writes
                // a UserId into the same field. With no match the placeholder is selected.
                SelectedUser = UserList.FirstOrDefault(x => x.Name == Member.Salesman || (x.UserId != null && x.UserId == Member.Salesman));
            }
            // Falls back to the placeholder at index 0 when the member has no salesman or the
            // stored value matches no listed user.
            SelectedUser = SelectedUser ?? UserList.First();
            // The background task sets IsUIBusy again while the history lists load.
            IsUIBusy = false;
        }

        /// <summary>
        /// Fills the birthday from the ID number only when CertNo changes, is not null, and no
        /// birthday is set yet (null or the default date), so a loaded or typed birthday is never
        /// overwritten. The number is trimmed before parsing. When ParseCertNoToDate reports
        /// failure, the birthday stays as it was.
        /// </summary>
        private void GuestModelItem_PropertyChanged(object sender,System.ComponentModel.PropertyChangedEventArgs e) {
            // The ref target receives the parsed date and is copied to the guest only after a
            // successful parse.
            DateTime birthday = new DateTime();
            if (e.PropertyName == "CertNo" && GuestModelItem.CertNo != null && (GuestModelItem.Birthday==null|| GuestModelItem.Birthday == default(DateTime))) {
                if (GuestModel.ParseCertNoToDate(GuestModelItem.CertNo.Trim(), ref birthday)) {
                    GuestModelItem.Birthday = birthday;
                }
            }
        }

        /// <summary>
        /// Runs the eight history loaders one after another on a thread-pool task, so the window
        /// does not wait for them. Each loader catches its own exception and shows it through the
        /// dispatcher. A failing query therefore leaves its own list and total unchanged, and the
        /// remaining loaders still run. The lists are assigned from the background thread through
        /// their property setters.
        /// </summary>
        private void LoadExtendData() {
            Task.Factory.StartNew(() => {
                IsUIBusy = true;
                GetRechargeLogList(Member);
                GetCardConsumeDetailList(Member);
                GetCustList(Member);
                GetPointLogList(Member);
                GetPromotionLogList(Member);
                GetChangeCardLogList(Member);
                GetPointExchangedLogList(Member);
                GetPointExchRoomDetailList(Member);
                // Cleared only after all eight loaders have returned.
                IsUIBusy = false;
            });
        }

        #endregion

        #region UI

        private bool _isUIBusy;

        private Visibility _confirmVisibility;

        private bool _isEnabled;

        private bool _isCardTypeEnabled;

        /// <summary>
        /// The setter always raises the change notification, even when the value is unchanged. Both
        /// loaders set it.
        /// </summary>
        public bool IsUIBusy {
            get {
                return _isUIBusy;
            }
            set {
                _isUIBusy = value;
                RaisePropertyChanged(@"IsUIBusy");
            }
        }

        public Visibility ConfirmVisibility
        {
            get
            {
                return _confirmVisibility;
            }
            set
            {
                _confirmVisibility = value;
                RaisePropertyChanged(@"ConfirmVisibility");
            }
        }

        /// <summary>
        /// Cleared in the constructor when the user lacks the edit permission for their platform.
        /// </summary>
        public bool IsEnabled {
            get {
                return _isEnabled;
            }
            set {
                _isEnabled = value;
                RaisePropertyChanged(@"IsEnabled");
            }
        }

        /// <summary>
        /// Cleared in the constructor when the user lacks the card-type permission for their
        /// platform.
        /// </summary>
        public bool IsCardTypeEnabled {
            get {
                return _isCardTypeEnabled;
            }
            set {
                _isCardTypeEnabled = value;
                RaisePropertyChanged(@"IsCardTypeEnabled");
            }
        }

        #endregion

        #region get/set
        /// <summary>
        /// 卡类型
        /// </summary>
        private MemberTypeModel _selectMemberType;
        /// <summary>
        /// 卡类型列表集合
        /// </summary>
        private ObservableCollection<MemberTypeModel> _memberTypelList;
        /// <summary>
        /// 礼金金额
        /// </summary>
        private decimal? _giftMoney;

        /// <summary>
        /// 礼金金额
        /// </summary>
        public decimal? GiftMoney {
            get { return _giftMoney; }
            set { _giftMoney = value;
                RaisePropertyChanged("GiftMoney");
            }
        }



        /// <summary>
        /// 卡类型列表
        /// </summary>
        public ObservableCollection<MemberTypeModel> MemberTypelList {
            get {
                // Created on first read, so a binding never gets null before loading assigns the
                // real list.
                return _memberTypelList ?? (_memberTypelList = new ObservableCollection<MemberTypeModel>());
            }
            set { _memberTypelList = value;
                RaisePropertyChanged("MemberTypelList");
            }
        }
        /// <summary>
        /// 营销员列表
        /// </summary>
        private ObservableCollection<UsersModel> _userList;
        /// <summary>
        /// 营销员列表集合
        /// </summary>
        public ObservableCollection<UsersModel> UserList {
            get { return _userList; }
            set { _userList = value;
                RaisePropertyChanged("UserList");
            }
        }
        /// <summary>
        /// 选中的卡类型
        /// </summary>
        public MemberTypeModel SelectMemberType {
            get { return _selectMemberType; }
            set { _selectMemberType = value;
                RaisePropertyChanged("SelectMemberType");
            }
        }
        /// <summary>
        /// 选中的营销员
        /// </summary>
        private UsersModel _selectedUser;
        /// <summary>
        /// 选中的营销员
        /// </summary>
        public UsersModel SelectedUser {
            get { return _selectedUser; }
            set{ _selectedUser = value;
                RaisePropertyChanged("SelectedUser");
            }
        }
        /// <summary>
        /// 验证是否通过
        /// </summary>
        private bool _isValid;
        /// <summary>
        /// 验证是否通过
        /// </summary>
        public bool IsValid {
            get {
                return _isValid;
            }
            set {
                // Returns early on an unchanged value, so no notification is raised.
                // ExecuteCommandSave does nothing while this is false.
                if (value.Equals(_isValid)) return;
                _isValid = value;
                RaisePropertyChanged("IsValid");
            }
        }
        /// <summary>
        /// 会员
        /// </summary>
        private MemberModel _member;

        /// <summary>
        /// 会员
        /// </summary>
        public MemberModel Member {
            get {
                // Never returns null: reading an unset member creates an empty MemberModel and
                // keeps it.
                return _member ?? (_member = new MemberModel());
            }
            set {
                _member = value;
                RaisePropertyChanged("Member");
            }
        }
        /// <summary>
        /// 宾客
        /// </summary>
        private GuestModel _tuGuestModelItem;
        /// <summary>
        /// 宾客
        /// </summary>
        public GuestModel GuestModelItem {
            get {
                // Like Member, reading an unset guest creates and keeps an empty GuestModel.
                return _tuGuestModelItem ?? (_tuGuestModelItem = new GuestModel());
            }
            set {
                _tuGuestModelItem = value;
                RaisePropertyChanged("GuestModelItem");
            }
        }

        /// <summary>
        /// 注销会员
        /// </summary>
        private bool _isMemberNotCanceled;
        /// <summary>
        /// 注销会员
        /// </summary>
        public bool IsMemberNotCanceled {
            get { return _isMemberNotCanceled; }
            set { _isMemberNotCanceled = value;
                RaisePropertyChanged("IsMemberNotCanceled");
                // Asks WPF, on the UI thread, to re-query CanExecute, so the commands that
                // CheckMemberIsCanceled gates turn on or off as soon as the state changes.
                Application.Current.Dispatcher.Invoke(new Action(() => {
                    CommandManager.InvalidateRequerySuggested();
                }));
            }
        }

        /// <summary>
        /// 性别：男
        /// </summary>
        private bool _isSex;
        /// <summary>
        /// 性别：男
        /// </summary>
        public bool IsSex {
            get {
                return _isSex;

            }
            set {
                _isSex = value;
                RaisePropertyChanged("IsSex");

                // Checking male clears female. The female setter then receives false and does not
                // call back, so the pair never ends up both true and the mutual calls stop after
                // one step.
                if (IsSex) {
                    IsSexGrid = false;
                }
            }
        }

        /// <summary>
        /// 性别：女
        /// </summary>
        private bool _isSexGrid;
        /// <summary>
        /// 性别：女
        /// </summary>
        public bool IsSexGrid {
            get {
                return _isSexGrid;
            }
            set {
                _isSexGrid = value;
                RaisePropertyChanged("IsSexGrid");

                // Mirror of IsSex: checking female clears male, and the call chain stops because
                // the male setter receives false.
                if (IsSexGrid) {
                    IsSex = false;
                }
            }
        }
        /// <summary>
        /// 会员是否挂失
        /// </summary>
        private bool _isLost;
        /// <summary>
        /// 会员是否挂失
        /// </summary>
        public bool IsLost {
            get { return _isLost; }
            set { _isLost = value;
                RaisePropertyChanged("IsLost");
                // The lost-button caption is derived from IsLost, so it is notified as well.
                RaisePropertyChanged("LoseMemberButtonText");
            }
        }

        /// <summary>
        /// 会员是否注销
        /// </summary>
        private bool _isCanceled;
        /// <summary>
        /// 会员是否注销
        /// </summary>
        public bool IsCanceled {
            get { return _isCanceled; }
            set { _isCanceled = value;
                RaisePropertyChanged("IsCanceled");
                // The cancel-button caption is derived from IsCanceled, so it is notified as well.
                RaisePropertyChanged("CancelMemberButtonText");
            }
        }

        /// <summary>
        /// 会员注销
        /// </summary>
        public string CancelMemberButtonText {
            get {
                // The caption names the action the cancel command will take next: restore for a
                // canceled member, cancel otherwise.
                return IsCanceled ? @"恢复" : @"注销";
            }
        }

        /// <summary>
        /// 会员挂失
        /// </summary>
        public string LoseMemberButtonText {
            get {
                // The caption names the next lost-state action: unblock a lost card, otherwise
                // report it lost.
                return IsLost ? @"解挂" : @"挂失";
            }
        }
        #endregion
        #region 记录
        #region 变量

        /// <summary>
        /// 付款集合
        /// </summary>
        private List<HUnitAccount> _thUnitAccountList;

        /// <summary>
        /// 付款集合
        /// </summary>
        public List<HUnitAccount> ThUnitAccountList {
            get { return _thUnitAccountList; }
            set {
                _thUnitAccountList = value;
                RaisePropertyChanged("ThUnitAccountList");
            }
        }
        /// <summary>
        /// 消费集合
        /// </summary>
        private List<MemberCardPayModel> _cardConsumeDetailList;
        /// <summary>
        /// 消费集合
        /// </summary>
        public List<MemberCardPayModel> CardConsumeDetailList {
            get { return _cardConsumeDetailList; }
            set { _cardConsumeDetailList = value;
                RaisePropertyChanged("CardConsumeDetailList");
            }
        }
        /// <summary>
        /// 消费明细集合
        /// </summary>
        private List<MemberConsumeModel> _tuHistoryOrderList;
        /// <summary>
        /// 消费明细集合
        /// </summary>
        public List<MemberConsumeModel> TuHistoryOrderList {
            get { return _tuHistoryOrderList; }
            set { _tuHistoryOrderList = value;
                RaisePropertyChanged("TuHistoryOrderList");
            }
        }

        /// <summary>
        /// 积分集合
        /// </summary>
        private List<MPointLog> _tmPointLogList;

        /// <summary>
        /// 积分集合
        /// </summary>
        public List<MPointLog> TmPointLogList {
            get { return _tmPointLogList; }
            set { _tmPointLogList = value;
                RaisePropertyChanged("TmPointLogList");
            }
        }

        /// <summary>
        /// 升级记录集合
        /// </summary>
        private List<TMPromotionLog> _tmPromotionLogList;

        /// <summary>
        /// 升级记录集合
        /// </summary>
        public List<TMPromotionLog> TmPromotionLogList
        {
            get { return _tmPromotionLogList; }
            set { _tmPromotionLogList = value;
                RaisePropertyChanged("TmPromotionLogList");
            }
        }

        /// <summary>
        /// 换卡记录集合
        /// </summary>
        private List<TMChangeCardLog> _tmChangeCardLogList;

        /// <summary>
        /// 换卡记录集合
        /// </summary>
        public List<TMChangeCardLog> TmChangeCardLogList
        {
            get { return _tmChangeCardLogList; }
            set { _tmChangeCardLogList = value;
                RaisePropertyChanged("TmChangeCardLogList");
            }
        }

        /// <summary>
        /// 积分兑换记录集合
        /// </summary>
        private List<MPointExchangeLog> _tmPointExchangeLogList;

        /// <summary>
        /// 积分兑换记录集合
        /// </summary>
        public List<MPointExchangeLog> TmPointExchangeLogList
        {
            get { return _tmPointExchangeLogList; }
            set { _tmPointExchangeLogList = value;
                RaisePropertyChanged("TmPointExchangeLogList");
            }
        }
        /// <summary>
        /// 积分兑换房券记录集合
        /// </summary>
        private List<THEventPointExchRoomLog> _tmPointExchRoomDetailList;
        /// <summary>
        /// 积分兑换房券记录集合
        /// </summary>
        public List<THEventPointExchRoomLog> TmPointExchRoomDetailList {
            get { return _tmPointExchRoomDetailList; }
            set { _tmPointExchRoomDetailList = value;
                RaisePropertyChanged("TmPointExchRoomDetailList");
            }
        }
        #endregion
        #region getset

        /// <summary>
        /// 储值总计
        /// </summary>
        private decimal? _consumeMoney;
        /// <summary>
        /// 储值总计
        /// </summary>
        public decimal? ConsumeMoney {
            get { return _consumeMoney; }
            set {
                _consumeMoney = value;
                RaisePropertyChanged("ConsumeMoney");
            }
        }

        /// <summary>
        /// 储值卡消费总计
        /// </summary>
        private decimal? _cardConsumeDetailObcMoney;
        /// <summary>
        /// 储值卡消费总计
        /// </summary>
        public decimal? CardConsumeDetailObcMoney {
            get { return _cardConsumeDetailObcMoney; }
            set { _cardConsumeDetailObcMoney = value;
                RaisePropertyChanged("CardConsumeDetailObcMoney");
            }
        }

        /// <summary>
        /// 消费明细总计
        /// </summary>
        private decimal? _tuHistoryOrderObcMoney;
        /// <summary>
        /// 消费明细总计
        /// </summary>
        public decimal? TuHistoryOrderObcMoney {
            get { return _tuHistoryOrderObcMoney; }
            set { _tuHistoryOrderObcMoney = value;
                RaisePropertyChanged("TuHistoryOrderObcMoney");
            }
        }
        /// <summary>
        /// 积分总计
        /// </summary>
        private decimal? _tmPointLogObcMoney;
        /// <summary>
        /// 积分总计
        /// </summary>
        public decimal? TmPointLogObcMoney
        {
            get { return _tmPointLogObcMoney; }
            set
            {
                _tmPointLogObcMoney = value;
                RaisePropertyChanged("TmPointLogObcMoney");
            }
        }

        /// <summary>
        /// 积分兑换总计
        /// </summary>
        private decimal? _tmpointExchangeTotal;
        /// <summary>
        /// 积分兑换总计
        /// </summary>
        public decimal? TMPointExchangeTotal
        {
            get { return _tmpointExchangeTotal; }
            set
            {
                _tmpointExchangeTotal = value;
                RaisePropertyChanged("TMPointExchangeTotal");
            }
        }

        #endregion
        #region method
        /// <summary>
        /// 会员续储值记录
        /// </summary>
        /// <param name="tuMember"></param>
        /// <returns></returns>
        public void GetRechargeLogList(MemberModel tuMember) {
            try {
                #region 其他会员储值

                // The recharge history is the set of unit-account entries for the member's account
                // number with customer type 2 and business type "YW-CZ".
                var huaas = HotelConnect.SearchHUnitAccount(new HUnitAccount {
                    CustomAcc = tuMember.AccNo,
                    CustomType = 2,
                    BusinessType = "YW-CZ"
                }); 

                // Sites and users are read once before the loop, so each entry's names are
                // resolved in memory rather than with a query per row.
                var hotellist = SysConnect.SearchBusinessSite(new BusinessSiteInfoModel());
                
                var hUsers = SysConnect.SearchHUser(new THUser());

                var entitylist = new List<HUnitAccount>();
                foreach (var item in huaas)
                {
                    // For an entry whose hotel code is known, the name is first the SiteName of
                    // the site matching both hotel and site code. Failing that, it is the Name of
                    // an entry whose HotelCode equals both the item's HotelCode and its SiteCode,
                    // or null when there is none. Entries with an unknown hotel keep the HotelName
                    // they arrived with.
                    if (hotellist.Any(x => x.HotelCode == item.HotelCode))
                    {
                        var hname = hotellist.FirstOrDefault(x => x.HotelCode == item.HotelCode && x.SiteCode == item.SiteCode);
                        if (hname != null) {
                            item.HotelName = hname.SiteName;
                        } else {
                            item.HotelName = hotellist.FirstOrDefault(x => x.HotelCode == item.HotelCode&&x.HotelCode==item.SiteCode)?.Name;
                        }
                    }

                    // Replaces the creator's user id with that user's name when a match exists.
                    // Unmatched ids are left as ids.
                    if (hUsers.Any(x => x.UserId == item.Creater))
                    {
                         item.Creater = hUsers.FirstOrDefault(x => x.UserId == item.Creater)?.Name;
                    }
                    
                    entitylist.Add(item);
                }


                // Newest entries come first.
                ThUnitAccountList = entitylist.OrderByDescending(x=>x.Time).ToList();
                #endregion
                #region 主体会员储值

                // Sums Money over all entries; for example, 200 and 300 give 500, and an empty
                // list gives 0.
                ConsumeMoney = ThUnitAccountList.Sum(x => x.Money);
                #endregion
            } catch (Exception err) {
                // This method runs on the background task, so the warning box is raised through
                // the dispatcher on the UI thread.
                Application.Current.Dispatcher.Invoke(new Action(() => {
                    NotificationShow.ShowWarningBox(err.Message);
                }));

            }
        }


        /// <summary>
        /// 会员储值消费记录
        /// </summary>
        /// <param name="member"></param>
        /// <returns></returns>
        private void GetCardConsumeDetailList(MemberModel member) {
            try {
                // Card payments are looked up by archive number, with IsReport set on the query.
                var scsCardConsumeDetailList = SysConnect.SelectMemberCardPayDetail(new MemberCardPayModel()
                {
                    ArchivesNo = member.ArchivesNo,IsReport = true
                });
                CardConsumeDetailList = scsCardConsumeDetailList;
                // The payment total is 0 when there are no payments.
                CardConsumeDetailObcMoney = CardConsumeDetailList.Sum(x => x.Money);
            } catch (Exception err) {
                Application.Current.Dispatcher.Invoke(new Action(() => {
                    NotificationShow.ShowWarningBox(err.Message);
                }));
            }
        }

        /// <summary>
        /// 客户历史订单
        /// </summary>
        /// <returns></returns>
        public void GetCustList(MemberModel uMember) {
            try {
                // Order history is keyed by the member's account number, not by archive number or
                // Id.
                TuHistoryOrderList = SysConnect.SelectAllMemberConsumeDetail(new MemberConsumeModel {
                    MemberNo = uMember.AccNo,
                });

                // Sums OrderMoney over all orders; for example, orders of 80 and 120 give 200.
                TuHistoryOrderObcMoney = TuHistoryOrderList.Sum(x => x.OrderMoney);

            } catch (Exception err) {
                Application.Current.Dispatcher.Invoke(new Action(() => {
                    NotificationShow.ShowWarningBox(err.Message);
                }));
            }

        }
        /// <summary>
        /// 积分记录
        /// </summary>
        ///<param name="tuMember"></param>
        /// <returns></returns>
        public void GetPointLogList(MemberModel tuMember) {
            try {
                
                // The point log is keyed by archive number.
                TmPointLogList = SysConnect.SearchMPointLog(new MPointLog { ArchivesNo = tuMember.ArchivesNo });

                // Sums Point over all log entries; for example, entries of 100 and 50 give 150.
                TmPointLogObcMoney = TmPointLogList.Sum(x => x.Point);
            } catch (Exception err) {
                Application.Current.Dispatcher.Invoke(new Action(() => {
                    NotificationShow.ShowWarningBox(err.Message);
                }));
            }
        }

        /// <summary>
        /// 升级记录
        /// </summary>
        /// <param name="uMember"></param>
        /// <returns></returns>
        public void GetPromotionLogList(MemberModel uMember)
        {
            try
            {
                // The promotion and card-change logs are keyed by member Id, and neither produces
                // a total.
                TmPromotionLogList = SysConnect.SearchMPromotionLog(new TMPromotionLog {MemberId = uMember.Id});
            }
            catch (Exception err)
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    NotificationShow.ShowWarningBox(err.Message);
                }));
            }
        }

        /// <summary>
        /// 换卡记录
        /// </summary>
        /// <param name="uMember"></param>
        /// <returns></returns>
        public void GetChangeCardLogList(MemberModel uMember)
        {
            try
            {
                TmChangeCardLogList = SysConnect.SearchTMChangeCardLog(new TMChangeCardLog { MemberId = uMember.Id });
            }
            catch (Exception err)
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    NotificationShow.ShowWarningBox(err.Message);
                }));
            }
        }

        /// <summary>
        /// 积分兑换记录
        /// </summary>
        /// <param name="uMember"></param>
        /// <returns></returns>
        public void GetPointExchangedLogList(MemberModel uMember)
        {
            try
            {
                TmPointExchangeLogList = SysConnect.SearchMPointExchangeLog(new MPointExchangeLog
                {
                    MemberID = uMember.Id
                },null);


                // Entries without UsePoint count as 0; for example, 50, null and 20 give 70.
                TMPointExchangeTotal = TmPointExchangeLogList.Sum(x => x.UsePoint ?? 0);
            }
            catch (Exception err)
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    NotificationShow.ShowWarningBox(err.Message);
                }));
            }
        }
        /// <summary>
        /// 积分兑换房券记录
        /// </summary>
        /// <param name="uMember"></param>
        /// <returns></returns>
        public void GetPointExchRoomDetailList(MemberModel uMember) {
            try {
                // The room-voucher log is queried by account number only when the user's business
                // source equals 1. Otherwise the list is set to empty, so the view shows no rows
                // instead of holding a null list.
                if (UserCommon.StockUsers.GetStockUser().BusinessSource == 1) {
                    var log = new THEventPointExchRoomLog { AccNo = uMember.AccNo }; 
                    TmPointExchRoomDetailList = HotelConnect.QueryTHEventPointExchRoomLog(log);
                } else {
                    TmPointExchRoomDetailList = new List<THEventPointExchRoomLog>();
                }
            } catch (Exception err) {
                Application.Current.Dispatcher.Invoke(new Action(() => {
                    NotificationShow.ShowWarningBox(err.Message);
                }));
            }
        }
        #endregion
        #endregion
        #region 命令
        /// <summary>
        /// 保存
        /// </summary>
        private RelayCommand _commandSave;

        /// <summary>
        /// 保存
        /// </summary>
        public RelayCommand CommandSave {
            // Save and cancel have no CanExecute, so they stay available for a canceled member.
            get { return _commandSave ??(_commandSave =   new RelayCommand(ExecuteCommandSave)); }
        }
        /// <summary>
        /// 取消
        /// </summary>
        private RelayCommand _commandCancel;
        /// <summary>
        /// 取消
        /// </summary>
        public RelayCommand CommandCancel {
            get { return _commandCancel ??
                  (_commandCancel = new RelayCommand(ExecuteCommandCancel)); }
        }
        /// <summary>
        /// 积分兑换
        /// </summary>
        private RelayCommand _commandPointExchange;
        /// <summary>
        /// 积分兑换
        /// </summary>
        public RelayCommand CommandPointExchange {
            get {
                // Gated by CheckMemberIsCanceled, as are the other dialog commands below that pass
                // it: they are disabled while the member is canceled.
                return _commandPointExchange ?? (_commandPointExchange = new RelayCommand(ExecuteCommandPointExchange,CheckMemberIsCanceled));
            }
        }

        /// <summary>
        /// 积分兑换房券
        /// </summary>
        private RelayCommand _commandPointExchangeRoom;
        /// <summary>
        /// 积分兑换房券
        /// </summary>
        public RelayCommand CommandPointExchangeRoom {
            get {
                return _commandPointExchangeRoom ?? (_commandPointExchangeRoom = new RelayCommand(ExecuteCommandPointExchangeRoom,CheckMemberIsCanceled));
            }
        }

        /// <summary>
        /// 升级
        /// </summary>
        private RelayCommand _commandPromotion;
        /// <summary>
        /// 升级
        /// </summary>
        public RelayCommand CommandPromotion
        {
            get
            {
                return _commandPromotion ?? (_commandPromotion = new RelayCommand(ExecuteCommandPromotion, CheckMemberIsCanceled));
            }
        }
        /// <summary>
        /// 换卡
        /// </summary>
        private RelayCommand _commandChangeCard;
        /// <summary>
        /// 换卡
        /// </summary>
        public RelayCommand CommandChangeCard {
            get {
                return _commandChangeCard ?? (_commandChangeCard = new RelayCommand(ExecuteCommandChangeCard,CheckMemberIsCanceled));
            }
        }
        /// <summary>
        /// 补卡
        /// </summary>
        private RelayCommand _commandReissueCard;

        /// <summary>
        /// 补卡
        /// </summary>
        public RelayCommand CommandReissueCard {
            get {
                return _commandReissueCard ?? (_commandReissueCard = new RelayCommand(ExecuteCommandReissueCard,CheckMemberIsCanceled));
            }
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        private RelayCommand _commandChangePassword;
        /// <summary>
        /// 修改密码
        /// </summary>
        public RelayCommand CommandChangePassword {
            get {
                return _commandChangePassword ?? (_commandChangePassword = new RelayCommand(ExecuteCommandChangePassword,CheckMemberIsCanceled));
            }
        }
        /// <summary>
        /// 储值
        /// </summary>
        private RelayCommand _commandRechage;

        /// <summary>
        /// 储值
        /// </summary>
        public RelayCommand CommandRecharge {
            get {
                return _commandRechage ?? (_commandRechage = new RelayCommand(ExecuteCommandRecharge,CheckMemberIsCanceled));
            }
        }
        /// <summary>
        /// 提现
        /// </summary>
        private RelayCommand _commandCashOut;
        /// <summary>
        /// 提现
        /// </summary>
        public RelayCommand CommandCashOut {
            get {
                return _commandCashOut ?? (_commandCashOut = new RelayCommand(ExecuteCommandCashOut,CheckMemberIsCanceled));
            }
        }

        /// <summary>
        /// 积分增减
        /// </summary>
        private RelayCommand _commandAddOrMinusPoint;

        /// <summary>
        /// 积分增减
        /// </summary>
        public RelayCommand CommandAddOrMinusPoint {
            get {
                return _commandAddOrMinusPoint ?? (_commandAddOrMinusPoint = new RelayCommand(ExecuteCommandAddOrMinusPoint,CheckMemberIsCanceled));
            }
        }
        /// <summary>
        /// 注销
        /// </summary>
        private RelayCommand _commandCancelMember;
        /// <summary>
        /// 注销
        /// </summary>
        public RelayCommand CommandCancelMember {
            get {
                // Not gated, so a canceled member can still be restored through this command.
                return _commandCancelMember ?? (_commandCancelMember = new RelayCommand(ExecuteCommandCancelMember));
            }
        }

        /// <summary>
        /// 挂失
        /// </summary>
        private RelayCommand _commandLoseMember;
        /// <summary>
        /// 挂失
        /// </summary>
        public RelayCommand ComandLostMember {
            get {
                // Gated, so a canceled member cannot be reported lost or unblocked.
                return _commandLoseMember ?? (_commandLoseMember = new RelayCommand(ExecuteComandLostMember,CheckMemberIsCanceled));
            }
        }
        /// <summary>
        /// 打印
        /// </summary>
        private RelayCommand _commandRePrint;
        /// <summary>
        /// 打印
        /// </summary>
        public RelayCommand CommandRePrint {
            get {
                // Reprint is not gated and works in any member state.
                return _commandRePrint ?? (_commandRePrint = new RelayCommand(ExecuteCommandRePrint));
            }
        }

        #endregion

        #region 命令对应

        /// <summary>
        /// 宿主窗口
        /// </summary>
        private readonly Window _hostView;

        /// <summary>
        /// Platform code of the logged-in user. It is fixed in the constructor and reused by the
        /// permission checks in the commands.
        /// </summary>
        private short Paltform;

        /// <summary>
        /// 检查
        /// </summary>
        /// <returns></returns>
        private bool Validate() {
            // A null SelectMemberType shows the same warning as a missing type code.
            if (SelectMemberType?.TypeCode == null) {
                // A null selection and the "全部" entry, which has no TypeCode, both stop the save
                // here.
                NotificationShow.ShowWarningBox(@"请选择卡类型！");
                return false;
            }
            // The expiry date is required; a missing one stops the save.
            if (Member.InvalidDate == null) {
                NotificationShow.ShowWarningBox(@"失效日期不能为空！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 修改会员状态
        /// </summary>
        /// <returns></returns>
        private bool UpdateMemberStatus(MemberModel member) {
            // Shows success only when the server confirms the update. A false result returns false
            // without a message, and an exception is shown as a warning and also returns false.
            // Callers change local state only on true.
            try {
                if (SysConnect.UpdateMember(member)) {
                    NotificationShow.ShowSuccessBox(Constants.SUCCESS);
                    return true;
                }
                return false;
            } catch (Exception e) {
                NotificationShow.ShowWarningBox(e.Message);
                return false;
            }
        }

        /// <summary>
        /// 检查会员是否注销
        /// </summary>
        /// <returns></returns>
        private bool CheckMemberIsCanceled() {
            // IsMemberNotCanceled follows IsCanceled on load and on cancel or restore, so these
            // commands are off for a canceled member.
            return IsMemberNotCanceled;
        }

        /// <summary>
        /// 积分兑换
        /// </summary>
        private void ExecuteCommandPointExchange() {

            // ShowDialog blocks until the dialog closes, so the refresh below sees the dialog's
            // changes.
            var wd = new PointExchangeActionView(Member) { Owner = _hostView };
            wd.ShowDialog(); 

            // Reloads the member by card number and restarts the background history load, so
            // balances and logs changed in the dialog appear.
            LoadMemberAndGuestData(Member.CardNo);
            LoadExtendData();
        }
        /// <summary>
        /// 积分兑换房券
        /// </summary>
        private void ExecuteCommandPointExchangeRoom() {
            if(Member==null)
                return;
            // Re-reads the member by Id from the server, so state and expiry are checked against
            // current data rather than the copy loaded earlier.
            var member = SysConnect.SearchMemberRelatedInfo(new MemberModel { Id = Member.Id});
            if (!member.Any())
                return;
            // Only a member in the Normal state may exchange; a lost or canceled member gets the
            // ISVAILD warning.
            if (member[0].MemberState != (int)TUMemberStateEnum.Normal) {
                NotificationShow.ShowWarningBox(Constants.ISVAILD);
                return; 
            }
            // A card counts as expired when its expiry time is before now. For example, an expiry
            // of yesterday is refused, while one later today is accepted.
            if (member[0].InvalidDate < DateTime.Now) {
                NotificationShow.ShowWarningBox(Constants.ISOVERDUE);
                return;
            }

            // The dialog works on the freshly read member, not on the bound copy.
            var wd = new PointExchangRoomView(member.FirstOrDefault()) { Owner = _hostView };
            wd.ShowDialog();

            LoadMemberAndGuestData(Member.CardNo);
            LoadExtendData();
        }

        /// <summary>
        /// Applies the same state and expiry checks as the room exchange. It also needs at least
        /// one promotion rule whose old type code equals the member's current type.
        /// </summary>
        private void ExecuteCommandPromotion()
        {
            if(this.Member==null)
                return;
            var member = SysConnect.SearchMemberRelatedInfo(new MemberModel { Id = this.Member.Id});
            if (!member.Any())
                return;

            if (member[0].MemberState != (int)TUMemberStateEnum.Normal)
            {
                NotificationShow.ShowWarningBox(Constants.ISVAILD);
                return;
            }
            if (member[0].InvalidDate < DateTime.Now)
            {
                NotificationShow.ShowWarningBox(Constants.ISOVERDUE);
                return;
            }

            var types = SysConnect.SearchMPromotionrule(new TMPromotionrule
            {
               Oldtypecode = member[0].MemberType
            });
            // With no rule for this type, no dialog opens and the user is told so.
            if (types.Count==0)
            {
                NotificationShow.ShowWarningBox(@"本会员级别暂未设置升级规则");
                return;
            }

            var wd = new MemberPromotionView(member.FirstOrDefault(), types) { Owner = _hostView };
            wd.ShowDialog();

            LoadMemberAndGuestData(Member.CardNo);
            LoadExtendData();
        }


        /// <summary>
        /// 保存
        /// </summary>
        public void ExecuteCommandSave() {
            // Validate shows its own warning. A false IsValid returns without any message.
            if (Validate()) {
                if (IsValid) {
                    //保存会员和宾客信息
                    #region 基本信息修改日志
                    var pinyin = new GetPingyin();
                    // Guest fields are copied from the member before saving, so both records
                    // agree. The spell field is the pinyin of the trimmed name.
                    GuestModelItem.Name = Member.Name.Trim();
                    GuestModelItem.Spell = pinyin.Convert(Member.Name.Trim(), false);
                    GuestModelItem.Mobile = Member.Tel;
                    GuestModelItem.CarNo = Member.CardNo;
                    GuestModelItem.Remark = Member.Remark;
                    // The log is built while Member.MemberType and TypeName still hold the stored
                    // type, before the selection overwrites them. For example, stored type A with
                    // B selected gives a log from A to B; an unchanged type gives no log.
                    TMPromotionLog promotionLog = null;
                    if (Member.MemberType != SelectMemberType.TypeCode) {
                        // The log code is a server serial number for the PROM constant.
                        var docno = SysConnect.GetSerialNo(Constants.PROM);
                        promotionLog = new TMPromotionLog {
                            MemberId = Member.Id,
                            OldCardType = Member.TypeName,
                            NewCardType = SelectMemberType.TypeName,
                            CardNumber = Member.CardNo,
                            Remark = "手动修改",
                            Point = null,
                            Money = null,
                            LogCode = docno,
                            PromotionTime = DateTime.Now,
                            Operator = UserCommon.StockUsers.GetStockUser().UserId,
                            SiteCode = UserCommon.StockUsers.GetStockUser().SiteCode,
                            HotelCode = UserCommon.StockUsers.GetStockUser().HotelCode,
                            BusinessSource = UserCommon.StockUsers.GetStockUser().BusinessSource,
                        };
                    }
                    #endregion

                    Member.Name = Member.Name.Trim();
                    Member.MemberType = SelectMemberType.TypeCode;
                    // Saving with the placeholder selected writes null.
                    Member.Salesman = SelectedUser.UserId;
                    // Sex is written only when one option is checked.
                    if (IsSex) {
                        GuestModelItem.Sex = 1;
                    } else if (IsSexGrid) {
                        GuestModelItem.Sex = 2;
                    }

                    // Member and guest are saved in one call, and the returned number decides the
                    // outcome.
                    var memberOrguestID = SysConnect.UpdateMemberGuest(Member, GuestModelItem); //卡Id

                    // Only a positive result counts as saved. The promotion log is written after
                    // that, so a type change is logged only once the member is stored. The
                    // "CloseAddMemberUser" message then goes out through the default messenger.
                    if (memberOrguestID > 0) {
                        if (promotionLog != null) {
                            SysConnect.SaveMPromotionLog(promotionLog);
                        }
                        NotificationShow.ShowSuccessBox(@"成功！");
                        Messenger.Default.Send("CloseAddMemberUser");
                    } else if (memberOrguestID == -3) {
                        NotificationShow.ShowWarningBox(@"手机号已存在，保存失败！");
                    } else if (memberOrguestID == -4) {
                        NotificationShow.ShowWarningBox(@"身份证号已存在，保存失败！");
                    } else {
                        NotificationShow.ShowErrorBox(@"失败！");
                    }
                }
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void ExecuteCommandCancel() {
            // Closes the host window passed to the public constructor.
            _hostView.Close();
        }

        /// <summary>
        /// 换卡
        /// </summary>
        private void ExecuteCommandChangeCard() {
            if (Member == null)
                return;
            // Re-reads the member by hotel code, archive number and Id.
            var member = SysConnect.SearchMemberRelatedInfo(new MemberModel { HotelCode=Member.HotelCode,  ArchivesNo = Member.ArchivesNo, Id = Member.Id });
            if (!member.Any())
                return;

            // Only a Normal member can change cards; expiry is not checked here.
            if (member[0].MemberState != (int)TUMemberStateEnum.Normal) {
                NotificationShow.ShowWarningBox(Constants.ISVAILD);
                return;
            }

            var m = member[0];
            var change = new ChangCardView();
            change.Init(m);
            change.Owner = _hostView;
            change.ShowDialog();
            // When the dialog sets _isRef, the card number is read again so that the reload below
            // searches by the number now stored on the server. Otherwise the reload uses the
            // number read before the dialog.
            if (change._isRef) {
                var member1 = SysConnect.SearchMemberRelatedInfo(new MemberModel { HotelCode = m.HotelCode, ArchivesNo = m.ArchivesNo, Id = m.Id });
                // If the second read finds nothing, the method returns without refreshing the
                // screen.
                if (!member1.Any())
                    return;

                m.CardNo = member1[0].CardNo;
            }
            LoadMemberAndGuestData(m.CardNo);
            LoadExtendData();
        }
        /// <summary>
        /// 补卡
        /// </summary>
        private void ExecuteCommandReissueCard() {
            // Unlike card change, reissue checks neither state nor expiry. The reload afterwards
            // uses the card number loaded before the dialog.
            if (Member == null)
                return;
            var member = SysConnect.SearchMemberRelatedInfo(new MemberModel { HotelCode = Member.HotelCode, ArchivesNo = Member.ArchivesNo, Id = Member.Id });
            if (!member.Any())
                return;

            var m = member[0];
            var change = new ReissueCardView();
            change.Init(m);
            change.Owner = _hostView;
            change.ShowDialog();


            LoadMemberAndGuestData(Member.CardNo);
            LoadExtendData();
        }
        /// <summary>
        /// 修改密码
        /// </summary>
        private void ExecuteCommandChangePassword() {

            // A user without their platform's own code gets a VerifyAuthority dialog that accepts
            // either code. Closing it without success aborts the command. A user on any other
            // platform skips this check entirely.
            if (Paltform == (int)BusinessSourceEnum.CYSource &&! UserCommon.StockUsers.VerifyRolePerm(Constants.CYTSQX0046) ||
                Paltform == (int)BusinessSourceEnum.PMSSource &&! UserCommon.StockUsers.VerifyRolePerm("TSQX0022"))
            {

                var wnd = new VerifyAuthority(new string[] { Constants.CYTSQX0046, "TSQX0022" }, UserCommon.StockUsers.GetStockUser().HotelCode) { Owner = _hostView };
                wnd.ShowDialog();

                if (!wnd.IsSuccess)
                {

                    return;
                }
            }


            var member = SysConnect.SearchMemberRelatedInfo(new MemberModel { HotelCode = Member.HotelCode, ArchivesNo = Member.ArchivesNo, Id = Member.Id});
            if (!member.Any())
                return;
            // The state check comes after authorization, so a non-Normal member is reported only
            // after the permission step.
            if (member[0].MemberState != (int)TUMemberStateEnum.Normal) {
                NotificationShow.ShowWarningBox(Constants.ISVAILD);
                return;
            }



            var m = member[0];
            var req = new ChangPassWordView();
            req.Init(m);
            req.Owner = _hostView;
            req.ShowDialog();

            LoadMemberAndGuestData(Member.CardNo);
            LoadExtendData();
        }

        /// <summary>
        /// 储值 
        /// </summary>
        private void ExecuteCommandRecharge() {

            // The first member type with the member's type code must allow recharge. A Recharge
            // value of 0 refuses before any permission check.
            if (SysConnect.SearchMemberType(new MemberTypeModel { TypeCode = Member.MemberType }).First().Recharge == 0) {
                NotificationShow.ShowWarningBox("该会员不允许充值");
                return;
            }



            // The same authorization pattern as password change, with recharge permission codes.
            if (Paltform == (int)BusinessSourceEnum.CYSource &&! UserCommon.StockUsers.VerifyRolePerm(Constants.CYTSQX0047) ||
                Paltform == (int)BusinessSourceEnum.PMSSource &&! UserCommon.StockUsers.VerifyRolePerm("TSQX0017"))
            {

                var wnd = new VerifyAuthority(new string[] { Constants.CYTSQX0047, "TSQX0017" }, UserCommon.StockUsers.GetStockUser().HotelCode) { Owner = _hostView };
                wnd.ShowDialog();

                if (!wnd.IsSuccess)
                {

                    return;
                }
            }


            var wd = new RechargeActionView(Member.CardNo, 0) { Owner = _hostView };
            wd.ShowDialog();

            LoadMemberAndGuestData(Member.CardNo);
            LoadExtendData();
        }
        /// <summary>
        /// 提现
        /// </summary>
        private void ExecuteCommandCashOut() {
            // A CashOut value of 0 on the member's type refuses withdrawal.
            if (SysConnect.SearchMemberType(new MemberTypeModel { TypeCode = Member.MemberType }).First().CashOut == 0) {
                NotificationShow.ShowWarningBox("该会员不允许提现");
                return;
            }

            // Unlike the other commands, there is no authorization dialog. The user must hold
            // their own platform's code, and a user on any other platform is always refused.
            if (!(Paltform == (int)BusinessSourceEnum.CYSource && UserCommon.StockUsers.VerifyRolePerm(Constants.CYTSQX0061) ||
                Paltform == (int)BusinessSourceEnum.PMSSource && UserCommon.StockUsers.VerifyRolePerm("TSQX0094")))
            {
              

                NotificationShow.ShowWarningBox("您没有提现权限！");
                return;
            }

            var wd = new CashOutView(Member) { Owner = _hostView };
            wd.ShowDialog();

            LoadMemberAndGuestData(Member.CardNo);
            LoadExtendData();
        }



        /// <summary>
        /// 积分增减
        /// </summary>
        private void ExecuteCommandAddOrMinusPoint() {



            // Authorization comes before the member is re-read, so a refused user causes no server
            // query.
            if (Paltform == (int)BusinessSourceEnum.CYSource &&! UserCommon.StockUsers.VerifyRolePerm(Constants.CYTSQX0048) ||
                Paltform == (int)BusinessSourceEnum.PMSSource &&! UserCommon.StockUsers.VerifyRolePerm("TSQX0057"))
            {

                var wnd = new VerifyAuthority(new string[] { Constants.CYTSQX0048, "TSQX0057"}, UserCommon.StockUsers.GetStockUser().HotelCode) { Owner = _hostView };
                wnd.ShowDialog();

                if (!wnd.IsSuccess)
                {
                    return;
                }
            }
         

            if (Member == null)
                return;
            var member = SysConnect.SearchMemberRelatedInfo(new MemberModel {Id = Member.Id});
            if (!member.Any())
                return;
            if (member[0].MemberState != (int)TUMemberStateEnum.Normal) {
                NotificationShow.ShowWarningBox(Constants.ISVAILD);
                return;
            }

            // The dialog receives the whole result list, not only its first entry.
            var wd = new AddOrMinusPointsView(member) { Owner = _hostView };
            wd.ShowDialog();

            LoadMemberAndGuestData(Member.CardNo);
            LoadExtendData();
        }
        /// <summary>
        /// 注销会员
        /// </summary>
        private void ExecuteCommandCancelMember() {
            // Cancel/restore needs the permission outright; there is no authorization dialog.
            if (Paltform == (int)BusinessSourceEnum.CYSource && !UserCommon.StockUsers.VerifyRolePerm(Constants.CYTSQX0023) ||
                Paltform == (int)BusinessSourceEnum.PMSSource && !UserCommon.StockUsers.VerifyRolePerm("TSQX0003")) {
                NotificationShow.ShowWarningBox("该用户没有此权限！");
                return;
            }
            if (Member == null)
                return;
            var member = SysConnect.SearchMemberRelatedInfo(new MemberModel { Id = Member.Id });
            if (!member.Any())
                return;


            var m = member[0];

            // The operation record is prepared before branching. Its description is filled in, and
            // the record saved, only after a successful status update.
            var model = new YUOperation();
            model.OperationType = @"会员异动";
            model.Creater = UserCommon.StockUsers.GetStockUser().UserId;
            model.Ip = UserCommon.StockUsers.GetHostIp();
            model.Computer = UserCommon.StockUsers.GetHostName();
            model.SideCode = UserCommon.StockUsers.GetStockUser().SiteCode;
            model.LogType = 1;

            // A Logout member is restored to Normal, and any other state is set to Logout. The
            // change is made on the re-read copy before confirmation, so declining returns and
            // discards it, leaving server and screen unchanged.
            if (m.MemberState == (int)TUMemberStateEnum.Logout) {
                m.MemberState = (int)TUMemberStateEnum.Normal;
                var returnValue = UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.SETZC);
                if (returnValue != true)
                    return;
                if (UpdateMemberStatus(m)) {
                    model.OperationDescription = @"会员卡恢复成功(" + m.CardNo + "," + m.Name + ")";
                    SysConnect.SaveOperation(model);
                    // The local member and flags change only after the server update succeeds.
                    // Setting IsMemberNotCanceled re-enables the gated commands.
                    Member.MemberState = (int)TUMemberStateEnum.Normal;
                    IsCanceled = false;
                    IsMemberNotCanceled = true;
                }
            } else {
                m.MemberState = (int)TUMemberStateEnum.Logout;
                var returnValue = UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.SETZX);
                if (returnValue != true)
                    return;
                if (UpdateMemberStatus(m)) {
                    model.OperationDescription = @"会员卡注销成功(" + m.CardNo + "," + m.Name + ")";
                    SysConnect.SaveOperation(model);
                    // After cancellation, setting IsMemberNotCanceled to false disables the gated
                    // commands right away.
                    Member.MemberState = (int)TUMemberStateEnum.Logout;
                    IsCanceled = true;
                    IsMemberNotCanceled = false;
                }
            }
        }
        /// <summary>
        /// 挂失
        /// </summary>
        private void ExecuteComandLostMember() {
            if (Member == null)
                return;
            var member = SysConnect.SearchMemberRelatedInfo(new MemberModel { Id = Member.Id });

            if (!member.Any())
                return;

            var m = member[0];

            #region 记录修改会员挂失状态的操作日志

            var model = new YUOperation();
            model.OperationType = @"会员异动";
            model.Creater = UserCommon.StockUsers.GetStockUser().UserId;
            model.Ip = UserCommon.StockUsers.GetHostIp();
            model.Computer = UserCommon.StockUsers.GetHostName();
            model.SideCode = UserCommon.StockUsers.GetStockUser().SiteCode;
            model.LogType = 1;
            #endregion

            // A Lost member is set to Normal, and any other state is set to Lost. As with cancel,
            // the change is made on the re-read copy and is discarded if the user declines.
            if (m.MemberState == (int)TUMemberStateEnum.Lost) {
                m.MemberState = (int)TUMemberStateEnum.Normal;
                var returnValue = UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.SETZC);
                if (returnValue != true)
                    return;
                if (UpdateMemberStatus(m)) {
                    model.OperationDescription = @"会员卡解挂成功(" + m.CardNo + "," + m.Name + ")";
                    SysConnect.SaveOperation(model);
                    Member.MemberState = (int)TUMemberStateEnum.Normal;
                    // Only the lost flag and its caption change; the cancel flags are left as they
                    // were.
                    IsLost = false;
                }
            } else {
                m.MemberState = (int)TUMemberStateEnum.Lost;
                var returnValue = UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.SETGS);
                if (returnValue != true)
                    return;
                if (UpdateMemberStatus(m)) {
                    model.OperationDescription = @"会员卡挂失成功(" + m.CardNo + "," + m.Name + ")";
                    SysConnect.SaveOperation(model);
                    Member.MemberState = (int)TUMemberStateEnum.Lost;
                    IsLost = true;
                }
            }
            
        }
        /// <summary>
        /// 重打
        /// </summary>
        private void ExecuteCommandRePrint() {

            var printobj = new VipRegistrationPrintModelS();
            // The print data source follows the current user's platform, and a missing business
            // source falls back to 1. For a platform that is neither PMS nor CY, the empty model
            // created above is printed.
            short businessSource = UserCommon.StockUsers.GetStockUser().BusinessSource ?? 1;
            if (businessSource == (int)BusinessSourceEnum.PMSSource) {
                printobj = GetPmsSource();
            } else if (businessSource == (int)BusinessSourceEnum.CYSource) {
                printobj = GetCySource();
            }

            printobj.CardID = Member.CardNo;
            printobj.DataID = new List<string> { Member.Id.ToString() };
            // The registration date uses the grant date in "yyyy-MM-dd HH:mm" form.
            printobj.RegistrationDate = Member.GrantDate.Value.ToString("yyyy-MM-dd HH:mm");

            // The hotel name follows the member's own business source, not the user's. A member at
            // the user's own hotel or site gets the user's stored name, and any other is looked
            // up. A member with no business source is treated as 0, which leaves the name as the
            // data source set it.
            businessSource = Member.BusinessSource ?? 0;
            if (businessSource == (int)BusinessSourceEnum.PMSSource) {
                if (Member.HotelCode == UserCommon.StockUsers.GetStockUser().HotelCode) {
                    printobj.HotelName = UserCommon.StockUsers.GetStockUser().HotelName;
                } else {
                    printobj.HotelName = HotelConnect.SearchHotelList(new HHotel {
                        HotelCode = Member.HotelCode
                    }).FirstOrDefault().Name;
                }
            } else if (businessSource == (int)BusinessSourceEnum.CYSource) {
                if (Member.SiteCode == UserCommon.StockUsers.GetStockUser().SiteCode)
                {
                    printobj.HotelName = UserCommon.StockUsers.GetStockUser().SiteName;
                }
                else
                {
                    printobj.HotelName = SysConnect.SearchBusinessSite(new BusinessSiteInfoModel
                    {
                        SiteCode = Member.SiteCode
                    }).FirstOrDefault().SiteName;
                }
               
            }
            printobj.PrintTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            // IsLatePrint marks the document as a reprint.
            printobj.IsLatePrint = true;

            // Printing is dispatched to the UI thread.
            Application.Current.Dispatcher.Invoke(new Action(() => {
                MemberRealPrint.MemberPrint<VipRegistrationPrintModelS>(printobj, "VipRegistrationRenderer");
            }));
        }

        private VipRegistrationPrintModelS GetPmsSource() {
            // PMS print data comes from the server, by card number and the current user's hotel.
            return MemberConnect.GetVIPRegistrationDataSource(Member.CardNo, UserCommon.StockUsers.GetStockUser().HotelCode);
        }

        private VipRegistrationPrintModelS GetCySource() {
            // The operator is the current user's name when they created the member; otherwise it
            // is the creator's looked-up name, or empty when the creator is blank or unknown.
            string operatorname = string.Empty;
            if (Member.Creater == UserCommon.StockUsers.GetStockUser().UserId) {
                operatorname = UserCommon.StockUsers.GetStockUser().Name;
            } else if (!string.IsNullOrWhiteSpace(Member.Creater)) {
                var model = UserConnect.SearchUserForList(new UsersModel {
                    UserId = Member.Creater,
                }).FirstOrDefault();
                if (model != null) {
                    operatorname = model.Name;
                }
            }

            // CardType comes from the type currently selected on screen, so after an unsaved
            // change it can differ from the stored type.
            return new VipRegistrationPrintModelS {
                InvoiceName = "会员登记单",
                DocType = "HYDJD",
                DocName = @"VipRegistrationDoc",
                Name = Member.Name,
                IDNo = Member.CertNo,
                Phone = Member.Tel,
                Address = Member.Address,
                Remark = Member.Remark,
                CardType = SelectMemberType.TypeName,
                Operator = operatorname,
            };
        }

        #endregion
    }
}
