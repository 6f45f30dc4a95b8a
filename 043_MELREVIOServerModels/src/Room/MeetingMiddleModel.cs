/*
 * Bindable models for meeting time slots, room occupancy, owner-linked rooms and repair plans, all
 * deriving from BaseViewModel and announcing property changes through RaisePropertyChanged so
 * bound views can refresh. MeetingMiddleModel groups a list of MeetingTimeViewModel slots under
 * one date and one meeting. TRoomStateDetail is a flat holder whose setters always notify, even
 * when the value is unchanged. TROwnerRelatedRoom and TRRepairPlan also keep their own dirty
 * state: setters OR a private changed flag when the new value differs, and length-limited string
 * setters throw before storing anything. MarkAsDeleted raises both flags, and nothing shown here
 * ever clears them.
 */
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Server.NewModel;

namespace MELREVIO.Server.Models.Room
{
    /// <summary>
    /// 会议中间模型
    /// </summary>
    public class MeetingMiddleModel : BaseViewModel
    {
        /// <summary>
        /// Starts as an empty list, so readers get a non-null list until the setter is explicitly
        /// given null.
        /// </summary>
        List<MeetingTimeViewModel> _MeetingTimeList = new List<MeetingTimeViewModel>();
        /// <summary>
        /// Only assigning a whole new list raises a notification; adding to or removing from the
        /// existing List&lt;T&gt; is not announced, because List&lt;T&gt; has no change events. To
        /// refresh a bound view after editing the slots, reassign the list.
        /// </summary>
        public List<MeetingTimeViewModel> MeetingTimeList
        {
            get { return _MeetingTimeList; }
            set { _MeetingTimeList = value; RaisePropertyChanged("MeetingTimeList"); }
        }

        /// <summary>
        /// Plain auto-property kept beside the string CurrentDate; nothing here keeps the two in
        /// step, so code that sets one must set the other itself if both are shown.
        /// </summary>
        public DateTime Date { get; set; }

        private string _CurrentDate;
        /// <summary>
        /// Held as text rather than a DateTime, so any formatting or parsing is left to the caller.
        /// Like the other setters in this class, it notifies on every assignment, including one
        /// that repeats the current value.
        /// </summary>
        public string CurrentDate
        {
            get { return _CurrentDate; }
            set { _CurrentDate = value; RaisePropertyChanged("CurrentDate"); }
        }

        private string _MeetingName;
        /// <summary>
        /// Setter stores and notifies with no length or null check.
        /// </summary>
        public string MeetingName { get { return _MeetingName; } set { _MeetingName = value; RaisePropertyChanged("MeetingName"); } }

        private string _MeetingCode;
        /// <summary>
        /// Copied onto slots through MeetingTimeViewModel.MeetingCode by whatever fills the list;
        /// this class does not propagate it.
        /// </summary>
        public string MeetingCode { get { return _MeetingCode; } set { _MeetingCode = value; RaisePropertyChanged("MeetingCode"); } }
    }


    /// <summary>
    /// 会议时间模型
    /// </summary>
    public class MeetingTimeViewModel : BaseViewModel
    {
        /// <summary>
        /// Backing field for TimeDescribe; the notification names the property, not this field, so
        /// bindings must target TimeDescribe.
        /// </summary>
        private string _timeStr;
        public string TimeDescribe { get { return _timeStr; } set { _timeStr = value; RaisePropertyChanged("TimeDescribe"); } }

        /// <summary>
        /// Both bounds of the slot are nullable, and no code here checks that DuringStart precedes
        /// DuringEnd or that either is set, so consumers must allow a missing bound.
        /// </summary>
        private DateTime? _DuringStart;
        public DateTime? DuringStart { get { return _DuringStart; } set { _DuringStart = value; RaisePropertyChanged("DuringStart"); } }

        private DateTime? _DuringEnd;
        public DateTime? DuringEnd { get { return _DuringEnd; } set { _DuringEnd = value; RaisePropertyChanged("DuringEnd"); } }


        /// <summary>
        /// IsChecked and IsUsing are independent flags with no rule here tying one to the other; a
        /// slot can be checked and in use at once.
        /// </summary>
        private bool _IsChecked;
        public bool IsChecked { get { return _IsChecked; } set { _IsChecked = value; RaisePropertyChanged("IsChecked"); } }

        private bool _IsUsing;
        public bool IsUsing { get { return _IsUsing; } set { _IsUsing = value; RaisePropertyChanged("IsUsing"); } }

        /// <summary>
        /// Date, MeetingCode and MeetingTypeCode are plain auto-properties: changing them raises no
        /// notification, so a bound view shows the value present when the binding first read it.
        /// </summary>
        public DateTime? Date { get; set; }

        public string MeetingCode { get; set; }

        public string MeetingTypeCode { get; set; }
    }

    /// <summary>
    /// Flat bindable record of one room's occupancy: every setter stores its value and raises a
    /// change notification, with no comparison to the old value and no validation.
    /// </summary>
    public class TRoomStateDetail : BaseViewModel
    {

        /// <summary>
        /// Sets every backing field to null explicitly; the null defaults are what the nullable
        /// dates and strings report until a setter runs, and no notification is raised here.
        /// </summary>
        public TRoomStateDetail()
        {
            this._hotel_code = null;
            this._checkintime = null;
            this._dueouttime = null;
            this._room_no = null;
            this._name = null;
            this._roomstate = null;
            this._reserve_state = null;
            this._days = null;
            this._room_type = null;
            this._remark = null;
        }

        private string _hotel_code;
        private DateTime? _checkintime; // 入住时间
        private DateTime? _dueouttime; // 离开时间
        private string _room_no;
        private string _name;
        private string _roomstate;
        private string _reserve_state;
        private string _days; // 天数
        private string _remark;
        private string _room_type;

        /// <summary>
        /// Each property in this class follows the same shape: assign the field, then raise a
        /// notification under the property's exact name, so renaming a property means changing the
        /// string as well.
        /// </summary>
        public string Hotel_Code
        {
            get
            {
                return this._hotel_code;
            }
            set
            {
                this._hotel_code = value;
                this.RaisePropertyChanged("Hotel_Code");
            }
        }
        public string Room_type
        {
            get
            {
                return this._room_type;
            }
            set
            {
                this._room_type = value;
                this.RaisePropertyChanged("Room_type");
            }
        }
        public string Room_no
        {
            get
            {
                return this._room_no;
            }
            set
            {
                this._room_no = value;
                this.RaisePropertyChanged("Room_no");
            }
        }

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
                this.RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// Checkintime and Dueouttime are nullable and unrelated in code; nothing enforces an order
        /// between them or derives Days from them.
        /// </summary>
        public DateTime? Checkintime
        {
            get
            {
                return this._checkintime;
            }
            set
            {
                this._checkintime = value;
                this.RaisePropertyChanged("Checkintime");
            }
        }

        public DateTime? Dueouttime
        {
            get
            {
                return this._dueouttime;
            }
            set
            {
                this._dueouttime = value;
                this.RaisePropertyChanged("Dueouttime");
            }
        }

        public string Roomstate
        {
            get
            {
                return this._roomstate;
            }
            set
            {
                this._roomstate = value;
                this.RaisePropertyChanged("Roomstate");
            }
        }

        /// <summary>
        /// The day count is stored as text, so no numeric range or format is checked; callers
        /// parsing it must handle null and non-numeric strings.
        /// </summary>
        public string Days
        {
            get
            {
                return this._days;
            }
            set
            {
                this._days = value;
                this.RaisePropertyChanged("Days");
            }
        }

        public string Remark
        {
            get
            {
                return this._remark;
            }
            set
            {
                this._remark = value;
                this.RaisePropertyChanged("Remark");
            }
        }
        public string Reserve_state
        {
            get
            {
                return this._reserve_state;
            }
            set
            {
                this._reserve_state = value;
                this.RaisePropertyChanged("Reserve_state");
            }
        }
    }

    /// <summary>
    /// Marked serializable so the private fields, including the changed and deleted flags, travel
    /// with the object under formatters that honour this attribute.
    /// </summary>
    [Serializable()]
    public sealed class TROwnerRelatedRoom : BaseViewModel
    {    
        /// <summary>
        /// Fields are assigned directly rather than through the setters, so a new instance reports
        /// IsChanged false and raises no notifications.
        /// </summary>
        public TROwnerRelatedRoom()
        {        	
               this.id = null;
               this.archives_no = null;
               this.hotel_code = null;
               this.room_code = null;
               this.room_no = null;
               this.building_code = null;
               this.building_title = null;
               this.floor_code = null;
               this.floor_title = null;
               this.room_type_code = null;
               this.room_type_title = null;
               this.creater = null;
               this.create_time = null;
               this.remark = null;
        }
        /// <summary>
        /// Dirty state for the whole row: isChanged turns true on the first real change and stays
        /// true; isDeleted is only set by MarkAsDeleted.
        /// </summary>
        private bool isChanged;
        private bool isDeleted;
        private long? id;
        private string archives_no;
        private string hotel_code;
        private string room_code;
        private string room_no;
        private string building_code;
        private string building_title;
        private string floor_code;
        private string floor_title;
        private string room_type_code;
        private string room_type_title;
        private string creater;
        private DateTime? create_time;
        private string remark;
        /// <summary>
        /// Read-only from outside; it is driven by the setters and MarkAsDeleted. Example: set
        /// RoomNo from null to "101" and it becomes true; set RoomNo back to null and it stays
        /// true, since the flag is ORed and never reset here.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return this.isChanged;
            }
        }

        public bool IsDeleted
        {
            get
            {
                return this.isDeleted;
            }
        }

        /// <summary>
        /// 键值 ID，
        ///业务属性：Long；
        ///无限制； 
        /// </summary>
        public long? Id
        {
            get
            {
                return this.id;
            }
            // The nullable comparison is lifted: null to 5 counts as a change, 5 to 5 does not,
            // and null to null does not.
            set
            {
                // ORing keeps an earlier change recorded; a plain assignment would wipe it
                // whenever a later set repeated the current value.
                this.isChanged |= (this.id != value);
                this.id = value;
            }
        }

        /// <summary>
        /// archives_no，
        ///业务属性：String(32)；
        ///无限制； 
        /// </summary>
        public string ArchivesNo
        {
            get
            {
                return this.archives_no;
            }
            // Length is checked before the flag or field is touched, so a rejected value leaves
            // the object exactly as it was.
            set
            {
                // Null is allowed and counts as length zero here; a 32-character string passes,
                // while a 33-character one throws.
                if (value != null && value.Length > 32)
                {
                    // With this constructor overload, the first argument becomes the exception's
                    // ParamName, the rejected string becomes ActualValue and also the message
                    // text.
                    throw new ArgumentOutOfRangeException("Invalid value for ArchivesNo", value, value == null ? "null" : value.ToString());
                }
                this.isChanged |= (this.archives_no != value);
                this.archives_no = value;
                this.RaisePropertyChanged("ArchivesNo");
            }
        }

        /// <summary>
        /// hotel_code，
        ///业务属性：String(32)；
        ///无限制； 
        /// </summary>
        public string HotelCode
        {
            get
            {
                return this.hotel_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value == null ? "null" : value.ToString());
                }
                // String inequality compares content, not references, so assigning an equal string
                // built elsewhere does not mark the row changed.
                this.isChanged |= (this.hotel_code != value);
                this.hotel_code = value;
                this.RaisePropertyChanged("HotelCode");
            }
        }

        /// <summary>
        /// room_code，
        ///业务属性：String(32)；
        ///无限制； 
        /// </summary>
        public string RoomCode
        {
            get
            {
                return this.room_code;
            }
            // Same guard-then-flag-then-store order as the other string setters, with the
            // 32-character limit.
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for RoomCode", value, value == null ? "null" : value.ToString());
                }
                this.isChanged |= (this.room_code != value);
                this.room_code = value;
                this.RaisePropertyChanged("RoomCode");
            }
        }

        /// <summary>
        /// room_no，
        ///业务属性：String(32)；
        ///无限制； 
        /// </summary>
        public string RoomNo
        {
            get
            {
                return this.room_no;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for RoomNo", value, value == null ? "null" : value.ToString());
                }
                this.isChanged |= (this.room_no != value);
                this.room_no = value;
                this.RaisePropertyChanged("RoomNo");
            }
        }

        /// <summary>
        /// building_code，
        ///业务属性：String(32)；
        ///无限制； 
        /// </summary>
        public string BuildingCode
        {
            get
            {
                return this.building_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for BuildingCode", value, value == null ? "null" : value.ToString());
                }
                this.isChanged |= (this.building_code != value);
                this.building_code = value;
            }
        }

        /// <summary>
        /// building_title，
        ///业务属性：String(32)；
        ///无限制； 
        /// </summary>
        public string BuildingTitle
        {
            get
            {
                return this.building_title;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for BuildingTitle", value, value == null ? "null" : value.ToString());
                }
                this.isChanged |= (this.building_title != value);
                this.building_title = value;
            }
        }

        /// <summary>
        /// floor_code，
        ///业务属性：String(32)；
        ///无限制； 
        /// </summary>
        public string FloorCode
        {
            get
            {
                return this.floor_code;
            }
            set
            {
                // Limit checked first; a value of exactly 32 characters is stored and notified.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for FloorCode", value, value == null ? "null" : value.ToString());
                }
                this.isChanged |= (this.floor_code != value);
                this.floor_code = value;
                this.RaisePropertyChanged("FloorCode");
            }
        }

        /// <summary>
        /// floor_title，
        ///业务属性：String(32)；
        ///无限制； 
        /// </summary>
        public string FloorTitle
        {
            get
            {
                return this.floor_title;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for FloorTitle", value, value == null ? "null" : value.ToString());
                }
                this.isChanged |= (this.floor_title != value);
                this.floor_title = value;
                this.RaisePropertyChanged("FloorTitle");
            }
        }

        /// <summary>
        /// room_type_code，
        ///业务属性：String(32)；
        ///无限制； 
        /// </summary>
        public string RoomTypeCode
        {
            get
            {
                return this.room_type_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for RoomTypeCode", value, value == null ? "null" : value.ToString());
                }
                this.isChanged |= (this.room_type_code != value);
                this.room_type_code = value;
                this.RaisePropertyChanged("RoomTypeCode");
            }
        }

        /// <summary>
        /// room_type_title，
        ///业务属性：String(32)；
        ///无限制； 
        /// </summary>
        public string RoomTypeTitle
        {
            get
            {
                return this.room_type_title;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for RoomTypeTitle", value, value == null ? "null" : value.ToString());
                }
                this.isChanged |= (this.room_type_title != value);
                this.room_type_title = value;
                this.RaisePropertyChanged("RoomTypeTitle");
            }
        }

        /// <summary>
        /// creater，
        ///业务属性：String(32)；
        ///无限制； 
        /// </summary>
        public string Creater
        {
            get
            {
                return this.creater;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value == null ? "null" : value.ToString());
                }
                this.isChanged |= (this.creater != value);
                this.creater = value;
                this.RaisePropertyChanged("Creater");
            }
        }

        /// <summary>
        /// create_time，
        ///业务属性：DateTime；
        ///无限制； 
        /// </summary>
        public DateTime? CreateTime
        {
            get
            {
                return this.create_time;
            }
            // Lifted DateTime? comparison: same instant means no change; null versus any date
            // counts as changed.
            set
            {
                this.isChanged |= (this.create_time != value);
                this.create_time = value;
            }
        }

        /// <summary>
        /// remark，
        ///业务属性：String(512)；
        ///无限制（房间说明）； 
        /// </summary>
        public string Remark
        {
            get
            {
                return this.remark;
            }
            set
            {
                // Remark is the one field in this class allowed up to 512 characters; 513 throws
                // and leaves the previous value in place.
                if (value != null && value.Length > 512)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value == null ? "null" : value.ToString());
                }
                this.isChanged |= (this.remark != value);
                this.remark = value;
                this.RaisePropertyChanged("Remark");
            }
        }

        /// <summary>
        /// Deletion is recorded as a flag only; the data stays intact. Because isChanged is also
        /// set, a caller that checks only IsChanged will still pick up a deleted row.
        /// </summary>
        public void MarkAsDeleted()
        {
            this.isDeleted = true;
            this.isChanged = true;
        }
    }

    /// <summary>
    /// Repair plan row with the same dirty-tracking scheme as TROwnerRelatedRoom: value-differing
    /// sets OR _isChanged, string setters enforce a length limit before storing, and each setter
    /// raises a change notification after storing.
    /// </summary>
    [Serializable()]
    public sealed class TRRepairPlan : BaseViewModel
    {
        

        /// <summary>
        /// Direct field assignment, so a fresh plan starts with IsChanged false and every value
        /// null, including State, Type and the dates.
        /// </summary>
        public TRRepairPlan()
        {   
            this._id = null;
            this._room_code = null;
            this._start_time = null;
            this._end_time = null;
            this._content = null;
            this._remark = null;
            this._hotel_code = null;
            this._type = null;
            this._repair_result = null;
            this._begin_op = null;
            this._end_op = null;
            this._state = null;
            this._not_state = null;            
            this._room_no = null;
            this._is_set_dirty = null;
            this._room_id = null;
            this._where_time = null;
        }
        /// <summary>
        /// _isChanged and _isDeleted have no setters; only the property setters and MarkAsDeleted
        /// raise them, and no code here lowers them.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        private long? _id;
        private string _room_code;
        private DateTime? _start_time;
        private DateTime? _end_time;
        private string _content;
        private string _remark;
        private string _hotel_code;
        private short? _type;
        private string _repair_result;
        private string _begin_op;
        private string _end_op;
        private int? _state;
        private int? _not_state;        
        private int? _is_set_dirty;
        private int? _room_id;
        private DateTime? _where_time;
        private string _room_no; 
        public string RoomNo
        {
            get
            {
                return this._room_no;
            }
            // RoomNo accepts up to 512 characters here, while RoomCode and HotelCode in this class
            // stop at 32.
            set
            {
                // A 600-character room number would throw at this line before _isChanged or
                // _room_no is touched.
                if (value != null && value.Length > 512)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Content", value, value == null ? "null" : value.ToString());
                }
                this._isChanged |= (this._room_no != value);
                this._room_no = value;
                this.RaisePropertyChanged("RoomNo");
            }
        }

        /// <summary>
        /// RepairResult, BeginOp and EndOp share the 512-character limit and the same
        /// guard-then-flag-then-store order.
        /// </summary>
        public string RepairResult
        {
            get
            {
                return this._repair_result;
            }
            set
            {
                if (value != null && value.Length > 512)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Content", value, value == null ? "null" : value.ToString());
                }
                this._isChanged |= (this._repair_result != value);
                this._repair_result = value;
                this.RaisePropertyChanged("RepairResult");
            }
        }
        public string BeginOp
        {
            get
            {
                return this._begin_op;
            }
            set
            {
                if (value != null && value.Length > 512)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Content", value, value == null ? "null" : value.ToString());
                }
                this._isChanged |= (this._begin_op != value);
                this._begin_op = value;
                this.RaisePropertyChanged("BeginOp");
            }
        }
        public string EndOp
        {
            get
            {
                return this._end_op;
            }
            set
            {
                if (value != null && value.Length > 512)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Content", value, value == null ? "null" : value.ToString());
                }
                this._isChanged |= (this._end_op != value);
                this._end_op = value;
                this.RaisePropertyChanged("EndOp");
            }
        }
        /// <summary>
        /// Nullable int compared with lifted inequality: setting 1 when 1 is already stored leaves
        /// _isChanged as it was but still raises the notification.
        /// </summary>
        public int? State
        {
            get
            {
                return this._state;
            }
            set
            {
                this._isChanged |= (this._state != value);
                this._state = value;
                this.RaisePropertyChanged("State");
            }
        }

        /// <summary>
        /// NotState is stored and tracked like State; nothing in this class relates the two values.
        /// </summary>
        public int? NotState
        {
            get
            {
                return this._not_state;
            }
            set
            {
                this._isChanged |= (this._not_state != value);
                this._not_state = value;
                this.RaisePropertyChanged("NotState");
            }
        }

        /// <summary>
        /// Held as a nullable int rather than a bool, so null, zero and other integers are all kept
        /// as given; nothing here restricts the range.
        /// </summary>
        public int? IsSetDirty
        {
            get
            {
                return this._is_set_dirty;
            }
            set
            {
                this._isChanged |= (this._is_set_dirty != value);
                this._is_set_dirty = value;
                this.RaisePropertyChanged("IsSetDirty");
            }
        }
        /// <summary>
        /// Nullable int alongside the string RoomCode and RoomNo; the class does not keep these in
        /// agreement.
        /// </summary>
        public int? RoomID
        {
            get
            {
                return this._room_id;
            }
            set
            {
                this._isChanged |= (this._room_id != value);
                this._room_id = value;
                this.RaisePropertyChanged("RoomID");
            }
        }
        /// <summary>
        /// 键值 ID，
        ///业务属性：Long；
        ///无限制； 
        /// </summary>
        public long? Id
        {
            get
            {
                return this._id;
            }
            // Unlike TROwnerRelatedRoom.Id, this setter also raises a change notification after
            // storing.
            set
            {
                // Assigning the key of a loaded row counts as a change only if it differs from the
                // current value.
                this._isChanged |= (this._id != value);
                this._id = value;
                this.RaisePropertyChanged("Id");
            }
        }

        /// <summary>
        /// room_code，
        ///业务属性：String(32)；
        ///无限制； 
        /// </summary>
        public string RoomCode
        {
            get
            {
                return this._room_code;
            }
            set
            {
                // Limit is 32 here, so a RoomCode of 33 characters throws while the same text
                // would be accepted by RoomNo.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for RoomCode", value, value == null ? "null" : value.ToString());
                }
                this._isChanged |= (this._room_code != value);
                this._room_code = value;
                this.RaisePropertyChanged("RoomCode");
            }
        }

        /// <summary>
        /// starttime，
        ///业务属性：DateTime；
        ///无限制； 
        /// </summary>
        public DateTime? StartTime
        {
            get
            {
                return this._start_time;
            }
            // StartTime and EndTime are independent; nothing checks that the end follows the start
            // or that both are set.
            set
            {
                // Lifted comparison: changing only the time of day counts as a change, since
                // DateTime equality compares the full value.
                this._isChanged |= (this._start_time != value);
                this._start_time = value;
                this.RaisePropertyChanged("StartTime");
            }
        }

        /// <summary>
        /// endtime，
        ///业务属性：DateTime；
        ///无限制； 
        /// </summary>
        public DateTime? EndTime
        {
            get
            {
                return this._end_time;
            }
            set
            {
                this._isChanged |= (this._end_time != value);
                this._end_time = value;
                this.RaisePropertyChanged("EndTime");
            }
        }

        /// <summary>
        /// 内容
        ///业务属性：String(512)；
        ///无限制； 
        /// </summary>
        public string Content
        {
            get
            {
                return this._content;
            }
            set
            {
                if (value != null && value.Length > 512)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Content", value, value == null ? "null" : value.ToString());
                }
                this._isChanged |= (this._content != value);
                this._content = value;
                this.RaisePropertyChanged("Content");
            }
        }

        /// <summary>
        /// remark，
        ///业务属性：String(512)；
        ///无限制； 
        /// </summary>
        public string Remark
        {
            get
            {
                return this._remark;
            }
            set
            {
                // Up to 512 characters; null clears the remark and marks the row changed if one
                // was set.
                if (value != null && value.Length > 512)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value == null ? "null" : value.ToString());
                }
                this._isChanged |= (this._remark != value);
                this._remark = value;
                this.RaisePropertyChanged("Remark");
            }
        }

        /// <summary>
        /// hotel_code，
        ///业务属性：String(32)；
        ///无限制； 
        /// </summary>
        public string HotelCode
        {
            get
            {
                return this._hotel_code;
            }
            set
            {
                // Guard before state change, so a rejected HotelCode keeps the old code and the
                // old flag.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value == null ? "null" : value.ToString());
                }
                this._isChanged |= (this._hotel_code != value);
                this._hotel_code = value;
                this.RaisePropertyChanged("HotelCode");
            }
        }
        /// <summary>
        /// True after any differing set or after MarkAsDeleted, and stays true for the life of the
        /// instance as far as this class goes.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return this._isChanged;
            }
        }

        public bool IsDeleted
        {
            get
            {
                return this._isDeleted;
            }
        }
        /// <summary>
        /// Stored as a nullable short; values outside the short range cannot be assigned without an
        /// explicit conversion by the caller.
        /// </summary>
        public short? Type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._isChanged |= (this._type != value);
                this._type = value;
                this.RaisePropertyChanged("Type");
            }
        }
        /// <summary>
        /// Tracked and notified like the other dates; nothing in this class reads it.
        /// </summary>
        public DateTime? WhereTime
        {
            get
            {
                return this._where_time;
            }
            set
            {
                this._isChanged |= (this._where_time != value);
                this._where_time = value;
                this.RaisePropertyChanged("WhereTime");
            }
        }
        /// <summary>
        /// Sets both flags so the row counts as changed and deleted; property values stay as they
        /// were and remain readable afterwards.
        /// </summary>
        public void MarkAsDeleted()
        {
            this._isDeleted = true;
            this._isChanged = true;
        }
    }
}
