/*
 * Defines two models. THRoomForwardPriceParams is a set of query filters plus paging counters,
 * with no logic; the filters are time range, date, open flag, hotel, check-in way, effect, name or
 * code, and price and room type codes. THTimeDuring describes a named time period of a hotel with
 * a nullable start, end and type. It checks string lengths before storing, ORs each real change
 * into _isChanged, and calls RaisePropertyChanged after each assignment.
 */
using MELREVIO.Shared.BaseModel;
using System;
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.Hotel
{
    public class THRoomForwardPriceParams
    {
        public System.Nullable<DateTime> StartTime { get; set; }

        public System.Nullable<DateTime> EndTime { get; set; }

        public string IsOpen { get; set; }

        /// <summary>
        /// PageSize, PageIndex, PageCount and RecordCount are independent ints. Nothing in this
        /// class derives PageCount from RecordCount and PageSize, so callers set each one
        /// themselves.
        /// </summary>
        public int PageSize { get; set; }

        public int PageIndex { get; set; }

        public int PageCount { get; set; }

        public int RecordCount { get; set; }

        public string HotelCode { get; set; }

        public string CheckInWay { get; set; }
        /// <summary>
        /// Date is nullable like StartTime and EndTime, so each of them can be left null
        /// independently.
        /// </summary>
        public System.Nullable<DateTime> Date { get; set; }

        public string Effect { get; set; }


        public string NameOrCode { get; set; }
        public string RoomPriceCode { get; set; }
        public string RoomTypeCode { get; set; }
    }

    [Serializable]
    public class THTimeDuring : BaseViewModel
    {
        #region SetField

        /// <summary>
        /// No value setter resets this flag; the public IsChanged setter is the only way to clear
        /// it.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        private System.Nullable<long> _id;
        private string _hotel_code;
        private string _during_code;
        private string _during_name;
        private System.Nullable<System.DateTime> _during_start;
        private System.Nullable<System.DateTime> _during_end;
        private System.Nullable<System.Int16> _during_type;

        /// <summary>
        /// The tracked values start null and the flags start false, so the first non-null
        /// assignment marks the object changed.
        /// </summary>
        public THTimeDuring()
        {
            _id = default(System.Nullable<long>);
            _hotel_code = null;
            _during_code = null;
            _during_name = null;
            _during_start = default(System.Nullable<System.DateTime>);
            _during_end = default(System.Nullable<System.DateTime>);
            _during_type = default(System.Nullable<System.Int16>);
        }

        #endregion SetField

        public long? Id
        {
            get { return this._id; }
            set
            {
                // Null and 0 are kept apart here: both give a default of 0, but their HasValue
                // differs, so null→0 counts as a change.
                this._isChanged |= (!(this._id.GetValueOrDefault() == value.GetValueOrDefault()) || this._id.HasValue != value.HasValue);
                this._id = value;
                RaisePropertyChanged("Id");
            }
        }

        public Int16? DuringType
        {
            get { return this._during_type; }
            set
            {
                // Both Int16 defaults are widened to int? before comparing, which compares the
                // numbers; the HasValue test still tells null from 0.
                this._isChanged |= (!((Int32?)this._during_type.GetValueOrDefault() == (Int32?)value.GetValueOrDefault()) || this._during_type.HasValue != value.HasValue);
                this._during_type = value;
                RaisePropertyChanged("DuringType");
            }
        }

        public string HotelCode
        {
            get { return this._hotel_code; }
            set
            {
                // Strings longer than 32 characters are rejected before anything is stored. A
                // 33-character code throws ArgumentOutOfRangeException and leaves the field, the
                // flag and any listeners untouched, while exactly 32 characters or null is
                // accepted.
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }

                this._isChanged |= (this._hotel_code != value);
                this._hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        public string DuringCode
        {
            get { return this._during_code; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for DeptCode", value, value.ToString());
                }

                this._isChanged |= (this._during_code != value);
                this._during_code = value;
                RaisePropertyChanged("DuringCode");
            }
        }

        public string DuringName
        {
            get { return this._during_name; }
            set
            {
                // The name allows up to 128 characters, four times the code limit; 129 characters
                // throw.
                if (value != null && value.Length > 128)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for DeptName", value, value.ToString());
                }

                this._isChanged |= (this._during_name != value);
                this._during_name = value;
                RaisePropertyChanged("DuringName");
            }
        }

        public System.Nullable<System.DateTime> DuringStart
        {
            get { return this._during_start; }
            set
            {
                // A change counts when exactly one side is null, or when both have values that
                // differ. For example, 08:00→null counts, but null→null does not.
                this._isChanged |= ((this._during_start.HasValue == value.HasValue) ? (this._during_start.HasValue && (this._during_start.GetValueOrDefault() != value.GetValueOrDefault())) : true);
                this._during_start = value;
                RaisePropertyChanged("DuringStart");
            }
        }

        public System.Nullable<System.DateTime> DuringEnd
        {
            get { return this._during_end; }
            set
            {
                this._isChanged |= ((this._during_end.HasValue == value.HasValue) ? (this._during_end.HasValue && (this._during_end.GetValueOrDefault() != value.GetValueOrDefault())) : true);
                this._during_end = value;
                RaisePropertyChanged("DuringEnd");
            }
        }

        public bool IsChanged
        {
            get
            {
                return this._isChanged;
            }
            // The public setter lets a caller set or clear the flag directly; unlike the value
            // setters, it raises no notification.
            set
            {
                _isChanged = value;
            }
        }

        public bool IsDeleted
        {
            get
            {
                return this._isDeleted;
            }
            // Setting IsDeleted here leaves IsChanged alone; MarkAsDeleted is the route that sets
            // both.
            set
            {
                _isDeleted = value;
            }
        }

        public void MarkAsDeleted()
        {
            this._isDeleted = true;
            this._isChanged = true;
        }
    }
}
