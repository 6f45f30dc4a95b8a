/*
 * Gathers, for one room, the values a WPF view binds to. These cover the room's attributes (code,
 * number, building, floor, type, state and descriptive flags), the current guest and order data,
 * money totals, reservation objects, log and price lists, and the bools and Visibility values that
 * switch action buttons. It is a passive holder: each property reads or writes one private field,
 * and every setter except IsMeeting's passes the property's own name to the inherited
 * RaisePropertyChanged. Many public names copy snake-case column names with a leading underscore,
 * and the setters announce those exact strings. Collections and reservation objects follow two
 * different null rules, described at their getters.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Model.UserModels;
using System.Collections.ObjectModel;
using MELREVIO.Server.Models;
using MELREVIO.Server.NewModel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.Models.Room;
using System.Windows;

namespace Model
{
    /// <summary>
    /// Marks the type for the runtime's field-based serialization, which works on the private
    /// fields in the region at the end of the class, not on these properties.
    /// </summary>
    [Serializable]
    public class RoomMaxStateModel : ModelsBase
    {
        #region Properties
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool _IsChecked
        {
            // Despite its field-like name, _IsChecked is a public property. Bindings and the
            // notification string both use the name with the underscore.
            get { return _ischeckedField; }
            set { _ischeckedField = value; RaisePropertyChanged("_IsChecked"); }
        }
        /// <summary>
        /// 图片连接地址
        /// </summary>
        public BitmapImage ImageSource
        {
            // BitmapImage is a WPF Freezable with thread affinity. An image created off the UI
            // thread needs Freeze() before a binding on the UI thread can read it.
            get { return imageSource; }
            set { imageSource = value; RaisePropertyChanged("ImageSource"); }
        }
        /// <summary>
        /// 绑定的日志查询结果
        /// </summary>
        public ObservableCollection<TRRoomStateLog> RoomLogList
        {
            // RoomLogList, OrderLogList and PriceList start as empty collections from their field
            // initializers, but their getters have no lazy fallback. After null is assigned
            // through a setter, later reads return null.
            get { return _RoomLogList; }
            set
            {
                _RoomLogList = value;
                this.RaisePropertyChanged("RoomLogList");
            }
        }
        /// <summary>
        /// 预付款
        /// </summary>
        public ObservableCollection<TUCheckInLog> OrderLogList
        {
            get { return _OrderLogList; }
            set
            {
                _OrderLogList = value;
                this.RaisePropertyChanged("OrderLogList");
            }
        }
        /// <summary>
        /// 绑定价格
        /// </summary>
        public ObservableCollection<THLiveOrderPrice> PriceList
        {
            get
            {
                // Follows the same rule as RoomLogList: empty by default, and null only if null is
                // assigned.
                return _PriceList;
            }
            set
            {
                _PriceList = value;
                this.RaisePropertyChanged("PriceList");
            }
        }
        /// <summary>
        /// 结账金额
        /// </summary>
        public decimal? TotalPrice
        {
            // TotalPrice is nullable, while _price, _yu_e and the five totals are plain decimals.
            // Only TotalPrice can therefore express "no amount" separately from 0.
            get { return _TotalPrice; }
            set
            {
                _TotalPrice = value;
                this.RaisePropertyChanged("TotalPrice");
            }
        }
        /// <summary>
        /// 保密功能，  2：保密，1：代表保密功能关闭,默认
        /// </summary>
        public short? KeepGuestInfoSecret
        {
            // The backing field starts null, not 1, and the class applies no default, so readers
            // must handle null themselves.
            get { return _keep_guestInfo_secret; }
            set
            {
                _keep_guestInfo_secret = value;
                this.RaisePropertyChanged("KeepGuestInfoSecret");
            }
        }
        public string _hotel_code
        {
            // The announced name keeps its underscore, so a binding must use the path _hotel_code
            // exactly. The same holds for every underscore-prefixed property below.
            get { return _hotel_codeField; }
            set { _hotel_codeField = value; RaisePropertyChanged("_hotel_code"); }
        }
        public string activity_code
        {
            // activity_code and event_name have no leading underscore, unlike most of their
            // neighbours. Their notification strings match these exact names.
            get { return _activity_codeField; }
            set { _activity_codeField = value; RaisePropertyChanged("activity_code"); }
        }
        public string event_name
        {
            get { return _event_nameField; }
            set { _event_nameField = value; RaisePropertyChanged("event_name"); }
        }
        public string _room_code
        {
            get { return _room_codeField; }
            set { _room_codeField = value; RaisePropertyChanged("_room_code"); }
        }
        public string _room_no
        {
            get { return _room_noField; }
            set { _room_noField = value; RaisePropertyChanged("_room_no"); }
        }
        public string _building
        {
            get { return _buildingField; }
            set { _buildingField = value; RaisePropertyChanged("_building"); }
        }
        public string _floor
        {
            get { return _floorField; }
            set { _floorField = value; RaisePropertyChanged("_floor"); }
        }
        public string _room_type_title
        {
            get { return _room_type_titleField; }
            set { _room_type_titleField = value; RaisePropertyChanged("_room_type_title"); }
        }
        public string _room_type_code
        {
            get { return _room_type_codeField; }
            set { _room_type_codeField = value; RaisePropertyChanged("_room_type_code"); }
        }
        public string _room_state_code
        {
            get { return _room_state_codeField; }
            set { _room_state_codeField = value; RaisePropertyChanged("_room_state_code"); }
        }
        /// <summary>
        /// _toward, _road, _window, _quiet and _smokeless are plain strings; the class defines no
        /// allowed values for them.
        /// </summary>
        public string _toward
        {
            get { return _towardField; }
            set { _towardField = value; RaisePropertyChanged("_toward"); }
        }
        public string _road
        {
            get { return _roadField; }
            set { _roadField = value; RaisePropertyChanged("_road"); }
        }
        public string _window
        {
            get { return _windowField; }
            set { _windowField = value; RaisePropertyChanged("_window"); }
        }
        public string _quiet
        {
            get { return _quietField; }
            set { _quietField = value; RaisePropertyChanged("_quiet"); }
        }
        public string _smokeless
        {
            get { return _smokelessField; }
            set { _smokelessField = value; RaisePropertyChanged("_smokeless"); }
        }
        public string TopFloor
        {
            // TopFloor and WesternExposure use Pascal-case names over snake-case fields, so their
            // bound names differ in style from the descriptive properties just above.
            get { return _top_floor; }
            set { _top_floor = value; RaisePropertyChanged("TopFloor"); }
        }
        public string WesternExposure
        {
            get { return _western_exposure; }
            set { _western_exposure = value; RaisePropertyChanged("WesternExposure"); }
        }
        public string _creater
        {
            get { return _createrField; }
            set { _createrField = value; RaisePropertyChanged("_creater"); }
        }
        /// <summary>
        /// _create_time and _last_time are independent nullable stamps; nothing here sets or
        /// compares them.
        /// </summary>
        public Nullable<DateTime> _create_time
        {
            get { return _create_timeField; }
            set { _create_timeField = value; RaisePropertyChanged("_create_time"); }
        }
        public Nullable<DateTime> _last_time
        {
            get { return _last_timeField; }
            set { _last_timeField = value; RaisePropertyChanged("_last_time"); }
        }
        public string _remark
        {
            get { return _remarkField; }
            set { _remarkField = value; RaisePropertyChanged("_remark"); }
        }
        public string _lock_room_why
        {
            get { return _lock_room_whyField; }
            set { _lock_room_whyField = value; RaisePropertyChanged("_lock_room_why"); }
        }
        /// <summary>
        /// _guest_num and _card_num are nullable ints, so null stays distinct from 0 guests or 0
        /// cards.
        /// </summary>
        public Nullable<int> _guest_num
        {
            get { return _guest_numField; }
            set { _guest_numField = value; RaisePropertyChanged("_guest_num"); }
        }
        public Nullable<int> _card_num
        {
            get { return _card_numField; }
            set { _card_numField = value; RaisePropertyChanged("_card_num"); }
        }
        public string _name
        {
            get { return _nameField; }
            set { _nameField = value; RaisePropertyChanged("_name"); }
        }
        public string _order_no
        {
            get { return _order_noField; }
            set { _order_noField = value; RaisePropertyChanged("_order_no"); }
        }
        public string _rela_code
        {
            get { return _rela_codeField; }
            set { _rela_codeField = value; RaisePropertyChanged("_rela_code"); }
        }
        public string _member_acc_no
        {
            get { return _member_acc_noField; }
            set { _member_acc_noField = value; RaisePropertyChanged("_member_acc_no"); }
        }
        public string _unit_acc_no
        {
            get { return _unit_acc_noField; }
            set { _unit_acc_noField = value; RaisePropertyChanged("_unit_acc_no"); }
        }
        public string _medi_code
        {
            get { return _medi_codeField; }
            set { _medi_codeField = value; RaisePropertyChanged("_medi_code"); }
        }
        public string _sex
        {
            get { return _sexField; }
            set { _sexField = value; RaisePropertyChanged("_sex"); }
        }
        public string _market_type
        {
            get { return _market_typeField; }
            set { _market_typeField = value; RaisePropertyChanged("_market_type"); }
        }
        public string _standard_type
        {
            get { return _standard_typeField; }
            set { _standard_typeField = value; RaisePropertyChanged("_standard_type"); }
        }
        public string _standard_name
        {
            get { return _standard_nameField; }
            set { _standard_nameField = value; RaisePropertyChanged("_standard_name"); }
        }
        public string _card_no
        {
            get { return _card_noField; }
            set { _card_noField = value; RaisePropertyChanged("_card_no"); }
        }
        /// <summary>
        /// _price and _days both default to 0 and are not tied together. The class computes no
        /// total from them, and TotalPrice and NowPrice are stored separately.
        /// </summary>
        public decimal _price
        {
            get { return _priceField; }
            set { _priceField = value; RaisePropertyChanged("_price"); }
        }
        public int _days
        {
            get { return _daysField; }
            set { _daysField = value; RaisePropertyChanged("_days"); }
        }
        /// <summary>
        /// The check-in and due check-out times are not checked against each other, so a due time
        /// earlier than check-in is stored as given.
        /// </summary>
        public Nullable<DateTime> _check_in_time
        {
            get { return _check_in_timeField; }
            set { _check_in_timeField = value; RaisePropertyChanged("_check_in_time"); }
        }
        public Nullable<DateTime> _due_check_out_time
        {
            get { return _due_check_out_timeField; }
            set { _due_check_out_timeField = value; RaisePropertyChanged("_due_check_out_time"); }
        }
        public string _oremark
        {
            get { return _oremarkField; }
            set { _oremarkField = value; RaisePropertyChanged("_oremark"); }
        }
        public string _mobile
        {
            get { return _mobileField; }
            set { _mobileField = value; RaisePropertyChanged("_mobile"); }
        }
        public string _puormbormed
        {
            get { return _puormbormedField; }
            set { _puormbormedField = value; RaisePropertyChanged("_puormbormed"); }
        }
        public string _pu_name
        {
            get { return _pu_nameField; }
            set { _pu_nameField = value; RaisePropertyChanged("_pu_name"); }
        }
        public string _medi_name
        {
            get { return _medi_nameField; }
            set { _medi_nameField = value; RaisePropertyChanged("_medi_name"); }
        }
        public decimal _yu_e
        {
            // The getter and setter use _yu_eFiled, spelled that way in the field list. A new
            // field named _yu_eField would not be connected to this property.
            get { return _yu_eFiled; }
            set { _yu_eFiled = value; RaisePropertyChanged("_yu_e"); }
        }
        /// <summary>
        /// _yu_e_state is a separate string from the _yu_e amount; setting the amount does not
        /// update it.
        /// </summary>
        public string _yu_e_state
        {
            get { return _yu_e_stateField; }
            set { _yu_e_stateField = value; RaisePropertyChanged("_yu_e_state"); }
        }
        public string _display
        {
            get { return _displayField; }
            set { _displayField = value; RaisePropertyChanged("_display"); }
        }
        public string _lock_room
        {
            get { return _lock_roomField; }
            set { _lock_roomField = value; RaisePropertyChanged("_lock_room"); }
        }
        public string _room_manage_state
        {
            get { return _room_manage_stateField; }
            set { _room_manage_stateField = value; RaisePropertyChanged("_room_manage_state"); }
        }
        public string _room_manage_remark
        {
            get { return _room_manage_remarkField; }
            set { _room_manage_remarkField = value; RaisePropertyChanged("_room_manage_remark"); }
        }
        /// <summary>
        /// 总押金
        /// </summary>
        public decimal _yj
        {
            // _yj, _ff, _xf, _zf and _sr each default to 0 and are stored separately. The class
            // keeps no sum or balance between them and does not refresh _yu_e when one changes.
            get { return _yjField; }
            set { _yjField = value; RaisePropertyChanged("_yj"); }
        }
        /// <summary>
        /// 总返返
        /// </summary>
        public decimal _ff
        {
            get { return _ffField; }
            set { _ffField = value; RaisePropertyChanged("_ff"); }
        }
        /// <summary>
        /// 总消费
        /// </summary>
        public decimal _xf
        {
            get { return _xfField; }
            set { _xfField = value; RaisePropertyChanged("_xf"); }
        }
        /// <summary>
        /// 总转帐
        /// </summary>
        public decimal _zf
        {
            get { return _zfField; }
            set { _zfField = value; RaisePropertyChanged("_zf"); }
        }
        /// <summary>
        /// 总收入
        /// </summary>
        public decimal _sr
        {
            get { return _srField; }
            set { _srField = value; RaisePropertyChanged("_sr"); }
        }

        public string _is_handprice
        {
            get { return _is_handpriceField; }
            set { _is_handpriceField = value; RaisePropertyChanged("_is_handprice"); }
        }

        public string _together
        {
            get { return _togetherField; }
            set { _togetherField = value; RaisePropertyChanged("_together"); }
        }

        public string _archives_no
        {
            get { return _archives_noField; }
            set { _archives_noField = value; RaisePropertyChanged("_archives_no"); }
        }

        /// <summary>
        /// 挂房信息
        /// </summary>
        public ObservableCollection<ForWardRoomsModel> _WardRoomStates
        {
            get
            {
                // _WardRoomStates, RoomInfoList, CheckInLogList, CurrentReserve and
                // CurrentReserveRoom create their object on the first read that finds the field
                // null, so they never return null. After a null assignment, the next read makes a
                // fresh empty one without raising a notification.
                if (_fwardroomstates == null) { _fwardroomstates = new ObservableCollection<ForWardRoomsModel>(); }
                return _fwardroomstates;
            }
            set
            {
                _fwardroomstates = value;
                RaisePropertyChanged("_WardRoomStates");
            }
        }
        /// <summary>
        /// 绑定房间下的宾客信息Tempate
        /// </summary>
        public ObservableCollection<RoomInfoTemplateModel> RoomInfoList
        {
            get
            {
                // An explicit null test with the same lazy effect as _WardRoomStates.
                if (_roominfolist == null)
                {
                    _roominfolist = new ObservableCollection<RoomInfoTemplateModel>();
                }
                return _roominfolist;
            }
            set
            {
                _roominfolist = value;
                RaisePropertyChanged("RoomInfoList");
            }
        }
        /// <summary>
        /// 绑定操作日志
        /// </summary>
        public ObservableCollection<TUCheckInLog> CheckInLogList
        {
            // Shares its element type with OrderLogList but has its own field and follows the lazy
            // rule rather than the initializer rule. The two lists can hold different entries and
            // react differently to null.
            get
            {
                if (_checkinloglist == null)
                {
                    _checkinloglist = new ObservableCollection<TUCheckInLog>();
                }
                return _checkinloglist;
            }
            set
            {
                _checkinloglist = value;
                RaisePropertyChanged("CheckInLogList");
            }
        }

        /// <summary>
        /// current reserve
        /// </summary>
        public TUReserve CurrentReserve
        {
            get
            {
                // A blank TUReserve is built on first read, so a non-null CurrentReserve alone
                // does not show that a reservation was loaded.
                if (_currentReserve == null)
                {
                    _currentReserve = new TUReserve();
                }
                return _currentReserve;
            }
            set
            {
                _currentReserve = value;
                RaisePropertyChanged("CurrentReserve");
            }
        }
        public TUReserveRoom CurrentReserveRoom
        {
            get
            {
                if (_currentReserveRoom == null)
                {
                    _currentReserveRoom = new TUReserveRoom();
                }
                return _currentReserveRoom;
            }
            set
            {
                _currentReserveRoom = value;
                RaisePropertyChanged("CurrentReserveRoom");
            }
        }
        /// <summary>
        /// 当前价格
        /// </summary>
        public decimal NowPrice
        {
            // NowPrice is stored apart from _price and PriceList; setting one does not recompute
            // the others.
            get
            {
                return _nowPrice;
            }
            set
            {
                _nowPrice = value;
                RaisePropertyChanged("NowPrice");
            }
        }
        /// <summary>
        /// 是否联房，1：代表否；2：代表是
        /// </summary>
        public short IsMeeting
        {
            get
            {
                return is_meeting;
            }
            // This setter stores the value without calling RaisePropertyChanged, unlike every
            // other setter in the class, so no change notification comes from here.
            set
            {
                is_meeting = value;
            }
        }
        /// <summary>
        /// 是否显示“团队转散客” button
        /// </summary>
        public Visibility IsTeamBtnVisibility
        {
            get
            {
                // Like the other Visibility fields without an initializer, this starts at the
                // enum's zero value, which is Visible.
                return _isTeamBtnVisibility;
            }
            set
            {
                _isTeamBtnVisibility = value;
                RaisePropertyChanged("IsTeamBtnVisibility");
            }
        }
        /// <summary>
        /// 是否显示“变更付款方式” button, 如果当前状态是挂房，不显示
        /// </summary>
        public Visibility IsChangeMalePayBtnVisility
        {
            get
            {
                return _isChangeMalePayBtnVisility;
            }
            set
            {
                _isChangeMalePayBtnVisility = value;
                RaisePropertyChanged("IsChangeMalePayBtnVisility");
            }
        }
        /// <summary>
        /// 是否显示“取消留房” button, 只对状态为：留房的有效
        /// </summary>
        public Visibility IsLfBtnVisility
        {
            get
            {
                return _isLfBtnVisility;
            }
            set
            {
                _isLfBtnVisility = value;
                RaisePropertyChanged("IsLfBtnVisility");
            }
        }

        /// <summary>
        /// 开启脏房功能
        /// </summary>
        public bool IsDirtyBtn
        {
            get
            {
                // IsDirtyBtn, IsNeatBtn, IsMaintainBtn, IsAvailableBtn, IsLockBtn and IsUnLockBtn
                // default to false. Nothing in this class sets them from the room's state, so
                // whoever fills the model decides which actions are on.
                return _isdirtybtn;
            }
            set
            {
                _isdirtybtn = value;
                RaisePropertyChanged("IsDirtyBtn");
            }
        }
        /// <summary>
        /// 开启整洁房功能
        /// </summary>
        public bool IsNeatBtn
        {
            get
            {
                return _isneatbtn;
            }
            set
            {
                _isneatbtn = value;
                RaisePropertyChanged("IsNeatBtn");
            }
        }
        /// <summary>
        /// 开启维修房功能
        /// </summary>
        public bool IsMaintainBtn
        {
            get
            {
                return _ismaintainbtn;
            }
            set
            {
                _ismaintainbtn = value;
                RaisePropertyChanged("IsMaintainBtn");
            }
        }
        /// <summary>
        /// 开启预备房功能
        /// </summary>
        public bool IsAvailableBtn
        {
            get
            {
                return _isavailablebtn;
            }
            set
            {
                _isavailablebtn = value;
                RaisePropertyChanged("IsAvailableBtn");
            }
        }
        /// <summary>
        /// 是否开启锁房功能
        /// </summary>
        public bool IsLockBtn
        {
            get
            {
                return _islockbtn;
            }
            set
            {
                _islockbtn = value;
                RaisePropertyChanged("IsLockBtn");
            }
        }
        /// <summary>
        /// 是否开启解锁房功能
        /// </summary>
        public bool IsUnLockBtn
        {
            get
            {
                return _isunlockbtn;
            }
            set
            {
                _isunlockbtn = value;
                RaisePropertyChanged("IsUnLockBtn");
            }
        }
        /// <summary>
        /// 验房按钮是否启用
        /// </summary>
        public bool IsChkRoomBtnEnable
        {
            get
            {
                // Enabling and showing the check-room action are separate values: the button can
                // be visible but disabled, and setting one leaves the other unchanged.
                return _ischkroombtnenable;
            }
            set
            {
                _ischkroombtnenable = value;
                RaisePropertyChanged("IsChkRoomBtnEnable");
            }
        }
        public Visibility ChkRoomBtnVisibility
        {
            get
            {
                return _chkroombtnvisibility;
            }
            set
            {
                _chkroombtnvisibility = value;
                RaisePropertyChanged("ChkRoomBtnVisibility");
            }
        }
        /// <summary>
        /// 设置大厅提示信息
        /// </summary>
        public string RoomPriceTip
        {
            get
            {
                // RoomPriceTip and RoomPriceInfo carry the same doc text but use separate fields;
                // writing one leaves the other as it was.
                return _RoomPriceTip;
            }
            set
            {
                _RoomPriceTip = value;
                RaisePropertyChanged("RoomPriceTip");
            }
        }
        /// <summary>
        /// 设置大厅提示信息
        /// </summary>
        public string RoomPriceInfo
        {
            get
            {
                return _RoomPriceInfo;
            }
            set
            {
                _RoomPriceInfo = value;
                RaisePropertyChanged("RoomPriceInfo");
            }
        }
        /// <summary>
        ///  前台
        /// </summary>
        public string RecepTionist
        {
            get
            {
                return _recepTionist;
            }
            set
            {
                _recepTionist = value;
                RaisePropertyChanged("RecepTionist");
            }
        }
        public Visibility IsShowRecep
        {
            // IsShowRecep, IsShowSale and IsShowTeam start Collapsed. The class does not link them
            // to whether RecepTionist, SalesPerson or TeamName holds text, so each pair must be
            // set together.
            get { return _isShowRecep; }
            set { _isShowRecep = value; RaisePropertyChanged("IsShowRecep"); }
        }
        /// <summary>
        ///  营销人员
        /// </summary>
        public string SalesPerson
        {
            get
            {
                return _salesman;
            }
            set
            {
                _salesman = value;
                RaisePropertyChanged("SalesPerson");
            }
        }
        public Visibility IsShowSale
        {
            get { return _isShowSale; }
            set { _isShowSale = value; RaisePropertyChanged("IsShowSale"); }
        }
        /// <summary>
        ///  团队名称
        /// </summary>
        public string TeamName
        {
            get
            {
                return _teamname;
            }
            set
            {
                _teamname = value;
                RaisePropertyChanged("TeamName");
            }
        }
        public Visibility IsShowTeam
        {
            get { return _isShowTeam; }
            set { _isShowTeam = value; RaisePropertyChanged("IsShowTeam"); }
        }
        /// <summary>
        ///  是否对方客人名单保密
        /// </summary>
        public bool IsKeepSercret2FW
        {
            get
            {
                // A bool kept apart from the short? KeepGuestInfoSecret; neither setter updates
                // the other.
                return _IsKeepSercret2FW;
            }
            set
            {
                _IsKeepSercret2FW = value;
                RaisePropertyChanged("IsKeepSercret2FW");
            }
        }
        /// <summary>
        /// 协议编码
        /// </summary>
        public string RoomPriceCode
        {
            // RoomPriceCode, MemberType, ClassifyCode and TypeCode are plain strings with no
            // lookup or validation here.
            get { return _room_price_code; }
            set
            {
                _room_price_code = value;
                this.RaisePropertyChanged("RoomPriceCode");
            }
        }
        /// <summary>
        /// 会员类型
        /// </summary>
        public string MemberType
        {
            get { return _member_type; }
            set
            {
                _member_type = value;
                this.RaisePropertyChanged("MemberType");
            }
        }
        /// <summary>
        /// 房价类型
        /// </summary>
        public string ClassifyCode
        {
            get { return _classify_code; }
            set
            {
                _classify_code = value;
                this.RaisePropertyChanged("ClassifyCode");
            }
        }
        /// <summary>
        /// 市场类型
        /// </summary>
        public string TypeCode
        {
            get { return _type_code; }
            set
            {
                _type_code = value;
                RaisePropertyChanged("TypeCode");
            }
        }
        #endregion

        #region 本地定义字段
        /// <summary>
        /// Starts false, so every new instance is unselected until _IsChecked is set.
        /// </summary>
        private bool _ischeckedField;
        private string _hotel_codeField;
        private string _activity_codeField;
        private string _event_nameField;
        private string _room_codeField;
        private string _room_noField;
        private string _buildingField;
        private string _floorField;
        private string _room_type_titleField;
        private string _room_type_codeField;
        private string _room_state_codeField;
        private string _towardField;
        private string _roadField;
        private string _windowField;
        private string _quietField;
        private string _smokelessField;
        private string _createrField;
        private Nullable<DateTime> _create_timeField;
        private Nullable<DateTime> _last_timeField;
        private string _remarkField;
        private Nullable<int> _guest_numField;
        private Nullable<int> _card_numField;
        private string _order_noField;
        private string _rela_codeField;
        private string _nameField;
        private string _member_acc_noField;
        private string _unit_acc_noField;
        private string _medi_codeField;
        private string _sexField;
        private string _market_typeField;
        private string _standard_typeField;
        private string _standard_nameField;
        private string _card_noField;
        private decimal _priceField;
        private int _daysField;
        private Nullable<DateTime> _check_in_timeField;
        private Nullable<DateTime> _due_check_out_timeField;
        private string _oremarkField;
        private string _mobileField;
        private string _puormbormedField;
        private string _pu_nameField;
        private string _medi_nameField;
        /// <summary>
        /// Backs _yu_e; the misspelled name is the one the property refers to.
        /// </summary>
        private decimal _yu_eFiled;
        private string _displayField;
        private string _yu_e_stateField;
        private string _lock_roomField;
        private string _room_manage_stateField;
        private string _room_manage_remarkField;
        private decimal _yjField;
        private decimal _ffField;
        private decimal _xfField;
        private decimal _zfField;
        private decimal _srField;
        /// <summary>
        /// Starts null; the _WardRoomStates getter fills it on first read.
        /// </summary>
        private ObservableCollection<ForWardRoomsModel> _fwardroomstates;
        private string _togetherField;
        private string _is_handpriceField;
        private string _archives_noField;
        private ObservableCollection<RoomInfoTemplateModel> _roominfolist;
        private ObservableCollection<TUCheckInLog> _checkinloglist;
        private BitmapImage imageSource;
        private TUReserve _currentReserve;
        private TUReserveRoom _currentReserveRoom;
        private string _lock_room_whyField;
        private string _western_exposure;
        private string _top_floor;
        private short? _keep_guestInfo_secret;
        private string _room_price_code;
        private string _member_type;
        private string _classify_code;
        private string _type_code;
        private decimal? _TotalPrice;
        private decimal _nowPrice;
        /// <summary>
        /// Starts at 0, which is neither of IsMeeting's documented values (1 or 2) until something
        /// assigns it.
        /// </summary>
        private short is_meeting;
        private bool _isdirtybtn;
        private bool _isneatbtn;
        private bool _islockbtn;
        private bool _isunlockbtn;
        private bool _ismaintainbtn;
        private bool _isavailablebtn;
        /// <summary>
        /// Visible is the zero value of WPF's Visibility enum, so these three fields and
        /// _chkroombtnvisibility start Visible. Only the three fields at the end start Collapsed.
        /// </summary>
        private Visibility _isTeamBtnVisibility;
        private Visibility _isChangeMalePayBtnVisility;
        private Visibility _isLfBtnVisility;
        private bool _ischkroombtnenable;
        private Visibility _chkroombtnvisibility;
        private string _RoomPriceTip;
        private string _RoomPriceInfo;
        private string _recepTionist;
        private string _salesman;
        private string _teamname;
        private bool _IsKeepSercret2FW;

        /// <summary>
        /// Initialized here rather than lazily, so the three lists are empty, not null, for every
        /// new instance, including ones made by a serializer that skips field initializers only if
        /// it bypasses constructors.
        /// </summary>
        private ObservableCollection<TRRoomStateLog> _RoomLogList = new ObservableCollection<TRRoomStateLog>();
        private ObservableCollection<TUCheckInLog> _OrderLogList = new ObservableCollection<TUCheckInLog>();

        private ObservableCollection<THLiveOrderPrice> _PriceList = new ObservableCollection<THLiveOrderPrice>();

        /// <summary>
        /// These three start Collapsed, so the receptionist, salesperson and team areas stay hidden
        /// until set otherwise.
        /// </summary>
        private Visibility _isShowRecep = System.Windows.Visibility.Collapsed;
        private Visibility _isShowSale = System.Windows.Visibility.Collapsed;
        private Visibility _isShowTeam = System.Windows.Visibility.Collapsed;
        #endregion
    }
}
