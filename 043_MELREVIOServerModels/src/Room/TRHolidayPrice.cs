/*
 * Holds a room code, hotel code and remark together with a nullable start time, end time and
 * decimal price, as a bindable model with a sticky edit flag. Setters check string length, update
 * the change flag from a null-aware comparison and then call RaisePropertyChanged with the
 * property's name. MarkAsDeleted raises both the deleted and changed flags. StartTime and EndTime
 * are stored as given: nothing here orders them or checks that the end follows the start.
 */
using System;
using System.Collections.Generic;

using MELREVIO.Shared.BaseModel;


namespace MELREVIO.Server.Models.Room
{
    [Serializable]
    public sealed class TRHolidayPrice : BaseViewModel
    {
        /// <summary>
        /// Fields get their defaults directly, so a fresh object has IsChanged false; an object
        /// initializer such as new TRHolidayPrice { Price = 0m } already turns it true, since null
        /// and 0 differ in HasValue.
        /// </summary>
        public TRHolidayPrice()
        {
            _id = default(System.Nullable<long>);
            _room_code = null;
            _start_time = default(System.Nullable<System.DateTime>);
            _end_time = default(System.Nullable<System.DateTime>);
            _price = default(System.Nullable<decimal>);
            _remark = null;
            _hotel_code = null;
        }

        private bool _isChanged;
        private bool _isDeleted;

        private System.Nullable<long> _id;
        private string _room_code;
        private System.Nullable<System.DateTime> _start_time;
        private System.Nullable<System.DateTime> _end_time;
        private System.Nullable<decimal> _price;
        private string _remark;
        private string _hotel_code;

        public System.Nullable<long> Id
        {
            get { return _id; }
            set
            {
                _isChanged = _isChanged || _id.GetValueOrDefault() != value.GetValueOrDefault() || _id.HasValue != value.HasValue;
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        public string RoomCode
        {
            get { return _room_code; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    // A 32-character code is stored, a 33-character one throws before the field,
                    // the flag or any notification is touched.
                    throw new System.ArgumentOutOfRangeException("Invalid value for RoomCode", value, value.ToString());
                }
                _isChanged = _isChanged || _room_code != value;
                _room_code = value;
                RaisePropertyChanged("RoomCode");
            }
        }

        public System.Nullable<System.DateTime> StartTime
        {
            get { return _start_time; }
            set
            {
                // The value comparison only runs when both sides have a value: null to null is no
                // change, null to a date is. DateTime equality compares ticks only, so the same
                // clock time with a different Kind does not count as a change.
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

        public System.Nullable<decimal> Price
        {
            get { return _price; }
            set
            {
                // decimal equality ignores scale, so changing 10.0m to 10.00m does not mark the
                // object changed, although the stored value then carries the new scale.
                _isChanged = _isChanged || _price.GetValueOrDefault() != value.GetValueOrDefault() || _price.HasValue != value.HasValue;
                _price = value;
                RaisePropertyChanged("Price");
            }
        }

        public string Remark
        {
            get { return _remark; }
            set
            {
                // Remark allows up to 512 characters, longer than the 32 of RoomCode and
                // HotelCode; 512 passes, 513 throws and the old remark stays.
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

        // use this method to mark object as deleted
        // will set both deleted and changed flags
        public void MarkAsDeleted()
        {
            // Deletion also counts as a change, so IsChanged is true afterwards even if no
            // property was ever set.
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
