/*
 * Holds one room's compact display state for a page. It combines business data copied per room,
 * layout sizes, action enable switches and visibility values, a credit image, and two nested
 * detail models. Almost every setter stores its value and then calls the inherited
 * RaisePropertyChanged with its own property name; ClassCode only stores. CreditImageSource
 * freezes any non-null image before notifying. ImageList recreates an empty collection if it is
 * read after null was assigned. MediumStateModel and MaxStateModel start as new instances, and
 * many descriptor fields here repeat ones on RoomMediumStateModel without any copying between them
 * in this class.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;

namespace Model
{
    /// <summary>
    /// 页面中显示的类
    /// </summary>
    [Serializable]
    public class RoomMinStateModel : ModelsBase
    {
        #region 私有成员
        /// <summary>
        /// Business fields copied per room. The nullable _idField and _togetherField let null
        /// differ from 0, while _leaseField is a plain int that starts at 0.
        /// </summary>
        private long? _idField;
        private string _room_noField;
        private string _room_codeField;
        private string _buildingField;
        private string _floorField;
        private string _room_type_codeField;
        private string _room_type_titleField;
        private string _room_state_codeField;
        private string _order_noField;
        private string _nameField;
        private string _member_acc_noField;
        private string _sexField;
        private string _market_typeField;
        private string _standard_typeField;
        private string _stateField;
        private int? _togetherField;
        private string _togethersField;
        private string _yydField;
        private string _balanceFiled;
        private string _due_check_out_timeFiled;
        private int _leaseField;
        private string _lock_roomField;
        private string _room_manage_stateField;
        private string _room_manage_remarkField;
        private string _first_valueField;
        private bool _isopenField;
        /// <summary>
        /// Action enable switches start true, so a new room allows every action until a caller
        /// turns one off. _checkinHourEnable, declared further down, is the only *Enable field that
        /// starts false.
        /// </summary>
        private bool _checkinEnable = true;
        private bool _YDEnable = true;
        private bool _changRoomEnable = true;
        private bool _continuedLiveEnable = true;
        private bool _lfEnable = true;
        private bool _changeRoomStatusEnable = true;
        private bool _lockRoomEnable = true;
        private bool _setRoomMangerEnable = true;
        private  bool _isChkOkBtnEnable = true;
        private bool _isChkRoomBtnEnable = true;
        private double _restoredheight;
        private double _restoredwidth;
        private int _colunmcount;
        private bool _lived_visibility;
        /// <summary>
        /// Both check buttons start Collapsed, so in WPF they take no layout space until set to
        /// Visible. Their enable switches start true independently of this.
        /// </summary>
        private Visibility _ChkOkBtnVisibility = Visibility.Collapsed;
        private Visibility _ChkRoomBtnVisibility = Visibility.Collapsed;
        private bool _isBtnSpEnbale = true;
        private bool _not_lived_visibility;
        /// <summary>
        /// The three layout switches are plain bools, not Visibility values, and all start false.
        /// </summary>
        private bool _minstate_visibility;
        private string _size;
        /// <summary>
        /// Created with the instance. The ImageList getter also recreates it after a null
        /// assignment, so reads of ImageList never return null.
        /// </summary>
        private ObservableCollection<ImageTemplateModel> _image_list = new ObservableCollection<ImageTemplateModel>();
        private bool _checkinHourEnable;
        private string _room_service_state_codeField;
        /// <summary>
        /// Each room starts with its own new detail model instances, so paths through
        /// MediumStateModel or MaxStateModel have a non-null target from construction. Nothing in
        /// this class copies values into them.
        /// </summary>
        private RoomMediumStateModel _mediumstatemodel = new RoomMediumStateModel();
        private RoomMaxStateModel _maxstatemodel = new RoomMaxStateModel();
        private string _group_markField;
        private string _rela_codeField;
        private string _order_typeField;
        private int _tab_selected_index;
        private string _lock_room_whyField;

        /// <summary>
        /// These descriptor fields repeat values that RoomMediumStateModel also carries. The two
        /// copies are separate, and neither class keeps them in step.
        /// </summary>
        private string _towardField;
        private string _roadField;
        private string _windowField;
        private string _quietField;
        private string _smokelessField;
        private string _western_exposure;
        private string _top_floor;
        private string _empty_room_label;
        private string _keep_guestInfo_secret;
        private string _room_price_code;
        /// <summary>
        /// Holds the credit image that the property setter freezes before exposing it.
        /// </summary>
        private ImageSource _CreditImageSource;

        private string _activity_code;
        private string _event_name;
        private string _ReceiveMember;
        private short _class_code;
        #endregion

       public string RoomPriceCode
       {
           get
           {
             return  _room_price_code;
           }
           set
           {
               _room_price_code = value;
               this.RaisePropertyChanged("RoomPriceCode");
           }
       }

        /// <summary>
        /// 大屏客情保密
        /// </summary>
        public string KeepGuestInfoSecret
        {
            get
            {
                return _keep_guestInfo_secret;
            }
            set
            {
                _keep_guestInfo_secret = value;
                this.RaisePropertyChanged("KeepGuestInfoSecret");
            }
        }

        /// <summary>
        /// 房间空状态说明
        /// </summary>
        public string EmptyRoomLabel
        {
            get
            {
                return _empty_room_label;
            }
            set
            {
                _empty_room_label = value;
                this.RaisePropertyChanged("EmptyRoomLabel");
            }
        }

        /// <summary>
        /// 无烟
        /// </summary>
        public string _smokeless
        {
            get
            {
                return _smokelessField;
            }
            set
            {
                _smokelessField = value;
                this.RaisePropertyChanged("_smokeless");
            }
        }

        /// <summary>
        /// 朝向
        /// </summary>
        public string _toward
        {
            get
            {
                return _towardField;
            }
            set
            {
                _towardField = value;
                this.RaisePropertyChanged("_toward");
            }
        }

        /// <summary>
        /// 窗户
        /// </summary>
        public string _window
        {
            get
            {
                return _windowField;
            }
            set
            {
                _windowField = value;
                this.RaisePropertyChanged("_window");
            }
        }

        /// <summary>
        /// 道路
        /// </summary>
        public string _road
        {
            get
            {
                return _roadField;
            }
            set
            {
                _roadField = value;
                this.RaisePropertyChanged("_road");
            }
        }

        /// <summary>
        /// 安静
        /// </summary>
        public string _quiet
        {
            get
            {
                return _quietField;
            }
            set
            {
                _quietField = value;
                this.RaisePropertyChanged("_quiet");
            }
        }

        /// <summary>
        /// 房间朝阳
        /// </summary>
        public string WesternExposure
        {
            get
            {
                return _western_exposure;
            }
            set
            {
                _western_exposure = value;
                this.RaisePropertyChanged("WesternExposure");
            }
        }

        /// <summary>
        /// 房间是否在顶层
        /// </summary>
        public string TopFloor
        {
            get
            {
                return _top_floor;
            }
            set
            {
                _top_floor = value;
                this.RaisePropertyChanged("TopFloor");
            }
        }


        public  string _lock_room_why
        {
            get
            {
                return _lock_room_whyField;
            }
            set
            {
                _lock_room_whyField = value;
                this.RaisePropertyChanged("_lock_room_why");
            }
        }

        public int TabSelectedIndex
        {
            get
            {
                return _tab_selected_index;
            }
            set
            {
                _tab_selected_index = value;
                this.RaisePropertyChanged("TabSelectedIndex");
            }
        }
        /// <summary>
        /// 占用状态的信用标志
        /// </summary>
        public ImageSource CreditImageSource
        {
            get
            {
                return _CreditImageSource;
            }
            set
            {
                _CreditImageSource = value;
                // Freeze makes the WPF image read-only, so it can be used from threads other than
                // the one that created it. It acts on the caller's own object, which cannot be
                // modified after assignment. An image that cannot be frozen makes Freeze throw
                // before any notification is raised.
                if (_CreditImageSource != null)
                    _CreditImageSource.Freeze();
                // Raised after freezing, so listeners always receive a frozen instance. A null
                // assignment skips Freeze and is notified as-is.
                this.RaisePropertyChanged("CreditImageSource");
            }
        }
        /// <summary>
        /// 控制验证通过按钮是否可见
        /// </summary>
        public Visibility ChkOkBtnVisibility
        {
            get
            {
                return _ChkOkBtnVisibility;
            }
            set
            {
                _ChkOkBtnVisibility = value;
                this.RaisePropertyChanged("ChkOkBtnVisibility");
            }
        }

        /// <summary>
        /// 控制验证房型按钮是否可见
        /// </summary>
        public Visibility ChkRoomBtnVisibility
        {
            get
            {
                return _ChkRoomBtnVisibility;
            }
            set
            {
                _ChkRoomBtnVisibility = value;
                this.RaisePropertyChanged("ChkRoomBtnVisibility");
            }
        }

        /// <summary>
        /// 控制按钮是否可用 SP功能权限
        /// </summary>
        public bool IsBtnSpEnbale
        { 
            // Starts true. The notification string keeps the property's exact spelling, so
            // bindings must use IsBtnSpEnbale as written.
            get 
            {
                return _isBtnSpEnbale;
            }
            set 
            {
                _isBtnSpEnbale = value;
                this.RaisePropertyChanged("IsBtnSpEnbale");
            } 
        }
       /// <summary>
       /// The check buttons' enable switches are independent of ChkOkBtnVisibility and
       /// ChkRoomBtnVisibility. A button can be enabled while still collapsed.
       /// </summary>
       public bool IsChkOkBtnEnable
       {
           get
           {
               return _isChkOkBtnEnable;
           }
           set
           {
               _isChkOkBtnEnable = value;
               this.RaisePropertyChanged("IsChkOkBtnEnable");
           }
       }

       public bool IsChkRoomBtnEnable
       {
           get
           {
               return _isChkRoomBtnEnable;
           }
           set
           {
               _isChkRoomBtnEnable = value;
               this.RaisePropertyChanged("IsChkRoomBtnEnable");
           }
       }

        /// <summary>
        /// 控制功能按钮可用状态
        /// </summary>
        public bool SetRoomManagerEnable
        {
            get
            {
                return _setRoomMangerEnable;
            }
            set
            {
                _setRoomMangerEnable = value;
                this.RaisePropertyChanged("SetRoomManagerEnable");
            }

        }
        /// <summary>
        /// Notifies as ChangeRoomStausEnable, matching the property name rather than its field
        /// _changeRoomStatusEnable. Bindings must use the property spelling.
        /// </summary>
        public bool ChangeRoomStausEnable
        {
            get
            {
 
                return _changeRoomStatusEnable;
            }
            set
            {
                _changeRoomStatusEnable = value;
                this.RaisePropertyChanged("ChangeRoomStausEnable");
            }

        }
        public bool LockRoomEnable
        {
            get
            {

                return _lockRoomEnable;              

            }
            set
            {
                _lockRoomEnable = value;
                this.RaisePropertyChanged("LockRoomEnable");
            }
        }
        public bool LfEnable
        {
            get
            {
                return _lfEnable;
            }
            set
            {
                _lfEnable = value;
                this.RaisePropertyChanged("LfEnable");

            }
        }
        public bool ContinueLiveEnable
        {
            get
            {
                return _continuedLiveEnable;
            }
            set
            {
                _continuedLiveEnable = value;
                this.RaisePropertyChanged("ContinueLiveEnable");

            }
        }
        public bool ChangRoomEnable
        {
            get
            {
                return _changRoomEnable;

            }
            set
            {
                _changRoomEnable = value;
                this.RaisePropertyChanged("ChangRoomEnable");
            }
        }
        public bool CheckInEnable
        {
            get
            {
                return _checkinEnable;
            }
            set
            {
                _checkinEnable = value;
                this.RaisePropertyChanged("CheckInEnable");
            }
        }
        /// <summary>
        /// Starts false, unlike CheckInEnable and the other action switches, so this action stays
        /// disabled until a caller enables it.
        /// </summary>
        public bool CheckInHourEnable
        {
            get
            {
                return _checkinHourEnable;
            }
            set
            {
                _checkinHourEnable = value;
                this.RaisePropertyChanged("CheckInHourEnable");
            }
        }
        public bool YDEnable
        {
            get
            {
                return _YDEnable;
            }
            set
            {
                _YDEnable = value;
                this.RaisePropertyChanged("YDEnable");
            }
        }

        #region 商业数据属性
        /// <summary>
        /// The business data properties use a one-line form but follow the same pattern: store
        /// first, then notify under the underscore-prefixed name.
        /// </summary>
        public long? _id
        {
            get { return _idField; }
            set { _idField = value; this.RaisePropertyChanged("_id"); }
        }
        public string _room_no
        {
            get { return _room_noField; }
            set { _room_noField = value; this.RaisePropertyChanged("_room_no"); }
        }
        public string _room_code
        {
            get { return _room_codeField; }
            set { _room_codeField = value; this.RaisePropertyChanged("_room_code"); }
        }
        public string _building
        {
            get { return _buildingField; }
            set { _buildingField = value; this.RaisePropertyChanged("_building"); }
        }
        public string _floor
        {
            get { return _floorField; }
            set { _floorField = value; this.RaisePropertyChanged("_floor"); }
        }
        public string _room_type_code
        {
            get { return _room_type_codeField; }
            set { _room_type_codeField = value; this.RaisePropertyChanged("_room_type_code"); }
        }
        public string _room_type_title
        {
            get { return _room_type_titleField; }
            set { _room_type_titleField = value; this.RaisePropertyChanged("_room_type_title"); }
        }
        public string _room_state_code
        {
            get { return _room_state_codeField; }
            set { _room_state_codeField = value; this.RaisePropertyChanged("_room_state_code"); }
        }
        public string _order_no
        {
            get { return _order_noField; }
            set { _order_noField = value; this.RaisePropertyChanged("_order_no"); }
        }
        public string _name
        {
            get { return _nameField; }
            set { _nameField = value; this.RaisePropertyChanged("_name"); }
        }
        public string _member_acc_no
        {
            get { return _member_acc_noField; }
            set { _member_acc_noField = value; this.RaisePropertyChanged("_member_acc_no"); }
        }
        public string _sex
        {
            get { return _sexField; }
            set { _sexField = value; this.RaisePropertyChanged("_sex"); }
        }
        public string _market_type
        {
            get { return _market_typeField; }
            set { _market_typeField = value; this.RaisePropertyChanged("_market_type"); }
        }
        public string _standard_type
        {
            get { return _standard_typeField; }
            set { _standard_typeField = value; this.RaisePropertyChanged("_standard_type"); }
        }
        public string _state
        {
            get { return _stateField; }
            set { _stateField = value; this.RaisePropertyChanged("_state"); }
        }
        public int? _together
        {
            get { return _togetherField; }
            set { _togetherField = value; this.RaisePropertyChanged("_together"); }
        }
        public string _togethers
        {
            get { return _togethersField; }
            set { _togethersField = value; this.RaisePropertyChanged("_togethers"); }
        }
        public string _yyd
        {
            get { return _yydField; }
            set { _yydField = value; this.RaisePropertyChanged("_yyd"); }
        }
        /// <summary>
        /// _Balance and _due_check_out_time are plain strings. No number or date conversion happens
        /// here, so any arithmetic or comparison needs parsing by the caller.
        /// </summary>
        public string _Balance
        {
            get { return _balanceFiled; }
            set { _balanceFiled = value; this.RaisePropertyChanged("_Balance"); }
        }
        public string _due_check_out_time
        {
            get { return _due_check_out_timeFiled; }
            set { _due_check_out_timeFiled = value; this.RaisePropertyChanged("_due_check_out_time"); }
        }
        /// <summary>
        /// Non-nullable, so a room with no lease value reads as 0 rather than null.
        /// </summary>
        public int _lease
        {
            get { return _leaseField; }
            set { _leaseField = value; this.RaisePropertyChanged("_lease"); }
        }
        public string _lock_room
        {
            get { return _lock_roomField; }
            set { _lock_roomField = value; this.RaisePropertyChanged("_lock_room"); }
        }
        public string _room_manage_state
        {
            get { return _room_manage_stateField; }
            set { _room_manage_stateField = value; this.RaisePropertyChanged("_room_manage_state"); }
        }
        public string _room_service_state_code
        {
            get { return _room_service_state_codeField; }
            set { _room_service_state_codeField = value; this.RaisePropertyChanged("_room_service_state_code"); }
        }
        public string _room_manage_remark
        {
            get { return _room_manage_remarkField; }
            set { _room_manage_remarkField = value; this.RaisePropertyChanged("_room_manage_remark"); }
        }
        public  string _first_value
        {
           get { return _first_valueField; }
            set { _first_valueField = value; this.RaisePropertyChanged("_first_value"); }
        }
        public bool _IsOpen
        {
            get { return _isopenField; }
            set { _isopenField = value; this.RaisePropertyChanged("_IsOpen"); }
        }
        public string _group_mark
        {
            get { return _group_markField; }
            set { _group_markField = value; this.RaisePropertyChanged("_group_mark"); }
        }
        public string _rela_code
        {
            get { return _rela_codeField; }
            set { _rela_codeField = value; this.RaisePropertyChanged("_rela_code"); }
        }
        public string _order_type
        {
            get { return _order_typeField; }
            set { _order_typeField = value; this.RaisePropertyChanged("_order_type"); }
        }

        public double RestoredHeight//复位高度
        {
            get { return _restoredheight; }
            set { _restoredheight = value; this.RaisePropertyChanged("RestoredHeight"); }
        }

        public double RestoredWidth//复位宽度
        {
            get { return _restoredwidth; }
            set { _restoredwidth = value; this.RaisePropertyChanged("RestoredWidth"); }
        }
        /// <summary>
        /// Starts at 0. Nothing here bounds it, so zero or negative values reach bindings
        /// unchanged.
        /// </summary>
        public int ColumnCount
        {
            get { return _colunmcount; }
            set { _colunmcount = value; this.RaisePropertyChanged("ColumnCount"); }
        }

        /// <summary>
        /// 显示展开的界面 false时折叠
        /// </summary>
        public bool Lived_Visibility
        {
            // This switch and the two below it all start false, so a new room shows neither layout
            // until one of them is set. Each is stored independently; setting one does not clear
            // the others.
            get { return _lived_visibility; }
            set { _lived_visibility = value; this.RaisePropertyChanged("Lived_Visibility"); }
        }

        /// <summary>
        /// 显示折叠的界面 false时折叠
        /// </summary>
        public bool Not_Lived_Visibility
        {
            get { return _not_lived_visibility; }
            set { _not_lived_visibility = value; this.RaisePropertyChanged("Not_Lived_Visibility"); }
        }

        /// <summary>
        /// 控制是否显示折叠或展开界面 false时折叠
        /// </summary>
        public bool MinState_Visibility
        {
            get { return _minstate_visibility; }
            set { _minstate_visibility = value; this.RaisePropertyChanged("MinState_Visibility"); }
        }
        public string Size
        {
            get
            {
                return _size;
            }
            set
            {
                _size = value;
                this.RaisePropertyChanged("Size");
            }
        }
      
        public ObservableCollection<ImageTemplateModel> ImageList
        {
            get
            {
                // Covers a null assignment: the next read installs a fresh empty collection
                // without raising ImageList, and later reads reuse it.
                if (_image_list == null)
                    _image_list = new ObservableCollection<ImageTemplateModel>();
                return _image_list;
            }
            set
            {
                _image_list = value;
                this.RaisePropertyChanged("ImageList");
            }
        }

        /// <summary>
        /// Replacing this swaps the whole detail object and raises MediumStateModel. Null is
        /// accepted and, unlike ImageList, is not replaced on read, so paths through it then have
        /// no target.
        /// </summary>
        public RoomMediumStateModel MediumStateModel
        {
            get
            {
                return _mediumstatemodel;
            }
            set
            {
                _mediumstatemodel = value;
                this.RaisePropertyChanged("MediumStateModel");
            }
        }

        /// <summary>
        /// Same as MediumStateModel: created with the room, replaceable as a whole, and left null
        /// if null is assigned.
        /// </summary>
        public RoomMaxStateModel MaxStateModel
        {
            get
            {
                return _maxstatemodel;
            }
            set
            {
                _maxstatemodel = value;
                this.RaisePropertyChanged("MaxStateModel");
            }
        }

        #region 房间向软件推送的属性
        /// <summary>
        /// The pushed-event properties keep lowercase names, and their notification strings match
        /// those names exactly.
        /// </summary>
        public string activity_code
        {
            get
            {
                return _activity_code;
            }
            set
            {
                _activity_code = value;
                this.RaisePropertyChanged("activity_code");
            }
        }

        public string event_name
        {
            get
            {
                return _event_name;
            }
            set
            {
                _event_name = value;
                this.RaisePropertyChanged("event_name");
            }
        }
        ///接收任务的人
        public string ReceiveMember
        {
            get
            {
                return _ReceiveMember;
            }
            set
            {
                _ReceiveMember = value;
                this.RaisePropertyChanged("ReceiveMember");

            }
        }


        /// <summary>
        /// Stores the value without raising a notification. Unlike RoomMediumStateModel.ClassCode,
        /// it affects no other member here, and it does not update MediumStateModel.ClassCode, so
        /// the two class codes can hold different values.
        /// </summary>
        public short ClassCode
        {
            get
            {
                return _class_code;
            }
            set
            {
                _class_code = value;
            }
        }
        #endregion
        #endregion
    }
}
