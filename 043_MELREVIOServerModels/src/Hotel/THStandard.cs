/*
 * Holds one hotel standard record: code and name, int and DateTime settings, charge and model
 * strings, two confirm stages that each have a mode, time and length, and top and disable flags.
 * Every setter follows one pattern. String setters first reject values over a fixed length. Each
 * setter then ORs a difference test into the shared _isChanged flag, stores the value and calls
 * RaisePropertyChanged. Nullable numbers are compared by default value plus presence, and DateTime
 * values by presence plus DateTime.Equals. MarkAsDeleted sets both flags, and Equals and
 * GetHashCode are not overridden here.
 */
namespace MELREVIO.Server.Models.Hotel
{
    using System;
    using MELREVIO.Shared.BaseModel;

    [Serializable]
    public sealed class THStandard : BaseViewModel
    {
        /// <summary>
        /// Sticky dirty flag shared by every setter: it is ORed, never cleared, so one real change
        /// anywhere keeps IsChanged true.
        /// </summary>
        private bool _isChanged;
        /// <summary>
        /// Written only by MarkAsDeleted.
        /// </summary>
        private bool _isDeleted;
        private long? _id;
        private string _standard_code;
        private string _standard_name;
        private Int32? _day_half_time;
        private DateTime? _out_time;
        private DateTime? _full_time;
        private int? _start_time;
        private string _charge_way;
        private string _remark;
        private string _creater;
        private DateTime? _create_time;
        private int? _day_full_time;
        private string _full_model;
        private string _out_room_model;
        private int? _full_length;
        private int? _is_top_flag;
        private string _hotel_code;
        private string _first_confirm_full_mode;
        private DateTime? _first_confirm_full_time;
        private int? _first_confirm_full_length;
        private string _second_confirm_full_mode;
        private DateTime? _second_confirm_full_time;
        private int? _second_confirm_full_length;
        private short? _is_disable;
        /// <summary>
        /// All fields, including Id and both confirm stages, start null, so a new standard reports
        /// IsChanged false until a setter sees a different value.
        /// </summary>
        public THStandard()
        {
            this._id = null;
            this._standard_code = null;
            this._standard_name = null;
            this._day_half_time = null;
            this._out_time = null;
            this._full_time = null;
            this._start_time = null;
            this._charge_way = null;
            this._remark = null;
            this._creater = null;
            this._create_time = null;
            this._day_full_time = null;
            this._full_model = null;
            this._out_room_model = null;
            this._full_length = null;
            this._is_top_flag = null;
            this._hotel_code = null;
            this._first_confirm_full_mode = null;
            this._first_confirm_full_time = null;
            this._first_confirm_full_length = null;
            this._second_confirm_full_mode = null;
            this._second_confirm_full_time = null;
            this._second_confirm_full_length = null;
            this._is_disable = null;
        }

        public string HotelCode
        {
            get
            {
                return this._hotel_code;
            }
            set
            {
                // The limit of 32 here differs from the 64 used in THRolePerm and the 50 used in
                // THSerial.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }

                this._isChanged |= this._hotel_code != value;
                this._hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }
        public int? IsTopFlag
        {
            get
            {
                return this._is_top_flag;
            }
            set
            {
                // Null to 0 flags a change because HasValue differs. 1 to 1 adds nothing.
                this._isChanged |= !this._is_top_flag.GetValueOrDefault().Equals(value.GetValueOrDefault()) || !this._is_top_flag.HasValue.Equals(value.HasValue);
                this._is_top_flag = value;
                RaisePropertyChanged("IsTopFlag");
            }
        }

        public short? IsDisable
        {
            get
            {
                return this._is_disable;
            }
            set
            {
                // Same test on a short?. There is no range check, so any short value is stored.
                this._isChanged |= !this._is_disable.GetValueOrDefault().Equals(value.GetValueOrDefault()) || !this._is_disable.HasValue.Equals(value.HasValue);
                this._is_disable = value;
                RaisePropertyChanged("IsDisable");
            }
        }
        public long? Id
        {
            get
            {
                return this._id;
            }
            set
            {
                // Id here only feeds change tracking, because this class defines no Id-based
                // equality.
                this._isChanged |= !this._id.GetValueOrDefault().Equals(value.GetValueOrDefault()) || !this._id.HasValue.Equals(value.HasValue);
                this._id = value;
                RaisePropertyChanged("Id");
        }
        }
        public string StandardCode
        {
            get
            {
                return this._standard_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for StandardCode", value, value.ToString());
                }

                this._isChanged |= this._standard_code != value;
                this._standard_code = value;
                RaisePropertyChanged("StandardCode");
            }
        }
        public string StandardName
        {
            get
            {
                return this._standard_name;
            }
            set
            {
                // StandardName is limited to 32 characters, the same as StandardCode.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for StandardName", value, value.ToString());
                }

                this._isChanged |= this._standard_name != value;
                this._standard_name = value;
                RaisePropertyChanged("StandardName");
        }
        }
        public Int32? DayHalfTime
        {
            get
            {
                return this._day_half_time;
            }
            set
            {
                // No range check, so negative or very large values are stored as given. Example:
                // 12 to 13 flags a change.
                this._isChanged |= !this._day_half_time.GetValueOrDefault().Equals(value.GetValueOrDefault()) || !this._day_half_time.HasValue.Equals(value.HasValue);
                this._day_half_time = value;
                RaisePropertyChanged("DayHalfTime");
            }
        }
        public DateTime? OutTime
        {
            get
            {
                return this._out_time;
            }
            set
            {
                // A change is either a switch between null and non-null or two present times with
                // different ticks. The && keeps Value from being read when the old value is null.
                this._isChanged |= this._out_time.HasValue != value.HasValue || this._out_time.HasValue && !this._out_time.Value.Equals(value.Value);
                this._out_time = value;
                RaisePropertyChanged("OutTime");
            }
        }
        public DateTime? FullTime
        {
            get
            {
                return this._full_time;
            }
            set
            {
                // Same test as OutTime. Kind is ignored by DateTime.Equals, so only the tick count
                // matters.
                this._isChanged |= this._full_time.HasValue != value.HasValue || this._full_time.HasValue && !this._full_time.Value.Equals(value.Value);
                this._full_time = value;
                RaisePropertyChanged("FullTime");
        }
        }
        public int? StartTime
        {
            get
            {
                return this._start_time;
            }
            set
            {
                // Any int, or null, is stored without checks.
                this._isChanged |= !this._start_time.GetValueOrDefault().Equals(value.GetValueOrDefault()) || !this._start_time.HasValue.Equals(value.HasValue);
                this._start_time = value;
                RaisePropertyChanged("StartTime");
            }
        }
        public string ChargeWay
        {
            get
            {
                return this._charge_way;
            }
            set
            {
                // This is the tightest limit in the class, 10 characters. An 11-character value
                // throws and the old one stays.
                if (value != null && value.Length > 10)
                {
                    // The first argument fills ParamName, and the rejected string becomes both
                    // ActualValue and Message.
                    throw new ArgumentOutOfRangeException("Invalid value for ChargeWay", value, value.ToString());
            }

                this._isChanged |= this._charge_way != value;
                this._charge_way = value;
                RaisePropertyChanged("ChargeWay");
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
                // 512 characters, the same Remark limit as the other models here.
                if (value != null && value.Length > 512)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
            }

                this._isChanged |= this._remark != value;
                this._remark = value;
                RaisePropertyChanged("Remark");
            }
        }
        public string Creater
        {
            get
            {
                return this._creater;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
                }

                this._isChanged |= this._creater != value;
                this._creater = value;
                RaisePropertyChanged("Creater");
            }
        }
        public DateTime? CreateTime
        {
            get
            {
                return this._create_time;
            }
            set
            {
                // Going from null to a time, or the reverse, always flags a change. Two present
                // times flag one only if their ticks differ.
                this._isChanged |= this._create_time.HasValue != value.HasValue || this._create_time.HasValue && !this._create_time.Value.Equals(value.Value);
                this._create_time = value;
                RaisePropertyChanged("CreateTime");
            }
        }
        /// <summary>
        /// Read-only: the flag can only be raised, through a setter or MarkAsDeleted.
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


        public Int32? DayFullTime
        {
            get
            {
                return this._day_full_time;
            }
            set
            {
                // Example: null to 0 flags a change, while 0 to 0 does not.
                this._isChanged |= !this._day_full_time.GetValueOrDefault().Equals(value.GetValueOrDefault()) || !this._day_full_time.HasValue.Equals(value.HasValue);
                this._day_full_time = value;
                RaisePropertyChanged("DayFullTime");
            }
        }

        public Int32? FullLength
        {
            get
            {
                return this._full_length;
            }
            set
            {
                // Same presence-plus-value test, written without the this. qualifier, which makes
                // no difference.
                _isChanged |= !this._full_length.GetValueOrDefault().Equals(value.GetValueOrDefault()) || !this._full_length.HasValue.Equals(value.HasValue);
                this._full_length = value;
                RaisePropertyChanged("FullLength");
            }
        }

        public string FullModel
        {
            get
            {
                return this._full_model;
            }
            set
            {
                // Up to 32 characters. Null is accepted.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for FullModel", value, value.ToString());
            }

                this._isChanged |= this._full_model != value;
                this._full_model = value;
                RaisePropertyChanged("FullModel");
            }
        }

        public string OutRoomModel
        {
            get
            {
                return this._out_room_model;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for OutRoomModel", value, value.ToString());
            }

                _isChanged |= this._out_room_model != value;
                _out_room_model = value;
                RaisePropertyChanged("OutRoomModel");
            }
        }
        
        public string FirstConfirmFullMode
        {
            get
            {
                return this._first_confirm_full_mode;
            }
            set
            {
                // Each confirm-stage mode allows 32 characters, like the other mode strings.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for FirstConfirmFullMode", value, value.ToString());
                }

                this._isChanged |= this._first_confirm_full_mode != value;
                this._first_confirm_full_mode = value;
                RaisePropertyChanged("FirstConfirmFullMode");
            }
        }

        public DateTime? FirstConfirmFullTime
        {
            get
            {
                return this._first_confirm_full_time;
            }
            set
            {
                // Same null-safe DateTime comparison as OutTime.
                this._isChanged |= this._first_confirm_full_time.HasValue != value.HasValue || this._first_confirm_full_time.HasValue && !this._first_confirm_full_time.Value.Equals(value.Value);
                this._first_confirm_full_time = value;
                RaisePropertyChanged("FirstConfirmFullTime");
        }
        }

        public Int32? FirstConfirmFullLength
        {
            get
            {
                return this._first_confirm_full_length;
            }
            set
            {
                // Any int, or null, is stored. Only presence and value differences affect
                // _isChanged.
                this._isChanged |= !this._first_confirm_full_length.GetValueOrDefault().Equals(value.GetValueOrDefault()) || !this._first_confirm_full_length.HasValue.Equals(value.HasValue);
                this._first_confirm_full_length = value;
                RaisePropertyChanged("FirstConfirmFullLength");
            }
        }

        public string SecondConfirmFullMode
        {
            get
            {
                return _second_confirm_full_mode;
            }
            set
            {
                // Same 32-character limit as FirstConfirmFullMode.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for SecondConfirmFullMode", value, value.ToString());
                }

                this._isChanged |= this._second_confirm_full_mode != value;
                this._second_confirm_full_mode = value;
                RaisePropertyChanged("SecondConfirmFullMode");
            }
        }

        public DateTime? SecondConfirmFullTime
        {
            get
            {
                return this._second_confirm_full_time;
            }
            set
            {
                // Null-safe: Value is read only when both sides are present.
                this._isChanged |= this._second_confirm_full_time.HasValue != value.HasValue || this._second_confirm_full_time.HasValue && !this._second_confirm_full_time.Value.Equals(value.Value);
                this._second_confirm_full_time = value;
                RaisePropertyChanged("SecondConfirmFullTime");
        }
        }

        public Int32? SecondConfirmFullLength
        {
            get
            {
                return this._second_confirm_full_length;
            }
            set
            {
                // Null to 0 counts as a change through HasValue.
                this._isChanged |= !this._second_confirm_full_length.GetValueOrDefault().Equals(value.GetValueOrDefault()) || !this._second_confirm_full_length.HasValue.Equals(value.HasValue);
                this._second_confirm_full_length = value;
                RaisePropertyChanged("SecondConfirmFullLength");
            }
        }
        /// <summary>
        /// Sets both flags without raising a property notification. No member here clears them.
        /// </summary>
        public void MarkAsDeleted()
        {
            this._isDeleted = true;
            this._isChanged = true;
        }
    }
}
