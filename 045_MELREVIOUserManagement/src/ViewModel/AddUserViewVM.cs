/*
 * Backs the add and edit user form. The constructor copies the caller's context, loads lookups
 * through Refresh and sets the restaurant toggles through ShowCYInfor. In chain mode it then
 * listens to its own PropertyChanged, so a change of hotel or scope reloads departments, roles and
 * sites through SwitchHotel. Refresh maps the user's stored 0/1 flags onto bool properties. Save
 * validates the form, may create a missing department or position, turns the bools back into 0/1
 * flags and calls add or edit. Scope is kept by the IsCheckedSingle/IsCheckedCenter pair, which
 * the handler holds opposite.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ALMERO.Common;
using ALMERO.SvcModel.Dining;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.UserCommon;
using System.Windows;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Common;
using MELREVIO.UserManagement.ServiceConnect;
using ALMERO.SvcModel.User;

namespace MELREVIO.UserManagement.ViewModel
{
    /// <summary>
    /// 添加用户VM
    /// </summary>
    public class AddUserViewVM : BaseViewModel
    {
        #region 基础变量

        /// <summary>
        /// Copied from the context in the constructor. It sets the new-user restaurant default in
        /// ShowCYInfor, decides whether Refresh loads the stored flags, and makes Save call
        /// EditUser or AddUser.
        /// </summary>
        private bool _isEdit;
        /// <summary>
        /// Caller-supplied context; after construction only InitLinkInfor reads it, for the
        /// chain-access flag.
        /// </summary>
        private CurrentInfro CurrentInfro;
        /// <summary>
        /// Account from StockUsers.GetStockUser. Its HotelCode is the default hotel for
        /// departments, sites and saving, and its LinkCode loads the chain's hotels and fills a
        /// missing link code. Its UserId is recorded as creator of new positions and site links.
        /// </summary>
        private StockUsersInfo _CurrentUser = StockUsers.GetStockUser();
        private bool _isPmsBySource = true;


        #endregion

        /// <summary>
        /// Order matters here. Refresh runs before the handler is attached, so the property sets
        /// during loading, SeletHotel included, do not trigger SwitchHotel. ShowCYInfor runs after
        /// Refresh and may replace the IsCy value Refresh chose for a new user: a new PMS user gets
        /// false from Refresh but true there when the synthesis check passes.
        /// </summary>
        public AddUserViewVM(CurrentInfro infor)
        {
            CurrentInfro = infor;
            // Must be set before Refresh, because InitLinkInfor returns early when it is false,
            // leaving IsCenter false and the view in single-store mode.
            IsPmsBySource = infor.IsPmsClient;
            HUser = infor.SelectedUser;
            _isEdit = infor.IsEdit;

            Refresh();

            ShowCYInfor();

            // IsCenter is only known after Refresh, since InitLinkInfor sets it; without the
            // handler no hotel or scope switch would reload anything.
            if (IsCenter)
            {
                PropertyChanged += DataChangedEvent; //切换事件
            }
        }

        /// <summary>
        /// Decides whether the restaurant button (IsShowCYBtn) and the site list (IsShowCySites)
        /// show, and sets IsCy. Both start collapsed; any later IsCy assignment re-shows or hides
        /// the sites through the IsCy setter, which is why some branches collapse the sites again
        /// afterwards.
        /// </summary>
        private void ShowCYInfor()
        {
            IsShowCYBtn = Visibility.Collapsed;
            IsShowCySites = Visibility.Collapsed;

            #region 判断有餐饮业态

            if (IsCenter)
            {
                // In chain mode the check takes no hotel argument, unlike the single-store branch
                // below.
                var isBySynthesis = UserConnect.IsSynthesis();
                // Group scope: restaurant is forced on when the check passes, but the site list
                // stays hidden because Save links every listed site in this scope.
                if (IsCheckedCenter)
                {
                    if (isBySynthesis)
                    {
                        IsCy = true;
                        IsShowCYBtn = Visibility.Visible;
                        // Must follow the IsCy assignment, whose setter has just made the sites
                        // visible.
                        IsShowCySites = Visibility.Collapsed;
                        return;
                    }
                    IsCy = false;
                    IsShowCYBtn = Visibility.Collapsed;
                    return;
                }

                // Store scope in chain mode: a new user defaults to restaurant on, while an edited
                // user keeps the stored flag, so a stored IsCy of 0 gives false. When the check
                // fails only the button is hidden and IsCy keeps its value.
                if (isBySynthesis)
                {
                    IsShowCYBtn = Visibility.Visible;
                    IsCy = !_isEdit || HUser.IsCy == 1;
                    return;
                }
                IsShowCYBtn = Visibility.Collapsed;
            }
            else
            {
                // Single-store mode: if the check fails, restaurant is turned off and both the
                // button and the site list are hidden.
                var isBySynthesis = UserConnect.IsSynthesisType(null);
                if (!isBySynthesis)
                {
                    IsCy             = false;
                    IsShowCYBtn      = Visibility.Collapsed;
                    IsShowCySites = Visibility.Collapsed;
                    return;
                }

                IsShowCYBtn = Visibility.Visible;
                IsCy        = !_isEdit || HUser.IsCy == 1;
            }

            #endregion

        }

        #region 登录用户的信息

        #region 集团视图字段

        private bool _IsCenter;

        /// <summary>
        /// Kept as the inverse of IsCheckedSingle by DataChangedEvent; GetCySites, ShowCYInfor and
        /// Save's site links read it.
        /// </summary>
        private bool _IsCheckedCenter;

        /// <summary>
        /// Starts true, so single-store installs, where nothing changes it, always run in store
        /// scope: store roles in GetRoles and IsLink 0 in Save.
        /// </summary>
        private bool _IsCheckedSingle = true;

        /// <summary>
        /// 是单店还是集团
        /// </summary>
        public bool IsPmsBySource
        {
            get { return this._isPmsBySource; }
            set
            {
                this._isPmsBySource = value;
                this.RaisePropertyChanged("IsPmsBySource");
            }
        }

        /// <summary>
        /// 是集团版还是单店
        /// </summary>
        public bool IsCenter
        {
            get { return this._IsCenter; }
            set
            {
                this._IsCenter = value;
                this.RaisePropertyChanged("IsCenter");
            }
        }

        /// <summary>
        /// Shown only in chain mode with store scope, and hidden again on a switch to group scope.
        /// </summary>
        private System.Windows.Visibility _ShowHotelList = System.Windows.Visibility.Collapsed;

        public System.Windows.Visibility ShowHotelList
        {
            get { return _ShowHotelList; }
            set
            {
                _ShowHotelList = value;
                RaisePropertyChanged("ShowHotelList");
            }
        }

        /// <summary>
        /// 集团权限
        /// </summary>
        public bool IsCheckedCenter
        {
            get { return _IsCheckedCenter; }
            set
            {
                _IsCheckedCenter = value;
                this.RaisePropertyChanged("IsCheckedCenter");
            }
        }

        /// <summary>
        /// 本店权限
        /// </summary>
        public bool IsCheckedSingle
        {
            get { return _IsCheckedSingle; }
            set
            {
                _IsCheckedSingle = value;
                this.RaisePropertyChanged("IsCheckedSingle");
            }
        }

        #endregion

        #region 基础信息

        private UsersModel _hUser;

        /// <summary>
        /// 用户信息
        /// </summary>
        public UsersModel HUser
        {
            // Never returns null; a missing user becomes an empty model, so reads such as
            // HUser.UserId work for a new user.
            get { return _hUser ?? (_hUser = new UsersModel()); }
            set
            {
                _hUser = value;
                this.RaisePropertyChanged("HUser");
            }
        }

        /// <summary>
        /// 是否接待人
        /// </summary>
        private bool _isSalesman;

        public bool IsSalesman
        {
            get { return _isSalesman; }
            set
            {
                _isSalesman = value;
                this.RaisePropertyChanged("IsSalesman");
            }
        }

        /// <summary>
        /// 是否服务员
        /// </summary>
        private bool _is_waiter;

        public bool IsWaiter
        {
            get { return _is_waiter; }
            set
            {
                _is_waiter = value;
                this.RaisePropertyChanged("IsWaiter");
            }
        }

        /// <summary>
        /// 是否PMS用户
        /// </summary>
        private bool _is_pms;

        public bool IsPms
        {
            get { return _is_pms; }
            set
            {
                _is_pms = value;
                this.RaisePropertyChanged("IsPms");
            }
        }

        /// <summary>
        /// 是否餐饮用户
        /// </summary>
        private bool _is_cy;

        public bool IsCy
        {
            get { return _is_cy; }
            set
            {
                _is_cy = value;
                this.RaisePropertyChanged("IsCy");

                // Ties the site list to IsCy, so every IsCy assignment also shows or hides the
                // sites.
                IsShowCySites = (_is_cy) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 是否允许手工改折扣
        /// </summary>
        private bool _AllowManualPrice;

        public bool AllowManualPrice
        {
            get { return _AllowManualPrice; }
            set
            {
                _AllowManualPrice = value;
                this.RaisePropertyChanged("AllowManualPrice");
            }
        }

        /// <summary>
        /// 性别
        /// </summary>
        private bool _isSex;

        /// <summary>
        /// Acts with IsSexGrid as a radio pair: setting either one true clears the other. There is
        /// no loop, because setting the partner to false does not touch this one. Refresh maps
        /// stored Sex 1 to IsSexGrid and any other value to IsSex; Save writes 0 when IsSex is true
        /// and 1 otherwise.
        /// </summary>
        public bool IsSex
        {
            get { return _isSex; }
            set
            {
                _isSex = value;
                this.RaisePropertyChanged("IsSex");
                if (IsSex)
                {
                    IsSexGrid = false;
                }
            }
        }

        /// <summary>
        /// 性别
        /// </summary>
        private bool _isSexGrid;

        public bool IsSexGrid
        {
            get { return _isSexGrid; }
            set
            {
                _isSexGrid = value;
                this.RaisePropertyChanged("IsSexGrid");

                // Clears IsSex only when this becomes true; a false set leaves IsSex alone.
                if (IsSexGrid)
                {
                    IsSex = false;
                }
            }
        }

        /// <summary>
        /// 保存是否成功
        /// </summary>
        private bool _isSuccess;

        public bool IsSuccess
        {
            get { return _isSuccess; }
            set
            {
                _isSuccess = value;
                this.RaisePropertyChanged("IsSuccess");
            }
        }

        /// <summary>
        /// 是否厨师
        /// </summary>
        private bool _is_cook;

        public bool IsCook
        {
            get { return _is_cook; }
            set
            {
                _is_cook = value;
                this.RaisePropertyChanged("IsCook");
            }
        }

        /// <summary>
        /// 是否采购员
        /// </summary>
        private bool _is_buyer;

        public bool IsBuyer
        {
            get { return _is_buyer; }
            set
            {
                _is_buyer = value;
                this.RaisePropertyChanged("IsBuyer");
            }
        }

        /// <summary>
        /// 是否客房清洁员
        /// </summary>
        private bool _is_room_cleaner;

        public bool IsRoomCleaner
        {
            get { return _is_room_cleaner; }
            set
            {
                _is_room_cleaner = value;
                this.RaisePropertyChanged("IsRoomCleaner");
            }
        }

        /// <summary>
        /// 是否维修技师
        /// </summary>
        private bool _is_technician;

        public bool IsTechnician
        {
            get { return _is_technician; }
            set
            {
                _is_technician = value;
                this.RaisePropertyChanged("IsTechnician");
            }
        }

        /// <summary>
        /// 是否前台接待
        /// </summary>
        private bool _IsReceptionist;

        public bool IsReceptionist
        {
            get { return _IsReceptionist; }
            set
            {
                _IsReceptionist = value;
                this.RaisePropertyChanged("IsReceptionist");
            }
        }

        #endregion

        #region 下拉框字段

        /// <summary>
        /// 部门
        /// </summary>
        private List<DeptModel> _deptList;

        public List<DeptModel> DeptList
        {
            get { return _deptList; }
            set
            {
                _deptList = value;
                this.RaisePropertyChanged("DeptList");
            }
        }

        /// <summary>
        /// 部门选中
        /// </summary>
        private DeptModel _selectDept;

        /// <summary>
        /// Null when no department is chosen; Save then saves the user without a department.
        /// </summary>
        public DeptModel SelectDept
        {
            get { return _selectDept; }
            set
            {
                _selectDept = value;
                this.RaisePropertyChanged("SelectDept");
            }
        }

        /// <summary>
        /// 职务
        /// </summary>
        private List<EmplModel> _emplList;

        public List<EmplModel> EmplList
        {
            // Never null; an empty list stands in until Refresh loads the positions.
            get { return _emplList ?? (_emplList = new List<EmplModel>()); }
            set
            {
                _emplList = value;
                this.RaisePropertyChanged("EmplList");
            }
        }

        /// <summary>
        /// 选中职务
        /// </summary>
        private EmplModel _selectEmpl;

        public EmplModel SelectEmpl
        {
            // Never null. When the lookup in Refresh finds nothing it stores null, and the next
            // read yields an empty model, so SelectEmpl.EmplName can be read without a check.
            get { return _selectEmpl ?? (_selectEmpl = new EmplModel()); }
            set
            {
                _selectEmpl = value;
                this.RaisePropertyChanged("SelectEmpl");
            }
        }

        /// <summary>
        /// 手动填写
        /// </summary>
        private string _manualEmpl;

        /// <summary>
        /// Typed position name. Save uses it only when the selected position has no name, and
        /// rejects any typed name over 32 characters.
        /// </summary>
        public string ManualEmpl
        {
            get { return _manualEmpl; }
            set
            {
                _manualEmpl = value;
                this.RaisePropertyChanged("ManualEmpl");
            }
        }

        /// <summary>
        /// 角色
        /// </summary>
        private List<RoleModel> _roleList;

        public List<RoleModel> RoleList
        {
            get { return _roleList ?? (_roleList = new List<RoleModel>()); }
            set
            {
                _roleList = value;
                this.RaisePropertyChanged("RoleList");
            }
        }

        /// <summary>
        /// 适用业态
        /// </summary>
        private List<BusinessSiteInfoModel> _businessSiteInfoList;

        public List<BusinessSiteInfoModel> BusinessSiteInfoList
        {
            // Each item's IsSelected mark decides the store-scope site links in Save. GetCySites
            // and the scope switch replace the whole list.
            get { return _businessSiteInfoList ?? (_businessSiteInfoList = new List<BusinessSiteInfoModel>()); }
            set
            {
                _businessSiteInfoList = value;
                this.RaisePropertyChanged("BusinessSiteInfoList");
            }
        }

        private BusinessSiteInfoModel _selectBusinessSiteInfo;

        /// <summary>
        /// 选中餐厅
        /// </summary>
        public BusinessSiteInfoModel SelectBusinessSiteInfo
        {
            // Never null; an empty model is created on first read.
            get { return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new BusinessSiteInfoModel()); }
            set 
            { 
                _selectBusinessSiteInfo = value;
                this.RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }

        private List<string> _maxGiftAmountList;
        /// <summary>
        /// 赠送折扣额度
        /// </summary>
        public List<string> MaxGiftAmountList
        {
            // Builds the two fixed choices on first read.
            get
            {
                if (_maxGiftAmountList == null)
                {
                    _maxGiftAmountList = new List<string>();
                    _maxGiftAmountList.Add("不允许");
                    _maxGiftAmountList.Add("不限制");
                }
                return _maxGiftAmountList;
            }
            set
            {
                _maxGiftAmountList = value;
                this.RaisePropertyChanged("MaxGiftAmountList");
            }
        }

        private string _maxGiftAmountStr;

        public string MaxGiftAmountStr
        {
            get { return _maxGiftAmountStr; }
            set
            {
                _maxGiftAmountStr = value;
                this.RaisePropertyChanged("MaxGiftAmountStr");
            }
        }

        private List<string> _maxMaleAmountList;

        /// <summary>
        /// 最大抹零额度
        /// </summary>
        public List<string> MaxMaleAmountList
        {
            // The two fixed choices are the texts Refresh and Save translate: the unlimited choice
            // stands for -1 and the not-allowed choice for 0. Any other text is parsed as a whole
            // number.
            get
            {
                if (_maxMaleAmountList == null)
                {
                    _maxMaleAmountList = new List<string>();
                    _maxMaleAmountList.Add("不允许");
                    _maxMaleAmountList.Add("不限制");
                }
                return _maxMaleAmountList;
            }
            set
            {
                this._maxMaleAmountList = value;
                this.RaisePropertyChanged("MaxMaleAmountList");
            }
        }

        private string _maxMaleAmountStr;

        public string MaxMaleAmountStr
        {
            // Text chosen or typed for MaxMaleAmount. Refresh fills it in non-PMS mode, so 5
            // becomes "5", and Save parses it back.
            get { return _maxMaleAmountStr; }
            set
            {
                _maxMaleAmountStr = value;
                this.RaisePropertyChanged("MaxMaleAmountStr");
            }
        }

        private float? _DiscountLowerLimit = 0;

        /// <summary>
        /// 折扣下限
        /// </summary>
        public float? DiscountLowerLimit
        {
            get { return _DiscountLowerLimit; }
            // Clamps only when the value differs from the current one: 12 becomes 10 and -3
            // becomes 0. A null passes unchanged, because comparisons with null are false, and
            // Save's missing-limit check looks for exactly that null.
            set
            {
                if (_DiscountLowerLimit != value)
                {
                    if (value < 0) value = 0;
                    if (value > 10) value = 10;
                    _DiscountLowerLimit = value;
                    this.RaisePropertyChanged("DiscountLowerLimit");
                }
            }
        }

        /// <summary>
        /// 酒店列表
        /// </summary>
        private List<THHotel> _hotelList;

        public List<THHotel> HotelList
        {
            // Filled only in chain mode by InitLinkInfor; otherwise it stays null.
            get { return _hotelList; }
            set
            {
                _hotelList = value;
                this.RaisePropertyChanged("HotelList");
            }
        }

        /// <summary>
        /// 选中酒店
        /// </summary>
        private THHotel _seletHotel;

        public THHotel SeletHotel
        {
            get { return _seletHotel; }
            // In chain mode, a new value reaches DataChangedEvent, which reloads departments,
            // roles and sites for that hotel.
            set
            {
                _seletHotel = value;
                this.RaisePropertyChanged("SeletHotel");
            }
        }

        #endregion



        #region 餐饮业态特权业务

        private Visibility _IsShowCYBtn;

        /// <summary>
        /// 显示业态类型
        /// </summary>
        public Visibility IsShowCYBtn
        {
            get { return _IsShowCYBtn; }
            set
            {
                _IsShowCYBtn = value;
                RaisePropertyChanged("IsShowCYBtn");
            }
        }

        private Visibility _IsShowCySites;

        /// <summary>
        /// 是否显示业态
        /// </summary>
        public Visibility IsShowCySites
        {
            get { return _IsShowCySites; }
            set
            {
                _IsShowCySites = value;
                RaisePropertyChanged("IsShowCySites");
            }
        }
        #endregion

        #endregion

        #region 功能方法



        /// <summary>
        /// 初始数据
        /// </summary>
        private void InitLinkInfor()
        {
            // Non-PMS clients never enter chain mode: IsCenter stays false and the scope stays
            // store.
            if (!IsPmsBySource) return;
            IsCenter = CurrentInfro.IsCenterAccess;

            if (IsCenter)
            {
                // Only an edited user whose IsLink is 1 opens in group scope. New users and store
                // users open in store scope with the hotel list shown.
                if (HUser.IsLink == 1 && _isEdit)
                {
                    IsCheckedCenter = true;
                    IsCheckedSingle = false;
                }
                else
                {
                    IsCheckedCenter = false;
                    IsCheckedSingle = true;
                    ShowHotelList = Visibility.Visible;
                }

                // Preselects the edited user's hotel, else the first hotel, so SeletHotel is null only
                // when the chain has no hotels. Because the handler is not attached yet, this does not trigger a switch.
                HotelList = UserConnect.SearchHotelsWidthLinkCode(_CurrentUser.LinkCode, Session.GetSession.SessionId());
                SeletHotel = (_isEdit ? HotelList.FirstOrDefault(x => x.HotelCode == HUser.HotelCode) : null) ?? HotelList.FirstOrDefault();
            }
        }

        /// <summary>
        /// 刷新数据字典
        /// </summary>
        public void Refresh()
        {
            InitLinkInfor();

            var deptSearch        = new DeptModel();
            if (IsCenter)
            {
                // Group scope lists group departments. Store scope lists store departments,
                // narrowed to the selected hotel when there is one: with hotels A and B and A
                // selected, only departments whose HotelCode is A remain.
                deptSearch.IsGroupDept = IsCheckedCenter ? (short?)1 : 0;
                DeptList               = UserConnect.SearchDeptForList(deptSearch);
                if (SeletHotel != null && IsCheckedSingle)
                {
                    DeptList = DeptList.Where(x => x.HotelCode == SeletHotel.HotelCode).ToList();
                }
            }
            else
            {
                deptSearch.IsGroupDept = 0;
                deptSearch.HotelCode   = _CurrentUser.HotelCode;
                DeptList               = UserConnect.SearchDeptForList(deptSearch);
            }

            // A department is preselected only for a user with an id and a department code;
            // otherwise SelectDept keeps its value.
            if (string.IsNullOrEmpty(HUser.UserId) == false && HUser.DeptCode != null)
            {
                SelectDept = DeptList.FirstOrDefault(x => x.DeptCode == HUser.DeptCode);
            }

            // All positions are loaded with an empty filter. The user's PositionId picks one, and
            // its name seeds ManualEmpl, which is null when nothing matches.
            EmplList    = UserConnect.SearchEmplForList(new EmplModel());
            SelectEmpl  = EmplList.FirstOrDefault(x => x.EmplCode == HUser.PositionId);
            ManualEmpl  = SelectEmpl.EmplName;
            if (HUser.Sex == 1) IsSexGrid = true;
            else IsSex = true;
            // Stored flags are shorts where only 1 counts as set, so null or any other value gives
            // false.
            IsSalesman = (HUser.Salesman == 1);
            IsWaiter = (HUser.IsWaiter == 1);
            IsCook = (HUser.IsCook == 1);
            IsBuyer = (HUser.IsBuyer == 1);
            IsRoomCleaner = (HUser.IsRoomCleaner == 1);
            IsTechnician = (HUser.IsTechnician == 1);
            IsReceptionist = (HUser.IsReceptionist == 1);

            // Editing restores the stored PMS and restaurant flags. A new user defaults to PMS in
            // a PMS client and to restaurant elsewhere, and ShowCYInfor may change this
            // afterwards.
            if (_isEdit)
            {
                IsCy = (HUser.IsCy == 1);

                IsPms = (HUser.IsPms == 1);


                if (IsCenter)
                {
                    if (string.IsNullOrWhiteSpace(HUser.HotelCode) == false)
                    {
                        // Reselects the user's hotel; no match gives null. When this runs from the
                        // constructor the handler is not attached yet, so no switch follows.
                        SeletHotel = HotelList.FirstOrDefault(x => x.HotelCode == HUser.HotelCode);
                    }
                }
            }
            else
            {
                IsPms = IsPmsBySource;
                IsCy = !IsPmsBySource;
            }

            if (IsPmsBySource)
            {
                // A new user always starts with manual pricing off, and a missing limit shows as
                // 0.
                AllowManualPrice = (_isEdit && HUser.AllowManualPrice == 1); //修改信息和是允许手工修改折扣
                DiscountLowerLimit = HUser.DiscountLowerLimit ?? 0;
            }
            else
            {
                // Non-PMS mode shows the stored limit as text: -1 becomes the unlimited choice, 0
                // or null the not-allowed choice, and any other number its digits, so 30 becomes
                // "30".
                if (HUser.MaxMaleAmount == -1)
                {
                    MaxMaleAmountStr = "不限制";
                }
                else if (HUser.MaxMaleAmount == 0 || HUser.MaxMaleAmount == null)
                {
                    MaxMaleAmountStr = "不允许";
                }
                else
                {
                    MaxMaleAmountStr = HUser.MaxMaleAmount.ToString();
                }
            }

            // Roles and sites load last because both depend on the scope and hotel settled above.
            GetRoles();

            //业态信息
            GetCySites();
        }

        /// <summary>
        /// 获取角色信息
        /// </summary>
        private void GetRoles()
        {
            try
            {
                var username = HUser.UserId;
                var roleSearch = new RoleModel();
                // A new user has no id, so an empty string is sent. The IsLinkRole flag on both
                // filters asks for store roles (0) or group roles (1), following IsCheckedSingle.
                // Save later keeps only the entries whose IsSelected is true.
                var userrolesearach = new UserRoleModel() {UserId = username ?? ""};
                if (IsCheckedSingle) //选中门店版
                {
                    roleSearch.IsLinkRole = 0;
                    userrolesearach.IsLinkRole = 0;
                }
                else
                {
                    roleSearch.IsLinkRole = 1;
                    userrolesearach.IsLinkRole = 1;
                }
                RoleList = UserConnect.SearchRoleAndUserRoleForList(roleSearch, userrolesearach);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Attached only in chain mode, and reacts to just two property names. Because it listens
        /// to this object's own PropertyChanged, any later set of SeletHotel or IsCheckedSingle
        /// runs it, whether from the view or from code.
        /// </summary>
        private void DataChangedEvent(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                switch (e.PropertyName)
                {
                    case "SeletHotel":
                        // A cleared selection, or one without a code, does nothing. Otherwise
                        // store departments (flag 0), roles and that hotel's sites are reloaded,
                        // and then the restaurant toggles are recomputed.
                        if (SeletHotel == null || String.IsNullOrEmpty(SeletHotel.HotelCode)) break;
                        SwitchHotel(SeletHotel.HotelCode, (short?)0);
                        ShowCYInfor();
                        break;
                    case "IsCheckedSingle":
                        // Must run before the branches: during the reload GetRoles reads
                        // IsCheckedSingle, and GetCySites and ShowCYInfor read IsCheckedCenter.
                        // Setting IsCheckedCenter does not re-enter here, since that name is not
                        // handled.
                        IsCheckedCenter = !IsCheckedSingle;
                        if (IsCheckedSingle == false) //切换到集团权限
                        {
                            ShowHotelList = Visibility.Collapsed;
                            // Group scope: an empty hotel code with flag 1 loads group
                            // departments. SwitchHotel skips sites for this flag, so they are
                            // loaded here and all marked, matching Save, which links every listed
                            // site in group scope.
                            SwitchHotel("", isGroupDept: 1);
                            IsPms = true;
                            IsCy = true;
                            BusinessSiteInfoList = UserConnect.SearchBusinessSite(new BusinessSiteInfoModel() {IsDelete = 0}).ToList();
                            if (BusinessSiteInfoList.Any())
                            {
                                BusinessSiteInfoList.ForEach(item => item.IsSelected = true);
                            }
                        }
                        else //切换到单店权限
                        {
                            // Back in store scope, the logged-in account's hotel is preferred, and
                            // the picked hotel is used only when that code is blank. Flag 0 makes
                            // SwitchHotel reload the sites as well.
                            string hotelCode = _CurrentUser.HotelCode;
                            if (string.IsNullOrWhiteSpace(hotelCode))
                            {
                                hotelCode = SeletHotel.HotelCode;
                            }

                            ShowHotelList = Visibility.Visible;
                            SwitchHotel(hotelCode, (short?)0);
                        }
                        // Runs after the switch so IsCy and the toggles match the new scope; group
                        // scope with the check passing ends with IsCy true and the site list
                        // hidden.
                        ShowCYInfor();
                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 获取业态信息
        /// </summary>
        private void GetCySites()
        {
            try
            {
                // In chain mode the picked hotel is used. Otherwise the logged-in user's hotel takes
                // priority, and the picked hotel is used only when that is blank.
                string hotelcode = _CurrentUser.HotelCode;
                if (IsCenter || string.IsNullOrWhiteSpace(hotelcode))
                {
                    if (SeletHotel != null)
                        hotelcode = SeletHotel.HotelCode;
                }
                //获取系统业态
                if (IsCheckedCenter)
                {
                    // Group scope lists every non-deleted site with no hotel filter, and returns
                    // before the user's saved links are looked up.
                    BusinessSiteInfoList = UserConnect.SearchBusinessSite(new BusinessSiteInfoModel() {IsDelete = 0}).ToList();
                    return;
                }

                BusinessSiteInfoList = UserConnect.SearchBusinessSite(new BusinessSiteInfoModel() {  HotelCode = hotelcode, IsDelete = 0}).ToList();

                //获取所选用户的业态信息
                if (!string.IsNullOrWhiteSpace(HUser.UserId) && BusinessSiteInfoList != null && BusinessSiteInfoList.Count > 0)
                {
                    UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness() { BusinessCode = HUser.UserId, BusinessType = 1, HotelCode = hotelcode }).ForEach(y =>
                    {
                        var b = BusinessSiteInfoList.Where(z => z.SiteCode == y.SiteCode).FirstOrDefault();
                        if (b != null)
                        {
                            b.IsSelected = true;
                        }
                    });
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 选中酒店刷新
        /// </summary>
        public void SwitchHotel(string hotelcode, short? isGroupDept = null)
        {
            // Reloads departments for the given hotel and group flag, and keeps the user's
            // department if it appears in the new list, else null. Sites are reloaded only for
            // flag 0; the default null and flag 1 skip them.
            var deptSearch = new DeptModel();
            deptSearch.IsGroupDept = isGroupDept;
            deptSearch.HotelCode = hotelcode;
            DeptList = UserConnect.SearchDeptForList(deptSearch);
            if (!String.IsNullOrEmpty(HUser.DeptCode))
            {
                SelectDept = DeptList.FirstOrDefault(x => x.DeptCode == HUser.DeptCode) ?? null;
            }
            else
            {
                SelectDept = null;
            }

            // Roles follow the current IsCheckedSingle scope, not the flag passed in.
            GetRoles();

            //业态信息
            if (isGroupDept == 0)
            {
                GetCySites();
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        public bool Save()
        {
            // Returns true only when the service reports success. Each failed check below shows a
            // warning and returns false before anything is written, and exceptions are logged and
            // rethrown.
            var isReSult = false;
            try
            {
                #region 数据校验

                if (string.IsNullOrWhiteSpace(HUser.UserId))
                {
                    NotificationShow.ShowWarningBox("账号不能空！");
                    return isReSult;
                }
                if (string.IsNullOrWhiteSpace(HUser.Password))
                {
                    NotificationShow.ShowWarningBox("密码不能空！");
                    return isReSult;
                }
                if (string.IsNullOrWhiteSpace(HUser.Name))
                {
                    NotificationShow.ShowWarningBox("姓名不能空！");
                    return isReSult;
                }
                // A blank ManualEmpl passes, but a typed name over 32 characters fails even when a
                // listed position is selected.
                if (!string.IsNullOrWhiteSpace(ManualEmpl) && ManualEmpl.Length > 32)
                {
                    NotificationShow.ShowWarningBox("职务名称太长！");
                    return isReSult;
                }
                // Store scope needs at least one of PMS or restaurant. Group scope skips this
                // check because the handler turns both on.
                if (IsCheckedSingle)
                {
                    if (IsPms == false && IsCy == false)
                    {
                        NotificationShow.ShowWarningBox("请选择适用范围！");
                        return isReSult;
                    }
                }
                // Checks the IsSelected marks even in group scope, where Save later links every
                // listed site anyway.
                if (IsCy)
                {
                    if (!BusinessSiteInfoList.Any(x => x.IsSelected == true))
                    {
                        MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("请选择所属业态！");
                        return isReSult;
                    }
                }
                // Fails only on a null limit, because the setter keeps any non-null value within
                // 0..10.
                if (IsPmsBySource && AllowManualPrice && !DiscountLowerLimit.HasValue)
                {
                    MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("请设置打折下限！");
                    return isReSult;
                }

                // Name uniqueness is checked on the trimmed name. A new user (no Id) fails on any
                // match. An existing user passes when nobody matches or when one match has its Id:
                // editing Id 7 passes if the matches include 7, and fails if they hold only 9.
                var userName = HUser.Name.Trim();
                var userlist = UserConnect.SearchUserForList(new UsersModel() {Name = userName});
                bool isName = true;
                if (HUser.Id == null && userlist.Count > 0)
                {
                    isName = false;
                }
                else
                {
                    if (userlist.Count > 0)
                    {
                        if (userlist.Where(x => x.Id == HUser.Id).FirstOrDefault() == null)
                        {
                            isName = false;
                        }
                    }
                }

                if (isName == false)
                {
                    NotificationShow.ShowWarningBox("用户名已存在，请修改！");
                    return isReSult;
                }
                #endregion

                //设置查询酒店编码
                string hotelcode = _CurrentUser.HotelCode;
                // Chain mode saves under the picked hotel in store scope and under an empty code
                // otherwise. Single-store mode keeps the logged-in account's hotel.
                if (IsCenter)
                {
                    if (IsCheckedSingle && SeletHotel != null)
                    {
                        hotelcode = SeletHotel.HotelCode;
                    }
                    else
                    {
                        hotelcode = string.Empty;
                    }
                }

                #region 部门查询

                var deptSearch = new DeptModel();
                // The department is found by name. An empty name leaves DeptCode unassigned, so
                // the user is saved without a department.
                if (SelectDept == null || string.IsNullOrWhiteSpace(SelectDept.DeptName))
                {
                    deptSearch.DeptName = "";
                }
                else
                {
                    deptSearch.DeptName = SelectDept.DeptName;
                }

                if (!string.IsNullOrWhiteSpace(deptSearch.DeptName))
                {
                    deptSearch.IsGroupDept = IsCheckedSingle ? (short) 0 : (short) 1;

                    // This lookup uses the name and the scope flag; HotelCode is not assigned
                    // before it. A name with no match is created as a top-level department (parent
                    // "0") with a serial code under the save hotel. A result equal to
                    // Constants.Failure, or ending in Constants.ERROR2, stops the save.
                    if (UserConnect.SearchDeptForList(deptSearch).Count == 0)
                    {
                        //新增部门
                        //设置部门编码
                        //添加部门
                        deptSearch.DeptCode = UserConnect.GetCommonSerialCode(Constants.HBM);
                        deptSearch.ParentId = "0";
                        deptSearch.HotelCode = hotelcode;
                        var reSult = UserConnect.AddDept(deptSearch);
                        if (reSult.Equals(Constants.Failure))
                        {
                            NotificationShow.ShowWarningBox(reSult);
                            return false;
                        }
                        else if (reSult.EndsWith(Constants.ERROR2))
                        {
                            NotificationShow.ShowWarningBox(reSult);
                            return false;
                        }
                    }
                    else
                    {
                        // The selected department's own code is used, not the code of the match
                        // that was found.
                        deptSearch.DeptCode = SelectDept.DeptCode;
                    }
                }

                deptSearch.HotelCode = hotelcode;
                #endregion

                #region 职务查询

                EmplModel emplModel = new EmplModel();
                // A selected position with a name wins over typed text. ManualEmpl is used only
                // when the selection has no name, as with the getter's empty model.
                if (SelectEmpl == null || string.IsNullOrWhiteSpace(SelectEmpl.EmplName))
                {
                    emplModel.EmplName = ManualEmpl ?? "";
                }
                else
                {
                    emplModel.EmplName = SelectEmpl.EmplName;
                }

                if (!string.IsNullOrWhiteSpace(emplModel.EmplName))
                {
                    // An unknown name creates a position with a serial code, the logged-in account
                    // as creator and the save hotel. AddEmpl returning 0 or less stops the save.
                    if (UserConnect.SearchEmplForList(emplModel).Count == 0)
                    {
                        //新增职务
                        //设置职务编码
                        //添加职务
                        emplModel.EmplCode = UserConnect.GetCommonSerialCode(Constants.HZW);
                        emplModel.Creater = _CurrentUser.UserId;
                        emplModel.HotelCode = hotelcode;
                        var reSult = UserConnect.AddEmpl(emplModel);
                        if (reSult <= 0)
                        {
                            NotificationShow.ShowWarningBox("保存职务失败");
                            return false;
                        }
                    }
                    else
                    {
                        // Here the name may have come from ManualEmpl while SelectEmpl is the
                        // getter's empty model. In that case the code is taken from the matching
                        // position found by name.
                        emplModel.EmplCode = string.IsNullOrWhiteSpace(SelectEmpl.EmplName)
                            ? UserConnect.SearchEmplForList(emplModel).First().EmplCode
                            : SelectEmpl.EmplCode;
                    }
                }
                else
                {
                    // Without a position name, PositionId is saved as an empty string.
                    emplModel.EmplCode = String.Empty;
                }
                emplModel.HotelCode = hotelcode;

                #endregion

                #region 编辑参数

                // The bool properties go back to 1/0 shorts. Sex is inverted relative to IsSex,
                // matching Refresh, so IsSex true gives 0. IsLink is 0 for store scope and 1 for
                // group scope. A missing LinkCode falls back to the logged-in account's, and
                // Forbidden defaults to 0.
                UsersModel userInfo = new UsersModel()
                {
                    Id = HUser.Id,
                    LinkCode = HUser.LinkCode ?? _CurrentUser.LinkCode,
                    UserId = HUser.UserId.Trim(),
                    Name = HUser.Name.Trim(),
                    Password = HUser.Password,
                    DeptCode = deptSearch.DeptCode,
                    EmplNo = HUser.EmplNo,
                    Birthday = HUser.Birthday,
                    PositionId = emplModel.EmplCode,
                    Fingerprint = HUser.Fingerprint,
                    Mobile = HUser.Mobile,
                    Qq = HUser.Qq,
                    Weixin = HUser.Weixin,
                    Forbidden = HUser.Forbidden ?? 0,
                    Salesman = (short)(IsSalesman ? 1 : 0),
                    IsWaiter = (short)(IsWaiter ? 1 : 0),
                    IsPms = (short)(IsPms ? 1 : 0),
                    IsCy = (short)(IsCy ? 1 : 0),
                    Sex = (short)(IsSex ? 0 : 1),
                    IsCook = (short)(IsCook ? 1 : 0),
                    IsBuyer = (short)(IsBuyer ? 1 : 0),
                    IsRoomCleaner = (short)(IsRoomCleaner ? 1 : 0),
                    IsTechnician = (short)(IsTechnician ? 1 : 0),
                    IsReceptionist = (short)(IsReceptionist ? 1 : 0),
                    IsLink = IsCheckedSingle ? 0 : 1,
                    HotelCode = hotelcode
                };
                // In PMS mode the limit is written only when manual pricing is on; otherwise the
                // new model's limit is left unassigned.
                if (IsPmsBySource)
                {
                    userInfo.AllowManualPrice = (short)(AllowManualPrice ? 1 : 0);
                    if (AllowManualPrice)
                    {
                        userInfo.DiscountLowerLimit = DiscountLowerLimit;
                    }
                }
                else
                {
                    // Reverses Refresh's mapping: the unlimited choice gives -1 and the
                    // not-allowed choice 0. Any other text must parse as an int, so "20" gives 20
                    // while "2.5" fails with a warning.
                    if (MaxMaleAmountStr.Equals("不限制"))
                    {
                        userInfo.MaxMaleAmount = -1;
                    }
                    else if (MaxMaleAmountStr.Equals("不允许"))
                    {
                        userInfo.MaxMaleAmount = 0;
                    }
                    else
                    {
                        int maleMount = 0;
                        if (!int.TryParse(MaxMaleAmountStr, out maleMount))
                        {
                            NotificationShow.ShowWarningBox("最大抹零额度请填数字！");
                            return false;
                        }
                        userInfo.MaxMaleAmount = maleMount;
                    }
                }

                string message = string.Empty;

                #region 角色
                // Only roles marked IsSelected are sent.
                var rolelist = new List<RoleModel>();
                foreach (var item in RoleList)
                {
                    if (item.IsSelected == true)
                    {
                        rolelist.Add(item);
                    }
                }
                userInfo.RoleModels = rolelist;
                #endregion

                #region 业态

                // Site links are sent only when restaurant is on; otherwise BusinessList is not
                // assigned.
                if (IsCy)
                {
                    var busiList = new List<YUSubjectionBusiness>();
                    foreach (var item in BusinessSiteInfoList)
                    {
                        // Group scope links every listed site under that site's own hotel code and
                        // ignores the marks. Store scope links only marked sites, under the save
                        // hotel. Each link has type 1 and the form's user id.
                        if (IsCheckedCenter)
                        {
                            var it = new YUSubjectionBusiness();
                            it.BusinessCode = HUser.UserId;
                            it.BusinessType = 1; //业态
                            it.SiteCode = item.SiteCode;
                            it.HotelCode = item.HotelCode;
                            it.Creater = _CurrentUser.UserId;
                            busiList.Add(it);
                        }
                        else
                        {
                            if (item.IsSelected == true)
                            {
                                var it = new YUSubjectionBusiness();
                                it.BusinessCode = HUser.UserId;
                                it.BusinessType = 1;
                                it.SiteCode = item.SiteCode;
                                it.HotelCode = hotelcode;
                                it.Creater = _CurrentUser.UserId;
                                busiList.Add(it);
                            }
                        }
                    }
                    userInfo.BusinessList = busiList;
                }

                #endregion

                #endregion

                #region 执行编辑/添加

                // The edit flag from the context, not whether HUser has an Id, chooses between
                // edit and add.
                if (_isEdit)
                {
                    message = UserConnect.EditUser(userInfo);
                }
                else
                {
                    message = UserConnect.AddUser(userInfo);
                }
                // The service returns a message. An exact Constants.SUCCESS counts as success; a
                // message ending in Constants.ERROR2 is shown as a warning, and anything else as
                // an error.
                if (message.Equals(Constants.SUCCESS))
                {
                    IsSuccess = true;
                    NotificationShow.ShowSuccessBox(message); //成功
                }
                else if (message.EndsWith(Constants.ERROR2))
                {
                    IsSuccess = false;
                    NotificationShow.ShowWarningBox(message);
                }
                else
                {
                    IsSuccess = false;
                    NotificationShow.ShowErrorBox(message);
                }
                isReSult = IsSuccess;

                #endregion
            }
            catch (Exception)
            {
                // Logs a fixed message and rethrows, so the caller still receives the original
                // exception.
                LoggerHelper.Error("保存失败!");
                throw;
            }
            return isReSult;
        }

        #endregion
    }
}
