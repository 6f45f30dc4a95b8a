/*
 * Holds one record of nullable values, a long key and ten strings, as a bindable model that
 * enforces string length limits and tracks whether it was edited. Each setter first checks the
 * string length, then folds a comparison of old and new value into a sticky change flag, stores
 * the value and calls RaisePropertyChanged with the property's name. Callers set properties and
 * then read IsChanged and IsDeleted to decide what to do with the record. MarkAsDeleted sets both
 * flags, and no member here ever clears either one.
 */
using System;
using System.Collections.Generic;

using MELREVIO.Shared.BaseModel;


namespace MELREVIO.Server.Models.Room
{
    /// <summary>
    /// Serializable lets field-based serializers such as BinaryFormatter write the private fields,
    /// so _isChanged and _isDeleted travel with the values and a restored copy keeps its edit and
    /// delete state.
    /// </summary>
    [Serializable]
    public sealed class TRGlobalLockPara : BaseViewModel
    {
        /// <summary>
        /// Writes each default straight into the fields and so bypasses the setters; a new instance
        /// therefore reports IsChanged false and raises no change notifications.
        /// </summary>
        public TRGlobalLockPara()
        {
            _id = default(System.Nullable<long>);
            _hotel_code = null;
            _interface_code = null;
            _lock_serial_no = null;
            _lock_card_no = null;
            _lock_sequential_no = null;
            _lock_subcard_no = null;
            _lock_max_serial_no = null;
            _lock_max_sequential_no = null;
            _lock_max_card_no = null;
            _lock_max_subcard_no = null;
        }

        /// <summary>
        /// Sticky edit flag: setters only OR into it, so once true it stays true, even if a
        /// property is later set back to its first value.
        /// </summary>
        private bool _isChanged;
        /// <summary>
        /// Set only by MarkAsDeleted; the object keeps all its values and the deletion is only
        /// signalled through IsDeleted.
        /// </summary>
        private bool _isDeleted;

        private System.Nullable<long> _id;
        private string _hotel_code;
        private string _interface_code;
        private string _lock_serial_no;
        private string _lock_card_no;
        private string _lock_sequential_no;
        private string _lock_subcard_no;
        private string _lock_max_serial_no;
        private string _lock_max_sequential_no;
        private string _lock_max_card_no;
        private string _lock_max_subcard_no;

        public System.Nullable<long> Id
        {
            get { return _id; }
            set
            {
                // Compares both the value and HasValue, because GetValueOrDefault alone maps null
                // to 0. Going from null to 0 leaves 0 != 0 false, but HasValue differs, so it
                // counts as a change; setting 5 over 5 leaves the flag as it was.
                _isChanged = _isChanged || _id.GetValueOrDefault() != value.GetValueOrDefault() || _id.HasValue != value.HasValue;
                _id = value;
                // The notification is raised on every assignment that gets this far, also when the
                // value is unchanged and IsChanged stays false.
                RaisePropertyChanged("Id");
            }
        }

        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                // Null passes, and the limit is inclusive: a 32-character code is stored, while a
                // 33-character one throws before any field or flag is touched, so a failed
                // assignment leaves the object as it was and raises no notification.
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                // String != compares contents ordinally, so "a" to "A" is a change and so is null
                // to an empty string, while assigning an equal string built elsewhere is not.
                _isChanged = _isChanged || _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        public string InterfaceCode
        {
            get { return _interface_code; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for InterfaceCode", value, value.ToString());
                }
                _isChanged = _isChanged || _interface_code != value;
                _interface_code = value;
                RaisePropertyChanged("InterfaceCode");
            }
        }

        public string LockSerialNo
        {
            get { return _lock_serial_no; }
            set
            {
                // The lock fields allow up to 255 characters, unlike the 32 of the two codes;
                // Length counts UTF-16 units, so a character outside the Basic Multilingual Plane
                // uses two of them.
                if (value != null && value.Length > 255)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for LockSerialNo", value, value.ToString());
                }
                _isChanged = _isChanged || _lock_serial_no != value;
                _lock_serial_no = value;
                RaisePropertyChanged("LockSerialNo");
            }
        }

        public string LockCardNo
        {
            get { return _lock_card_no; }
            set
            {
                if (value != null && value.Length > 255)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for LockCardNo", value, value.ToString());
                }
                _isChanged = _isChanged || _lock_card_no != value;
                _lock_card_no = value;
                RaisePropertyChanged("LockCardNo");
            }
        }

        public string LockSequentialNo
        {
            get { return _lock_sequential_no; }
            set
            {
                if (value != null && value.Length > 255)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for LockSequentialNo", value, value.ToString());
                }
                _isChanged = _isChanged || _lock_sequential_no != value;
                _lock_sequential_no = value;
                RaisePropertyChanged("LockSequentialNo");
            }
        }

        public string LockSubcardNo
        {
            get { return _lock_subcard_no; }
            set
            {
                if (value != null && value.Length > 255)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for LockSubcardNo", value, value.ToString());
                }
                _isChanged = _isChanged || _lock_subcard_no != value;
                _lock_subcard_no = value;
                RaisePropertyChanged("LockSubcardNo");
            }
        }

        public string LockMaxSerialNo
        {
            get { return _lock_max_serial_no; }
            set
            {
                // The four Max properties keep the same 255 limit and the same rules as the
                // current values; nothing in this class compares a Max value with its current
                // counterpart, so any pair of strings is accepted.
                if (value != null && value.Length > 255)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for LockMaxSerialNo", value, value.ToString());
                }
                _isChanged = _isChanged || _lock_max_serial_no != value;
                _lock_max_serial_no = value;
                RaisePropertyChanged("LockMaxSerialNo");
            }
        }

        public string LockMaxSequentialNo
        {
            get { return _lock_max_sequential_no; }
            set
            {
                if (value != null && value.Length > 255)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for LockMaxSequentialNo", value, value.ToString());
                }
                _isChanged = _isChanged || _lock_max_sequential_no != value;
                _lock_max_sequential_no = value;
                RaisePropertyChanged("LockMaxSequentialNo");
            }
        }

        public string LockMaxCardNo
        {
            get { return _lock_max_card_no; }
            set
            {
                if (value != null && value.Length > 255)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for LockMaxCardNo", value, value.ToString());
                }
                _isChanged = _isChanged || _lock_max_card_no != value;
                _lock_max_card_no = value;
                RaisePropertyChanged("LockMaxCardNo");
            }
        }

        public string LockMaxSubcardNo
        {
            get { return _lock_max_subcard_no; }
            set
            {
                if (value != null && value.Length > 255)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for LockMaxSubcardNo", value, value.ToString());
                }
                _isChanged = _isChanged || _lock_max_subcard_no != value;
                _lock_max_subcard_no = value;
                RaisePropertyChanged("LockMaxSubcardNo");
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
            // Setting _isChanged as well means code that checks only IsChanged still sees the
            // deleted record; calling this a second time changes nothing further.
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
