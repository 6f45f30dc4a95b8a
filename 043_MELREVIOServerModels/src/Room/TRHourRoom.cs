/*
 * Holds one set of nullable values, a long key, five strings, a float, several ints and shorts and
 * three dates, as a bindable model that tracks edits. Each string setter checks a maximum length;
 * every setter folds a null-aware comparison into a sticky change flag, stores the value and calls
 * RaisePropertyChanged with the property's name. The class only stores values: it computes nothing
 * from TimeLength, HalfPriceTime, FullPriceTime or the MoreThan values and does not check them
 * against each other. Isdisable and IsDisable have separate fields and never affect each other's
 * values.
 */
using System;
using System.Collections.Generic;

using MELREVIO.Shared.BaseModel;


namespace MELREVIO.Server.Models.Room
{
    [Serializable]
    public sealed class TRHourRoom : BaseViewModel
    {
        /// <summary>
        /// Writes defaults directly and bypasses the setters, so both flags start false and no
        /// notifications are raised.
        /// </summary>
        public TRHourRoom()
        {
            _id = default(System.Nullable<long>);
            _z_code = null;
            _z_name = null;
            _time_length = default(System.Nullable<float>);
            _half_price_time = default(System.Nullable<int>);
            _full_price_time = default(System.Nullable<int>);
            _start_time = default(System.Nullable<System.DateTime>);
            _end_time = default(System.Nullable<System.DateTime>);
            _more_than = default(System.Nullable<int>);
            _more_than_normal = default(System.Nullable<int>);
            _isdisable = default(System.Nullable<short>);
            _create_time = default(System.Nullable<System.DateTime>);
            _remark = null;
            _hotel_code = null;
            _breakfast_num = default(System.Nullable<int>);
            _limit_logo = null;
            _is_top_flag = default(System.Nullable<int>);
            _is_disable = default(System.Nullable<short>);
        }

        private bool _isChanged;
        private bool _isDeleted;

        private System.Nullable<long> _id;
        private string _z_code;
        private string _z_name;
        private System.Nullable<float> _time_length;
        private System.Nullable<int> _half_price_time;
        private System.Nullable<int> _full_price_time;
        private System.Nullable<System.DateTime> _start_time;
        private System.Nullable<System.DateTime> _end_time;
        private System.Nullable<int> _more_than;
        private System.Nullable<int> _more_than_normal;
        /// <summary>
        /// Backs Isdisable only; _is_disable below backs IsDisable, so setting one leaves the
        /// other's value untouched, though both feed the same _isChanged.
        /// </summary>
        private System.Nullable<short> _isdisable;
        private System.Nullable<System.DateTime> _create_time;
        private string _remark;
        private string _hotel_code;
        private System.Nullable<int> _breakfast_num;
        private string _limit_logo;
        private System.Nullable<int> _is_top_flag;
        private System.Nullable<short> _is_disable;

        public System.Nullable<long> Id
        {
            get { return _id; }
            set
            {
                // Null to 0 counts as a change through the HasValue test; 7 to 7 leaves the flag
                // as it was.
                _isChanged = _isChanged || _id.GetValueOrDefault() != value.GetValueOrDefault() || _id.HasValue != value.HasValue;
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        public string ZCode
        {
            get { return _z_code; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    // Null is allowed, and 32 characters is the longest code stored; a longer one
                    // throws before anything changes.
                    throw new System.ArgumentOutOfRangeException("Invalid value for ZCode", value, value.ToString());
                }
                _isChanged = _isChanged || _z_code != value;
                _z_code = value;
                RaisePropertyChanged("ZCode");
            }
        }

        public string ZName
        {
            get { return _z_name; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for ZName", value, value.ToString());
                }
                _isChanged = _isChanged || _z_name != value;
                _z_name = value;
                RaisePropertyChanged("ZName");
            }
        }

        public System.Nullable<float> TimeLength
        {
            get { return _time_length; }
            set
            {
                // For the float, != is an IEEE comparison: NaN never equals itself, so assigning
                // NaN over NaN marks the object changed, while 0.0f and -0.0f compare equal and do
                // not.
                _isChanged = _isChanged || _time_length.GetValueOrDefault() != value.GetValueOrDefault() || _time_length.HasValue != value.HasValue;
                _time_length = value;
                RaisePropertyChanged("TimeLength");
            }
        }

        public System.Nullable<int> HalfPriceTime
        {
            get { return _half_price_time; }
            set
            {
                // Same pattern as Id: null to 0 counts through HasValue, 30 to 30 does not. The
                // number is not range-checked, so negative values are stored as given.
                _isChanged = _isChanged || _half_price_time.GetValueOrDefault() != value.GetValueOrDefault() || _half_price_time.HasValue != value.HasValue;
                _half_price_time = value;
                RaisePropertyChanged("HalfPriceTime");
            }
        }

        public System.Nullable<int> FullPriceTime
        {
            get { return _full_price_time; }
            set
            {
                _isChanged = _isChanged || _full_price_time.GetValueOrDefault() != value.GetValueOrDefault() || _full_price_time.HasValue != value.HasValue;
                _full_price_time = value;
                RaisePropertyChanged("FullPriceTime");
            }
        }

        public System.Nullable<System.DateTime> StartTime
        {
            get { return _start_time; }
            set
            {
                // Null to null is no change; two dates are compared by ticks, so values that
                // differ only in DateTimeKind count as equal.
                _isChanged = _isChanged || _start_time.HasValue != value.HasValue || (_start_time.HasValue && value.HasValue && _start_time != value);
                _start_time = value;
                RaisePropertyChanged("StartTime");
            }
        }

        public System.Nullable<System.DateTime> EndTime
        {
            get { return _end_time; }
            set
            {
                _isChanged = _isChanged || _end_time.HasValue != value.HasValue || (_end_time.HasValue && value.HasValue && _end_time != value);
                _end_time = value;
                RaisePropertyChanged("EndTime");
            }
        }

        public System.Nullable<int> MoreThan
        {
            get { return _more_than; }
            set
            {
                // MoreThan and MoreThanNormal are plain nullable ints with no link between them in
                // this class; each is compared and stored on its own.
                _isChanged = _isChanged || _more_than.GetValueOrDefault() != value.GetValueOrDefault() || _more_than.HasValue != value.HasValue;
                _more_than = value;
                RaisePropertyChanged("MoreThan");
            }
        }

        public System.Nullable<int> MoreThanNormal
        {
            get { return _more_than_normal; }
            set
            {
                _isChanged = _isChanged || _more_than_normal.GetValueOrDefault() != value.GetValueOrDefault() || _more_than_normal.HasValue != value.HasValue;
                _more_than_normal = value;
                RaisePropertyChanged("MoreThanNormal");
            }
        }

        public System.Nullable<short> Isdisable
        {
            get { return _isdisable; }
            set
            {
                // The short values compare by value with the same null handling: null to 0 is a
                // change through HasValue, 1 to 1 is not.
                _isChanged = _isChanged || _isdisable.GetValueOrDefault() != value.GetValueOrDefault() || _isdisable.HasValue != value.HasValue;
                _isdisable = value;
                RaisePropertyChanged("Isdisable");
            }
        }

        public System.Nullable<System.DateTime> CreateTime
        {
            get { return _create_time; }
            set
            {
                // CreateTime is settable like any other field, and setting it to a different time
                // marks the object changed; nothing here fills it in.
                _isChanged = _isChanged || _create_time.HasValue != value.HasValue || (_create_time.HasValue && value.HasValue && _create_time != value);
                _create_time = value;
                RaisePropertyChanged("CreateTime");
            }
        }

        public string Remark
        {
            get { return _remark; }
            set
            {
                // Remark allows up to 512 characters, while the codes, ZName and LimitLogo stop at
                // 32; 513 characters throws and the old remark stays.
                if (value != null && value.Length > 512)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }
                _isChanged = _isChanged || _remark != value;
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                _isChanged = _isChanged || _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        public System.Nullable<int> BreakfastNum
        {
            get { return _breakfast_num; }
            set
            {
                // BreakfastNum accepts any int, including zero or negative counts, and only a
                // change of value or of HasValue sets the flag.
                _isChanged = _isChanged || _breakfast_num.GetValueOrDefault() != value.GetValueOrDefault() || _breakfast_num.HasValue != value.HasValue;
                _breakfast_num = value;
                RaisePropertyChanged("BreakfastNum");
            }
        }

        // flag if object changed since creation
        public bool IsChanged
        {
            get { return _isChanged; }
        }

        // flag if object marked as deleted
        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        public string LimitLogo
        {
            get { return _limit_logo; }
            set
            {
                // Capped at 32 characters like the codes; null is allowed and an over-long value
                // throws before anything is stored or raised.
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for LimitLogo", value, value.ToString());
                }
                _isChanged = _isChanged || _limit_logo != value;
                _limit_logo = value;
                RaisePropertyChanged("LimitLogo");
            }
        }

        public System.Nullable<int> IsTopFlag
        {
            get { return _is_top_flag; }
            set
            {
                // Held as a nullable int rather than a bool, so any int value is accepted; 1 to 2
                // counts as a change like any other.
                _isChanged = _isChanged || _is_top_flag.GetValueOrDefault() != value.GetValueOrDefault() || _is_top_flag.HasValue != value.HasValue;
                _is_top_flag = value;
                RaisePropertyChanged("IsTopFlag");
            }
        }

        public System.Nullable<short> IsDisable
        {
            get { return _is_disable; }
            set
            {
                // Independent of Isdisable above: setting IsDisable to 1 leaves Isdisable null,
                // and code reading one will not see values written to the other.
                _isChanged = _isChanged || _is_disable.GetValueOrDefault() != value.GetValueOrDefault() || _is_disable.HasValue != value.HasValue;
                _is_disable = value;
                RaisePropertyChanged("IsDisable");
            }
        }

        // use this method to mark object as deleted
        // will set both deleted and changed flags
        public void MarkAsDeleted()
        {
            // Deletion counts as a change too, so IsChanged is true afterwards even on an object
            // whose properties were never set.
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
