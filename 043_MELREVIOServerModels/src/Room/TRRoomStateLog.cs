/*
 * Holds one room state change record as nullable private fields, each exposed through a property.
 * Every setter follows the same order: an optional string length check that throws before anything
 * is stored, then OR-ing whether the value differs into a shared change flag, then storing it,
 * then calling the RaisePropertyChanged method inherited from BaseViewModel. The change flag and
 * the deleted flag are read through IsChanged and IsDeleted. Both flags are set by setters or by
 * MarkAsDeleted, and nothing in the class clears them. No property depends on another, so they can
 * be set in any order.
 */
using System;
using MELREVIO.Shared.BaseModel;
namespace MELREVIO.Server.Models.Room
{
    /// <summary>
    /// Runtime serialization covers private fields, so _isChanged and _isDeleted travel with the
    /// record data unless excluded elsewhere.
    /// </summary>
    [Serializable]
    public sealed class TRRoomStateLog : BaseViewModel
    {
        /// <summary>
        /// Sticky flag: any setter given a value that differs from the stored one sets it true, and
        /// so does MarkAsDeleted; the |= in every setter means a later equal assignment never turns
        /// it back to false.
        /// </summary>
        private bool _isChanged;
        /// <summary>
        /// Becomes true only through MarkAsDeleted.
        /// </summary>
        private bool _isDeleted;
        private long? _id;
        private string _room_num;
        private string _old_state;
        private string _new_state;
        private string _new_state2;
        private DateTime? _change_time;
        private DateTime? _change_time_begin;
        private DateTime? _change_time_end;
        private string _creater;
        private string _remark;
        private string _hotel_code;
        private string _clean_person;
        private string _is_continue_live;
        private int? _top_count;
        private string _old_state1;
        private string _old_state2;
        private string _room_type;
        private string _room_type_title;
        private string _clean_person_id;


        /// <summary>
        /// Writes fields directly instead of going through the setters, so a new instance reports
        /// IsChanged as false and raises no notifications; the nulls match what the fields would
        /// default to anyway.
        /// </summary>
        public TRRoomStateLog()
        {
            _id = null;
            _room_num = null;
            _old_state = null;
            _new_state = null;
            _new_state2 = null;
            _change_time = null;
            _change_time_begin = null;
            _change_time_end = null;
            _creater = null;
            _remark = null;
            _hotel_code = null;
            _clean_person = null;
            _is_continue_live = null;
            _room_type = null;
            _top_count = null;
            _old_state1 = null;
            _old_state2 = null;
            _room_type = null;
            _room_type_title = null;
            _clean_person_id = null;
        }



        
        
        /// <summary>
        /// 查房人
        /// </summary>
        public string CleanPerson
        {
            get
            {
                return _clean_person;
            }
            set
            {
                // The check runs before the assignment, so a rejected value leaves the field and
                // the change flag untouched and raises no notification; null and empty strings
                // pass, 32 characters pass, 33 throw ArgumentOutOfRangeException.
                if ((null != value) && (value.Length > 32))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for CleanPerson", value, value.ToString());
                }
                // String != compares content ordinally, so assigning a different string instance
                // with the same text does not mark a change; for example "Li" then "Wang" sets the
                // flag, and assigning "Wang" again leaves it true.
                _isChanged |= (_clean_person != value); _clean_person = value;
                // Called on every successful set, including when the new value equals the stored
                // one.
                RaisePropertyChanged("CleanPerson");
            }
        }




        /// <summary>
        /// 序列号
        /// </summary>
        public long? Id
        {
            get
            {
                return _id;
            }
            set
            {
                // Lifted != on long?: null to null counts as no change, null to 5 or 5 to null
                // counts as a change.
                _isChanged |= (_id != value); _id = value;
                RaisePropertyChanged("Id");
            }
        }

        /// <summary>
        /// No range check: null, zero and negative counts are all stored as given.
        /// </summary>
        public int? TopCount
        {
            get
            {
                return _top_count;
            }
            set
            {
                _isChanged |= (_top_count != value); _top_count = value;
                RaisePropertyChanged("TopCount");
            }
        }


        /// <summary>
        /// 房号
        /// </summary>
        public string RoomNum
        {
            get
            {
                return _room_num;
            }
            set
            {
                // Same 32-character limit and rejection order as CleanPerson.
                if ((null != value) && (value.Length > 32))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for RoomNum", value, value.ToString());
                }
                _isChanged |= (_room_num != value); _room_num = value;
                RaisePropertyChanged("RoomNum");
            }
        }

        /// <summary>
        /// 房型.
        /// </summary>
        public string RoomType
        {
            get
            {
                return _room_type;
            }
            set
            {
                if ((null != value) && (value.Length > 32))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for RoomType", value, value.ToString());
                }
                _isChanged |= (_room_type != value); _room_type = value;
                RaisePropertyChanged("RoomType");
            }
        }


        /// <summary>
        /// 房型.
        /// </summary>
        public string RoomTypeTitle
        {
            get
            {
                return _room_type_title;
            }
            set
            {
                // Capped at 32 characters here, while TRRoomType allows 128 for its RoomTypeTitle,
                // so a 40-character title accepted there throws when copied into this record.
                if ((null != value) && (value.Length > 32))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for RoomType", value, value.ToString());
                }
                _isChanged |= (_room_type_title != value); _room_type_title = value;
                RaisePropertyChanged("RoomTypeTitle");
            }
        }




        /// <summary>
        /// 续住
        /// </summary>
        public string IsContinueLive
        {
            get
            {
                return _is_continue_live;
            }
            set
            {
                // Held as text rather than a bool; any string of up to 10 characters is accepted
                // without checking its content.
                if ((null != value) && (value.Length > 10))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for IsContinueLive", value, value.ToString());
                }
                _isChanged |= (_is_continue_live != value); _is_continue_live = value;
                RaisePropertyChanged("IsContinueLive");
            }
        }





        /// <summary>
        /// 老状态
        /// </summary>
        public string OldState
        {
            get
            {
                return _old_state;
            }
            set
            {
                // OldState, NewState, NewState2, OldState1 and OldState2 share this 10-character
                // limit, and none of them checks the value against a set of allowed codes.
                if ((null != value) && (value.Length > 10))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for OldState", value, value.ToString());
                }
                _isChanged |= (_old_state != value); _old_state = value;
                RaisePropertyChanged("OldState");
            }
        }

        /// <summary>
        /// 新状态
        /// </summary>
        public string NewState
        {
            get
            {
                return _new_state;
            }
            set
            {
                if ((null != value) && (value.Length > 10))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for NewState", value, value.ToString());
                }
                _isChanged |= (_new_state != value); _new_state = value;
                RaisePropertyChanged("NewState");
            }
        }

        /// <summary>
        /// 新状态
        /// </summary>
        public string NewState2
        {
            get
            {
                return _new_state2;
            }
            set
            {
                if ((null != value) && (value.Length > 10))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for NewState", value, value.ToString());
                }
                _isChanged |= (_new_state2 != value); _new_state2 = value;
                RaisePropertyChanged("NewState2");
            }
        }

        /// <summary>
        /// 变化时间
        /// </summary>
        public DateTime? ChangeTime
        {
            get
            {
                return _change_time;
            }
            set
            {
                // DateTime equality compares ticks and ignores Kind, so replacing a local time
                // with a UTC time that has the same ticks is not counted as a change, though the
                // stored value switches to the new one.
                _isChanged |= (_change_time != value); _change_time = value;
                RaisePropertyChanged("ChangeTime");
            }
        }

        /// <summary>
        /// 变化开始时间
        /// </summary>
        public DateTime? ChangeTimeBegin
        {
            get
            {
                return _change_time_begin;
            }
            set
            {
                // ChangeTimeBegin and ChangeTimeEnd are set independently; nothing here requires
                // Begin to be earlier than End or either to be non-null.
                _isChanged |= (_change_time_begin != value); _change_time_begin = value;
                RaisePropertyChanged("ChangeTimeBegin");
            }
        }

        /// <summary>
        /// 变化结束时间
        /// </summary>
        public DateTime? ChangeTimeEnd
        {
            get
            {
                return _change_time_end;
            }
            set
            {
                _isChanged |= (_change_time_end != value); _change_time_end = value;
                RaisePropertyChanged("ChangeTimeEnd");
            }
        }

        /// <summary>
        /// 操作员
        /// </summary>
        public string Creater
        {
            get
            {
                return _creater;
            }
            set
            {
                // Same 32-character rule as the other name and code fields.
                if ((null != value) && (value.Length > 32))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
                }
                _isChanged |= (_creater != value); _creater = value;
                RaisePropertyChanged("Creater");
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
                // Longest limit in the class: up to 512 characters pass, 513 throw.
                if ((null != value) && (value.Length > 512))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }
                _isChanged |= (_remark != value); _remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        /// <summary>
        /// 酒店代码
        /// </summary>
        public string HotelCode
        {
            get
            {
                return _hotel_code;
            }
            set
            {
                // 32-character limit, checked before the change flag is touched.
                if ((null != value) && (value.Length > 32))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                _isChanged |= (_hotel_code != value); _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }


        /// <summary>
        /// 老状态
        /// </summary>
        public string OldState1
        {
            get
            {
                return _old_state1;
            }
            set
            {
                if ((null != value) && (value.Length > 10))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for OldState", value, value.ToString());
                }
                _isChanged |= (_old_state1 != value); _old_state1 = value;
                RaisePropertyChanged("OldState1");
            }
        }
        
        
        /// <summary>
        /// 老状态
        /// </summary>
        public string OldState2
        {
            get
            {
                return _old_state2;
            }
            set
            {
                if ((null != value) && (value.Length > 10))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for OldState", value, value.ToString());
                }
                _isChanged |= (_old_state2 != value); _old_state2 = value;
                RaisePropertyChanged("OldState2");
            }
        }

        /// <summary>
        /// 查房人
        /// </summary>
        public string CleanPersonId
        {
            get
            {
                return _clean_person_id;
            }
            set
            {
                // Accepts a string of any length, including null and empty.
                _isChanged |= (_clean_person_id != value); _clean_person_id = value;
                RaisePropertyChanged("CleanPersonId");
            }
        }

        /// <summary>
        /// Read-only view of the sticky flag; it stays true after the first real change for the
        /// life of the object.
        /// </summary>
        public bool IsChanged { get { return _isChanged; } }

        public bool IsDeleted { get { return _isDeleted; } }

        /// <summary>
        /// Sets both flags without calling RaisePropertyChanged, so listeners get no notification
        /// that IsDeleted or IsChanged moved to true.
        /// </summary>
        public void MarkAsDeleted() { _isDeleted = true; _isChanged = true; }
    }
}
