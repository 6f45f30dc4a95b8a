/*
 * Holds a phone call entry for a hotel, with a name, mobile number, two status codes and a call
 * time, and tracks whether any property has changed. Each setter ORs a differs-from-stored test
 * into a private flag, stores the value and raises the change notification, which fires even when
 * the value is the same. IsChanged and IsDeleted expose the flags read-only, and the class offers
 * no way to reset them.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    /// <summary>
    /// Marks the type for runtime field serialization, so the two private flags travel with the
    /// data.
    /// </summary>
    [Serializable()]
    public sealed class THPhone : BaseViewModel
    {
        private bool _isChanged;
        private bool _isDeleted;
        private long? _id;
        private string _hotel_code;
        private string _mobile;
        private int? _answer_status;
        private int? _status;
        private string _name;
        private DateTime? _call_time;

        public THPhone()
        {
            _id = null;
            _hotel_code = null;
            _name = null;
            _status = null;
            _answer_status = null;
            _mobile = null;
            _call_time = null;
        }

        public long? Id
        {
            get
            {
                return _id;
            }
            set
            {
                _isChanged |= _id != value;
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        public string HotelCode
        {
            get
            {
                return _hotel_code;
            }
            set
            {
                if (value != null)
                {
                    // Length is checked before anything changes: a 33-character code throws,
                    // leaving field, flag and listeners untouched, while null passes.
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _isChanged |= _name != value;
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        public int? Status
        {
            get
            {
                return _status;
            }
            set
            {
                // Status codes are plain nullable ints with no range check, so any integer or null
                // is accepted.
                _isChanged |= _status != value;
                _status = value;
                RaisePropertyChanged("Status");
            }
        }

        public int? AnswerStatus
        {
            get
            {
                return _answer_status;
            }
            set
            {
                _isChanged |= _answer_status != value;
                _answer_status = value;
                RaisePropertyChanged("AnswerStatus");
            }
        }

        public string Mobile
        {
            get
            {
                return _mobile;
            }
            set
            {
                _isChanged |= _mobile != value;
                _mobile = value;
                RaisePropertyChanged("Mobile");
            }
        }

        public DateTime? CallTime
        {
            get
            {
                return _call_time;
            }
            set
            {
                _isChanged |= _call_time != value;
                _call_time = value;
                RaisePropertyChanged("CallTime");
            }
        }

        /// <summary>
        /// Becomes true after any setter stores a value that differs from the old one, and stays
        /// true from then on.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }

        public bool IsDeleted
        {
            get { return _isDeleted; }
        }
    }
}
