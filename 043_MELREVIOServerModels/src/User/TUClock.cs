/*
 * Holds one alarm record as a bindable view model with change tracking: room, contact numbers,
 * room type, scheduled and actual ring times, and an open value. Every data setter first ORs into
 * _isChanged whether the incoming value differs from the stored one, then stores it and calls
 * RaisePropertyChanged. IsChanged and IsDeleted expose the two flags read-only. The type is marked
 * Serializable, so runtime field serialization carries the flags along with the data.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    [Serializable()]
    public class TUClock : BaseViewModel
    {
        /// <summary>
        /// Assigns the fields directly, so construction leaves IsChanged false and raises nothing.
        /// Only later property assignments can set the flag.
        /// </summary>
        public TUClock()
        {
            _id = null;
            _name = null;
            _clock_time = null;
            _hotelcode = null;
            _out_time = null;
            _room = null;
            _room_mobile = null;
            _room_type = null;
            _remark = null;
            _is_open = null;
            _tel = null;

        }

        #region Factory Methods

        #endregion

        #region Data Properties

        private long? _id;
        /// <summary>
        /// 对应的闹钟记录
        /// </summary>
        public long? Id
        {
            get { return _id; }
            set
            {
                // For a nullable long, null compared with null is equal, so assigning null to a
                // new record leaves the flag false. Assigning 5 and then 5 again sets the flag
                // only on the first assignment. Once set, the flag stays true because of |=.
                this._isChanged |= (this._id != value);
                this._id = value;
                this.RaisePropertyChanged("Id");
            }
        }
        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                // String != compares text, so a different string object with the same characters
                // is not a change. Null against "" does count as a change.
                this._isChanged |= (this._name != value);
                this._name = value;
                this.RaisePropertyChanged("Name");
            }
        }

        private int? _is_open;
        
        /// <summary>
        /// IsOpen is an int?, not a bool. The setter puts no limit on its value, and null is
        /// distinct from 0.
        /// </summary>
        public int? IsOpen
        {
            get { return _is_open; }
            set
            {
                this._isChanged |= (this._is_open != value);
                this._is_open = value;
                this.RaisePropertyChanged("IsOpen");
            }
        }

        private string _room_mobile;
        public string RoomMobile
        {
            get { return _room_mobile; }
            set
            {
                this._isChanged |= (this._room_mobile != value);
                this._room_mobile = value;
                this.RaisePropertyChanged("RoomMobile");
            }
        }
        private string _room;
        public string Room
        {
            get { return _room; }
            set
            {
                this._isChanged |= (this._room != value);
                this._room = value;
                this.RaisePropertyChanged("Room");
            }
        }

        private string _tel;
        public string Tel
        {
            get { return _tel; }
            set
            {
                this._isChanged |= (this._tel != value);
                this._tel = value;
                this.RaisePropertyChanged("Tel");
            }
        }
        private string _room_type;
        public string RoomType
        {
            get { return _room_type; }
            set
            {
                this._isChanged |= (this._room_type != value);
                this._room_type = value;
                this.RaisePropertyChanged("RoomType");
            }
        }
        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set
            {
                this._isChanged |= (this._remark != value);
                this._remark = value;
                this.RaisePropertyChanged("Remark");
            }
        }
        private string _hotelcode;
        public string HotelCode
        {
            get { return _hotelcode; }
            set
            {
                this._isChanged |= (this._hotelcode != value);
                this._hotelcode = value;
                this.RaisePropertyChanged("HotelCode");
            }
        }
        private Nullable<DateTime> _clock_time;
        /// <summary>
        /// 闹钟时间
        /// </summary>
        public Nullable<DateTime> ClockTime
        {
            get { return _clock_time; }
            set
            {
                // DateTime? comparison treats two nulls as equal and compares tick values
                // otherwise. Re-setting the same ClockTime therefore leaves the flag untouched.
                this._isChanged |= (this._clock_time != value);
                this._clock_time = value;
                this.RaisePropertyChanged("ClockTime");
            }
        }
        private Nullable<DateTime> _out_time;
        /// <summary>
        /// 实际闹钟到时时间
        /// </summary>
        public Nullable<DateTime> OutTime
        {
            get { return _out_time; }
            set
            {
                this._isChanged |= (this._out_time != value);
                this._out_time = value;
                this.RaisePropertyChanged("OutTime");
            }
        }
        #endregion

        #region Change-Tracking

        private bool _isChanged, _isDeleted;

        /// <summary>
        /// Read-only. Callers can test the flag but cannot reset it through this class.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }
        public bool IsDeleted
        {
            get { return _isDeleted; }
        }
        #endregion

    }
}
