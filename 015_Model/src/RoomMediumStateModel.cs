/*
 * Holds one room's detail record as an object that bound views can follow. Each public property
 * wraps a private field, and its setter stores the value and then calls the inherited
 * RaisePropertyChanged with a string equal to that property's own name. The values are room
 * descriptors held as text, guest and order strings, two collections of related records, a
 * state-log collection, and boolean button switches. IsReserveBtn is the only setter with a rule:
 * it reads ClassCode, so ClassCode has to be assigned first for that rule to apply. RoomInfoList
 * and _WardRoomStates create an empty collection on first read, while RoomLogList is created with
 * the instance.
 */
using System;
using System.Collections.ObjectModel;
using System.Timers;
using MELREVIO.Server.Models.Room;
using Model.UserModels;

namespace Model
{
    /// <summary>
    /// 房间明细数据
    /// </summary>
    [Serializable]
    public class RoomMediumStateModel : ModelsBase
    {

        #region 私有变量
        /// <summary>
        /// Backing fields for the room detail values. In this class each one is read and written
        /// only by its matching public property, so writing a field directly would skip the change
        /// notification that its setter raises.
        /// </summary>
        private string _buildingField;
        /// <summary>
        /// Card and guest counts are nullable ints, so a null count stays distinct from 0 for
        /// callers and bindings.
        /// </summary>
        private int? _card_numField;
        private DateTime? _create_timeField;
        private string _createrField;
        private string _floorField;
        private int? _guest_numField;
        private string _hotel_codeField;
        private string _room_type_titleField;
        private DateTime? _last_timeField;
        private string _quietField;
        private string _remarkField;
        private string _roadField;
        private string _room_codeField;
        private string _room_noField;
        private string _room_state_codeField;
        private string _smokelessField;
        private string _towardField;
        private string _windowField;
        private string _nameField;
        private string _market_typeField;
        private string _standard_typeField;
        private string _groupnameField;
        private string _yremarkField;
        private string _daynumField;
        private string _mobileField;
        private string _rtremarkField;
        /// <summary>
        /// A plain bool, so it reads false until assigned. Nothing in this class ties it to
        /// _yremark or any other value.
        /// </summary>
        private bool _yvisibilityField;
        private string _lock_room_whyField;
        private string _reasonField;
        /// <summary>
        /// Both related-record collections start null and are created by their getters on first
        /// read. Those getters therefore never return null, even after null has been assigned.
        /// </summary>
        private ObservableCollection<RoomInfoTemplateModel> _roominfolist;
        private ObservableCollection<ForWardRoomsModel> _fwardroomstates;
        private string _western_exposure;
        private string _top_floor;

        /// <summary>
        /// Unlike the two collections above, the log list is created with the instance and its
        /// getter has no null fallback. Assigning null makes RoomLogList read back as null.
        /// </summary>
        private ObservableCollection<TRRoomStateLog> _RoomLogList = new ObservableCollection<TRRoomStateLog>();
        /// <summary>
        /// Button switches, all false by default, each backing one boolean property below. Only
        /// _isreservebtn depends on another member: its setter consults ClassCode.
        /// </summary>
        private bool _isdirtybtn;
        private bool _isneatbtn;
        private bool _islockbtn;
        private bool _isunlockbtn;
        private bool _ismaintainbtn;
        private bool _isavailablebtn;
        private bool _ischeckinbtn;
        private bool _isremarkbtn;
        private bool _ismakecardbtn;
        private bool _isreservebtn;
        private bool _isotherbtn;
        private bool _isremarkbtn_other;
        private bool _ismaintainbtn_other;
        private bool _islockbtn_other;
        private bool _isdirtybtn_other;
        private bool _isavailablebtn_other;
        private bool _IsModifyableBtn;
        /// <summary>
        /// Defaults to 0. Until ClassCode is assigned, the IsReserveBtn setter stores whatever
        /// value it is given.
        /// </summary>
        private short _class_code;
        #endregion


        /// <summary>
        /// 房间状态日志
        /// </summary>
        public  ObservableCollection<TRRoomStateLog> RoomLogList 
        {
            get
            {
                return _RoomLogList;
            }
            set
            {
                // Only replacing the whole collection passes through here. Adding or removing
                // items in the existing ObservableCollection raises that collection's own
                // CollectionChanged events instead.
                _RoomLogList = value;
                this.RaisePropertyChanged("RoomLogList");
            }
        }
        #region 属性和字段
        /// <summary>
        /// The underscore-prefixed properties notify under their exact names, underscore included,
        /// so a binding or listener must use that same spelling. Like every setter here, this one
        /// notifies on each assignment, even when the new value equals the old one.
        /// </summary>
        public string _lock_room_why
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
        public string _building
        {
            get
            {
                return _buildingField;
            }
            set
            {
                _buildingField = value;
                this.RaisePropertyChanged("_building");
            }
        }
        public int? _card_num
        {
            get
            {
                return _card_numField;
            }
            set
            {
                _card_numField = value;
                this.RaisePropertyChanged("_card_num");
            }
        }
        /// <summary>
        /// Nullable timestamps are stored and notified exactly as given. A null stays null and is
        /// never replaced by the current time.
        /// </summary>
        public DateTime? _create_time
        {
            get
            {
                return _create_timeField;
            }
            set
            {
                _create_timeField = value;
                this.RaisePropertyChanged("_create_time");
            }
        }
        public string _creater
        {
            get
            {
                return _createrField;
            }
            set
            {
                _createrField = value;
                this.RaisePropertyChanged("_creater");
            }
        }
        public string _floor
        {
            get
            {
                return _floorField;
            }
            set
            {
                _floorField = value;
                this.RaisePropertyChanged("_floor");
            }
        }
        public int? _guest_num
        {
            get
            {
                return _guest_numField;
            }
            set
            {
                _guest_numField = value;
                this.RaisePropertyChanged("_guest_num");
            }
        }
        public string _hotel_code
        {
            get
            {
                return _hotel_codeField;
            }
            set
            {
                _hotel_codeField = value;
                this.RaisePropertyChanged("_hotel_code");
            }
        }
        public string _room_type_title
        {
            get
            {
                return _room_type_titleField;
            }
            set
            {
                _room_type_titleField = value;
                this.RaisePropertyChanged("_room_type_title");
            }
        }
        public DateTime? _last_time
        {
            get
            {
                return _last_timeField;
            }
            set
            {
                _last_timeField = value;
                this.RaisePropertyChanged("_last_time");
            }
        }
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
        /// One of three separate remark strings (_remark, _yremark, _rtremark). Each is stored
        /// independently and none is derived from another.
        /// </summary>
        public string _remark
        {
            get
            {
                return _remarkField;
            }
            set
            {
                _remarkField = value;
                this.RaisePropertyChanged("_remark");
            }
        }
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
        /// TopFloor and WesternExposure drop the underscore naming used around them. Their
        /// notification strings still follow each property's own name.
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
        /// _room_code and _room_no are independent strings. Nothing here keeps them in step, so a
        /// caller changing one must set the other itself if both describe the same room.
        /// </summary>
        public string _room_code
        {
            get
            {
                return _room_codeField;
            }
            set
            {
                _room_codeField = value;
                this.RaisePropertyChanged("_room_code");
            }
        }
        public string _room_no
        {
            get
            {
                return _room_noField;
            }
            set
            {
                _room_noField = value;
                this.RaisePropertyChanged("_room_no");
            }
        }
        /// <summary>
        /// Held as raw text. The button switches are not recomputed when it changes, so whoever
        /// updates the state code must also update those switches if they should follow it.
        /// </summary>
        public string _room_state_code
        {
            get
            {
                return _room_state_codeField;
            }
            set
            {
                _room_state_codeField = value;
                this.RaisePropertyChanged("_room_state_code");
            }
        }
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
        public string _name
        {
            get
            {
                return _nameField;
            }
            set
            {
                _nameField = value;
                this.RaisePropertyChanged("_name");
            }
        }
        public string _market_type
        {
            get
            {
                return _market_typeField;
            }
            set
            {
                _market_typeField = value;
                this.RaisePropertyChanged("_market_type");
            }
        }
        public string _standard_type
        {
            get
            {
                return _standard_typeField;
            }
            set
            {
                _standard_typeField = value;
                this.RaisePropertyChanged("_standard_type");
            }
        }
        public string _groupname
        {
            get
            {
                return _groupnameField;
            }
            set
            {
                _groupnameField = value;
                this.RaisePropertyChanged("_groupname");
            }
        }
        public string _yremark
        {
            get
            {
                return _yremarkField;
            }
            set
            {
                _yremarkField = value;
                this.RaisePropertyChanged("_yremark");
            }
        }
        /// <summary>
        /// Kept as a string even though it holds a count-like value. No conversion happens here, so
        /// any numeric use needs parsing by the reader.
        /// </summary>
        public string _daynum
        {
            get
            {
                return _daynumField;
            }
            set
            {
                _daynumField = value;
                this.RaisePropertyChanged("_daynum");
            }
        }
        public string _mobile
        {
            get
            {
                return _mobileField;
            }
            set
            {
                _mobileField = value;
                this.RaisePropertyChanged("_mobile");
            }
        }
        public string _rtremark
        {
            get
            {
                return _rtremarkField;
            }
            set
            {
                _rtremarkField = value;
                this.RaisePropertyChanged("_rtremark");
            }
        }
        public  bool _yvisibility
        {
            get
            {
                return _yvisibilityField;
            }
            set
            {
                _yvisibilityField = value;
                this.RaisePropertyChanged("_yvisibility");
            }
        }

        /// <summary>
        /// 以后房间集合
        /// </summary>
        public ObservableCollection<RoomInfoTemplateModel> RoomInfoList 
        {
            get 
            {
                // The first read after construction, or after null was assigned, creates and keeps
                // an empty collection without raising a change notification. Later reads return
                // that same instance.
                if (_roominfolist == null)
                {
                    _roominfolist = new ObservableCollection<RoomInfoTemplateModel>();
                }
                return _roominfolist;
            }
            set 
            {
                // Null is accepted here. The getter replaces it with a new empty collection on the
                // next read.
                _roominfolist = value;
                this.RaisePropertyChanged("RoomInfoList");
            }
        }
        /// <summary>
        /// 预约房间的状态
        /// </summary>
        public ObservableCollection<ForWardRoomsModel> _WardRoomStates
        {
            get
            {
                // Same lazy rule as RoomInfoList: a missing collection is created on read, so
                // callers can add items without checking for null.
                if (_fwardroomstates == null)
                {
                    _fwardroomstates = new ObservableCollection<ForWardRoomsModel>();
                }
                return _fwardroomstates;
            }
            set
            {
                _fwardroomstates = value;
                this.RaisePropertyChanged("_WardRoomStates");
            }
        }

        /// <summary>
        /// 房间的改变理由
        /// </summary>
        public string Reason 
        {
            get
            {
                return _reasonField;
            }
            set
            {
                _reasonField = value;
                this.RaisePropertyChanged("Reason");
            }
        }
        /// <summary>
        /// The *_Other switches are a second set of button flags, separate from their unsuffixed
        /// counterparts such as IsDirtyBtn and IsLockBtn. Setting one never changes the other.
        /// </summary>
        public  bool IsAvailableBtn_Other
        {
            get
            {
                return _isavailablebtn_other;
            }
            set
            {
                _isavailablebtn_other = value;
                this.RaisePropertyChanged("IsAvailableBtn_Other");
            }
        }
        public  bool IsDirtyBtn_Other
        {
            get
            {
                return _isdirtybtn_other;
            }
            set
            {
                _isdirtybtn_other = value;
                this.RaisePropertyChanged("IsDirtyBtn_Other");
            }
        }
        public  bool IsRemarkBtn_Other
        {
            get
            {
                return _isremarkbtn_other;
            }
            set
            {
                _isremarkbtn_other = value;
                this.RaisePropertyChanged("IsRemarkBtn_Other");
            }
        }
        public  bool IsMaintainBtn_Other
        {
            get
            {
                return _ismaintainbtn_other;
            }
            set
            {
                _ismaintainbtn_other = value;
                this.RaisePropertyChanged("IsMaintainBtn_Other");
            }
        }
        public  bool IsLockBtn_Other
        {
            get
            {
                return _islockbtn_other;
            }
            set
            {
                _islockbtn_other = value;
                this.RaisePropertyChanged("IsLockBtn_Other");
            }
        }
        public  bool IsOtherBtn
        {
            get
            {
                return _isotherbtn;
            }
            set
            {
                _isotherbtn = value;
                this.RaisePropertyChanged("IsOtherBtn");
            }
        }
        public bool IsCheckinBtn
        {
            get
            {
                return _ischeckinbtn;
            }
            set
            {
                _ischeckinbtn = value;
                this.RaisePropertyChanged("IsCheckinBtn");
            }
        }
        public  bool IsRemarkBtn
        {
            get
            {
                return _isremarkbtn;
            }
            set
            {
                _isremarkbtn = value;
                this.RaisePropertyChanged("IsRemarkBtn");
            }
        }
        public  bool IsMakeCard
        {
            get
            {
                return _ismakecardbtn;
            }
            set
            {
                _ismakecardbtn = value;
                this.RaisePropertyChanged("IsMakeCard");
            }
        }
        /// <summary>
        /// The value is checked against ClassCode at the moment of assignment. Example: with
        /// ClassCode 2, assigning true stores false, so IsReserveBtn reads false. If ClassCode
        /// later changes to 1, the stored false remains until IsReserveBtn is assigned again,
        /// because the ClassCode setter never revisits this flag.
        /// </summary>
        public  bool IsReserveBtn
        {
            get
            {
                return _isreservebtn;
            }
            set
            {
                if (ClassCode == 2) 
                {
                    // The incoming value is discarded in this branch, so the switch cannot be
                    // turned on while ClassCode is 2.
                    _isreservebtn = false;
                }
                else
                {
                    _isreservebtn = value;
                }
                // Notification fires in both branches, including when the stored value was forced
                // to false or did not change.
                this.RaisePropertyChanged("IsReserveBtn");
            }
        }
        public  bool IsDirtyBtn
        {
            get
            {
                return _isdirtybtn;
            }
            set
            {
                _isdirtybtn = value;
                this.RaisePropertyChanged("IsDirtyBtn");
            }
        }
        public  bool IsNeatBtn
        {
            get
            {
                return _isneatbtn;
            }
            set
            {
                _isneatbtn = value;
                this.RaisePropertyChanged("IsNeatBtn");
            }
        }
        public  bool IsLockBtn
        {
            get
            {
                return _islockbtn;
            }
            set
            {
                _islockbtn = value;
                this.RaisePropertyChanged("IsLockBtn");
            }
        }
        public  bool IsUnLockBtn
        {
            get
            {
                return _isunlockbtn;
            }
            set
            {
                _isunlockbtn = value;
                this.RaisePropertyChanged("IsUnLockBtn");
            }
        }
        public  bool IsMaintainBtn
        {
            get
            {
                return _ismaintainbtn;
            }
            set
            {
                _ismaintainbtn = value;
                this.RaisePropertyChanged("IsMaintainBtn");
            }
        }
        public  bool IsAvailableBtn
        {
            get
            {
                return _isavailablebtn;
            }
            set
            {
                _isavailablebtn = value;
                this.RaisePropertyChanged("IsAvailableBtn");
            }
        }


        public bool IsModifyableBtn
        {
            get
            {
                return _IsModifyableBtn;
            }
            set
            {
                _IsModifyableBtn = value;
                this.RaisePropertyChanged("IsModifyableBtn");
            }
        }
        /// <summary>
        /// 房间类型
        /// </summary>
        public short ClassCode 
        {
            // Read by the IsReserveBtn setter, where a value of 2 forces the reserve switch off.
            get
            {
                
                return _class_code;
            }
            set
            {
                // Only the ClassCode notification is raised. IsReserveBtn keeps whatever it last
                // stored until it is assigned again.
                _class_code = value;
                this.RaisePropertyChanged("ClassCode");
            }
           
        }
        #endregion
    }
}
