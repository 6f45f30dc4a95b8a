/*
 * Carries room parameters for a check-in and records whether any of them was altered. The
 * parameters are hotel, room code and number, room type code and name, start and end times,
 * check-in type, day count, a destine-source bool and a destine day. Each tracked setter compares
 * the incoming value with the stored one and ORs the result into _isChanged before storing it, so
 * the flag turns true on the first real change. The class exposes no way to clear that flag, and
 * MarkAsDeleted raises both flags at once.
 */
using System;

namespace MELREVIO.Server.NewModel.Hotel
{
    [Serializable]
    public sealed class CheckInRoomPara
    {
        #region SetField

        /// <summary>
        /// This flag is sticky: it is only ever OR-ed to true by the setters or set by
        /// MarkAsDeleted, so once true it stays true for the life of the object.
        /// </summary>
        private bool _isChanged;
        /// <summary>
        /// This is set only through MarkAsDeleted, and IsDeleted exposes it read-only.
        /// </summary>
        private bool _isDeleted;
        private string _hotel_code;
        private string _room_code;
        private string _room_no;
        private string _room_type_code;
        private string _room_type;

        private Nullable<DateTime> _start_time;

        private Nullable<DateTime> _end_time;
        private Nullable<Int32> _checkin_type;
        private Nullable<Int32> _day;
        private bool _destine_source;
        private Nullable<Int32> _destine_day;

        /// <summary>
        /// Everything starts empty and both flags start false. Assigning any non-null string or
        /// nullable, or true to DestineSource, therefore marks the object changed.
        /// </summary>
        public CheckInRoomPara()
        {
            this._hotel_code = null;
            this._room_code = null;
            this._room_no = null;
            this._room_type_code = null;
            this._room_type = null;
            this._start_time = default(Nullable<DateTime>);
            this._end_time = default(Nullable<DateTime>);
            this._checkin_type = default(Nullable<Int32>);
            this._day = default(Nullable<Int32>);
            this._destine_source = false;
        }

        #endregion SetField

        public string HotelCode
        {
            get { return this._hotel_code; }
            set
            {
                // String != compares contents, so assigning an equal string again leaves the flag
                // as it was, while going from null to any string counts as a change.
                this._isChanged |= (this._hotel_code != value);

                this._hotel_code = value;
            }
        }

        public string RoomCode
        {
            get { return this._room_code; }
            set
            {
                this._isChanged |= (this._room_code != value);

                this._room_code = value;
            }
        }

        public string RoomNo
        {
            get { return this._room_no; }
            set
            {
                this._isChanged |= (this._room_no != value);
                this._room_no = value;
            }
        }

        public string RoomTypeCode
        {
            get { return this._room_type_code; }
            set
            {
                this._isChanged |= (this._room_type_code != value);
                this._room_type_code = value;
            }
        }

        public string RoomType
        {
            get { return this._room_type; }
            set
            {
                this._isChanged |= (this._room_type != value);
                this._room_type = value;
            }
        }

        public Nullable<DateTime> StartTime
        {
            get { return this._start_time; }
            set
            {
                // When both sides agree on HasValue, a change counts only if both have values and
                // those values differ; when exactly one side is null, it always counts. For
                // example, null→null is no change, null→10:00 is a change, and 10:00→10:00 is no
                // change.
                this._isChanged |= ((this._start_time.HasValue == value.HasValue) ? (this._start_time.HasValue && (this._start_time.GetValueOrDefault() != value.GetValueOrDefault())) : true);
                this._start_time = value;
            }
        }

        public Nullable<DateTime> EndTime
        {
            get { return this._end_time; }
            set
            {
                this._isChanged |= ((this._end_time.HasValue == value.HasValue) ? (this._end_time.HasValue && (this._end_time.GetValueOrDefault() != value.GetValueOrDefault())) : true);
                this._end_time = value;
            }
        }

        public Nullable<Int32> CheckinType
        {
            get { return this._checkin_type; }
            set
            {
                // Defaults and HasValue are compared separately so null and 0 are told apart. For
                // example, null→0 has equal defaults (0 and 0) but a different HasValue, so it
                // counts as a change.
                this._isChanged |= (!(this._checkin_type.GetValueOrDefault() == value.GetValueOrDefault()) || this._checkin_type.HasValue != value.HasValue);
                this._checkin_type = value;
            }
        }

        public Nullable<Int32> Day
        {
            get { return this._day; }
            set
            {
                this._isChanged |= (!(this._day.GetValueOrDefault() == value.GetValueOrDefault()) || this._day.HasValue != value.HasValue);
                this._day = value;
            }
        }

        public bool DestineSource
        {
            get { return this._destine_source; }
            set
            {
                this._isChanged |= (!(this._destine_source == value));
                this._destine_source = value;
            }
        }

        public Nullable<Int32> DestineDay
        {
            get { return this._destine_day; }
            set
            {
                this._isChanged |= (!(this._destine_day.GetValueOrDefault() == value.GetValueOrDefault()) || this._destine_day.HasValue != value.HasValue);
                this._destine_day = value;
            }
        }

        public bool IsChanged
        {
            get { return this._isChanged; }
        }

        public bool IsDeleted
        {
            get { return this._isDeleted; }
        }

        /// <summary>
        /// YDOrder and OldInTime are plain auto-properties outside the change tracking; assigning
        /// them never touches IsChanged.
        /// </summary>
        public string YDOrder { get; set; }

        public DateTime? OldInTime { get; set; }

        /// <summary>
        /// This also sets _isChanged, so a deleted object reports itself changed even if no
        /// property was ever assigned.
        /// </summary>
        public void MarkAsDeleted()
        {
            this._isDeleted = true;
            this._isChanged = true;
        }
    }
}
