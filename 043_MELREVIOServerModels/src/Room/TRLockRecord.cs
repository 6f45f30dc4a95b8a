/*
 * Holds one record with a long key, room, hotel and order codes, two card strings, an operator
 * string and a start and end time, as a bindable model. Each string setter checks a maximum
 * length; every setter updates a sticky change flag from a null-aware comparison, stores the value
 * and calls RaisePropertyChanged with the property's name. CardData and CardInfo are plain strings
 * held as given; the class does not parse, encode or check their content. MarkAsDeleted sets the
 * deleted flag and the change flag together.
 */
using System;
using System.Collections.Generic;

using MELREVIO.Shared.BaseModel;


namespace MELREVIO.Server.Models.Room
{
    [Serializable]
    public sealed class TRLockRecord : BaseViewModel
    {
        /// <summary>
        /// Defaults are written directly, bypassing the setters, so both flags start false and no
        /// notifications are raised.
        /// </summary>
        public TRLockRecord()
        {
            _id = default(System.Nullable<long>);
            _room_no = null;
            _room_code = null;
            _hotel_code = null;
            _card_data = null;
            _card_info = null;
            _start_time = default(System.Nullable<System.DateTime>);
            _end_time = default(System.Nullable<System.DateTime>);
            _order_no = null;
            _operator = null;
        }

        private bool _isChanged;
        private bool _isDeleted;

        private System.Nullable<long> _id;
        private string _room_no;
        private string _room_code;
        private string _hotel_code;
        private string _card_data;
        private string _card_info;
        private System.Nullable<System.DateTime> _start_time;
        private System.Nullable<System.DateTime> _end_time;
        private string _order_no;
        private string _operator;

        public System.Nullable<long> Id
        {
            get { return _id; }
            set
            {
                // Compares value and HasValue, so null to 0 counts as a change while setting the
                // same key again does not.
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
                    throw new System.ArgumentOutOfRangeException("Invalid value for RoomCode", value, value.ToString());
                }
                // RoomCode and RoomNo are separate fields with separate setters, both capped at 32
                // characters; nothing here keeps them in step.
                _isChanged = _isChanged || _room_code != value;
                _room_code = value;
                RaisePropertyChanged("RoomCode");
            }
        }

        public string RoomNo
        {
            get { return _room_no; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for RoomNo", value, value.ToString());
                }
                _isChanged = _isChanged || _room_no != value;
                _room_no = value;
                RaisePropertyChanged("RoomNo");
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

        public string CardData
        {
            get { return _card_data; }
            set
            {
                // The card strings allow up to 255 characters; 255 passes, 256 throws before the
                // field or flag changes.
                if (value != null && value.Length > 255)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for CardData", value, value.ToString());
                }
                _isChanged = _isChanged || _card_data != value;
                _card_data = value;
                RaisePropertyChanged("CardData");
            }
        }

        public string CardInfo
        {
            get { return _card_info; }
            set
            {
                if (value != null && value.Length > 255)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for CardInfo", value, value.ToString());
                }
                _isChanged = _isChanged || _card_info != value;
                _card_info = value;
                RaisePropertyChanged("CardInfo");
            }
        }

        public System.Nullable<System.DateTime> StartTime
        {
            get { return _start_time; }
            set
            {
                // Null to null is no change; two dates compare by ticks, so values that differ
                // only in DateTimeKind count as equal. No check ties StartTime to EndTime.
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

        public string OrderNo
        {
            get { return _order_no; }
            set
            {
                // OrderNo is capped at 32 characters, while Operator below allows 255; null is
                // accepted for both.
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for OrderNo", value, value.ToString());
                }
                _isChanged = _isChanged || _order_no != value;
                _order_no = value;
                RaisePropertyChanged("OrderNo");
            }
        }

        public string Operator
        {
            get { return _operator; }
            set
            {
                if (value != null && value.Length > 255)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Operator", value, value.ToString());
                }
                _isChanged = _isChanged || _operator != value;
                _operator = value;
                RaisePropertyChanged("Operator");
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
            // Deletion also counts as a change, so IsChanged is true afterwards; no member here
            // resets either flag.
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
