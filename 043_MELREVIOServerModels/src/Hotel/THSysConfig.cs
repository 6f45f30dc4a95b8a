/*
 * Holds one configuration entry for a hotel: a code, name, value, remark, a link flag and a
 * visibility setting, with change and delete tracking. Each setter ORs a differs-from-stored test
 * into a private flag, stores the value and raises a notification, which fires even when nothing
 * changed. Every string property rejects text longer than 32 characters before touching state,
 * while Id and Islink are unchecked. MarkAsDeleted sets both flags, and IsChanged and IsDeleted
 * expose them read-only.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    [Serializable()]
    public sealed class THSysConfig : BaseViewModel
    {
        private bool _isChanged;
        private bool _isDeleted;
        private long? _ID;
        private string _hotel_code;
        private string _code;
        private string _name;
        private string _value;
        private string _remark;
        private int? _is_link;
        /// <summary>
        /// IsVisible is stored as a string, not a bool, so any text up to 32 characters is accepted
        /// rather than only true or false.
        /// </summary>
        private string _is_visible;
        public THSysConfig()
        {
            _ID = null;
            _hotel_code = null;
            _code = null;
            _name = null;
            _value = null;
            _remark = null;
            _is_link = null;
            _is_visible = null;
        }

        public long? Id
        {
            get
            {
                return _ID;
            }
            set
            {
                _isChanged |= _ID != value;
                _ID = value;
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
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                if (value != null)
                {
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for Code", value, value.ToString());
                }
                _isChanged |= _code != value;
                _code = value;
                RaisePropertyChanged("Code");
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
                if (value != null)
                {
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for Name", value, value.ToString());
                }
                _isChanged |= _name != value;
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                if (value != null)
                {
                    // The setting value shares the 32-character cap: a 33-character value throws
                    // ArgumentOutOfRangeException and the previous value, flag and listeners stay
                    // as they were. Null clears the value without error.
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for Value", value, value.ToString());
                }
                _isChanged |= _value != value;
                _value = value;
                RaisePropertyChanged("Value");
            }
        }

        public string Remark
        {
            get
            {
                return _remark;
            }
            set
            {
                if (value != null)
                {
                    // The remark is also capped at 32 characters, so callers must shorten longer
                    // notes before assigning them.
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }
                _isChanged |= _remark != value;
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        /// <summary>
        /// This setter sets IsChanged when a differing value is stored.
        /// </summary>
        public int? Islink
        {
            get
            {
                return _is_link;
            }
            set
            {
                // Example: with Islink at 1, assigning 1 keeps the flag as it was, while assigning
                // null or 0 sets it. It is an int?, so values other than 0 and 1 are also
                // accepted.
                _isChanged |= _is_link != value;
                _is_link = value;
                RaisePropertyChanged("Islink");
            }
        }

        public string IsVisible
        {
            get
            {
                return _is_visible;
            }
            set
            {
                if (value != null)
                {
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for IsVisible", value, value.ToString());
                }
                _isChanged |= _is_visible != value;
                _is_visible = value;
                RaisePropertyChanged("IsVisible");
            }
        }

        /// <summary>
        /// Once true it stays true, because nothing in this class resets it, so an edited instance
        /// remains changed for its lifetime.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }

        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        public void MarkAsDeleted()
        {
            // Setting _isChanged as well makes a deleted entry count as changed even if none of
            // its properties were altered.
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
