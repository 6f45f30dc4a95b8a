/*
 * Holds one record of nullable values keyed by a nullable 64-bit Id, for binding and persistence.
 * Every setter follows one order: it checks string length where a limit applies, records whether
 * the value differs, stores it and then calls the base class's RaisePropertyChanged with the
 * property's name. IsChanged and IsDeleted summarise what happened to the instance since
 * construction, and MarkAsDeleted sets both. Equals and GetHashCode identify an instance by its Id
 * alone.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    /// <summary>
    /// Because the class is marked serializable, the change and delete flags are written along with
    /// the data values and survive a round trip through a formatter that honours the attribute.
    /// </summary>
    [Serializable]
    public class THBankAccount : BaseViewModel
    {
        /// <summary>
        /// The flag is sticky. It turns true on the first setter call that supplies a different
        /// value, and no member here turns it false again, so restoring an original value still
        /// leaves it set.
        /// </summary>
        bool _isChanged;
        /// <summary>
        /// Only MarkAsDeleted sets this flag, and nothing in this class clears it.
        /// </summary>
        bool _isDeleted;
        private Int64? _id;
        private String _bank;
        private String _account_no;
        private String _account_name;
        private Int16? _state;
        private Int16? _is_cash_account;
        private String _creater;
        private DateTime? _create_time;
        private String _remark;
        private String _bank_code;
        private String _hotel_code;
 
        #region Constructors
        /// <summary>
        /// The constructor writes the fields directly rather than through the properties. A new
        /// instance therefore starts with IsChanged false and raises no notifications, and every
        /// value is null.
        /// </summary>
        public THBankAccount()
        {
            this._id = null;
            this._bank = null;
            this._account_no = null;
            this._state = null;
            this._account_no = null;
        	
            this._account_name = null;
            this._is_cash_account = null;
            this._creater = null;
            this._create_time = null;
            this._remark = null;
            this._bank_code = null;
            this._hotel_code = null;
        }
        #endregion
        public Int64? Id
        {
            set
            {
                // For nullable values, != is lifted. With Id null, setting 7 gives null != 7,
                // which is true, so the flag becomes true. Setting 7 again ORs false into true,
                // and the flag stays true.
                _isChanged |= _id != value;
                _id = value;

                // The notification is raised even when the value did not change. The string must
                // match the property name exactly, or bound listeners will not pick it up.
                RaisePropertyChanged("Id");
            }

            get
            {
                return _id;
            }
        }
        public String Bank
        {
            set
            {
				// The check runs before anything is stored. A 33-character value throws and leaves
				// the old value, the flag and the notification untouched, while a value of 32
				// characters or null is accepted.
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for Bank", value, value.ToString());
                _isChanged |= _bank != value;
                _bank = value;

                RaisePropertyChanged("Bank");
            }

            get
            {
                return _bank;
            }
        }
        public String AccountNo
        {
            set
            {
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for AccountNo", value, value.ToString());
                _isChanged |= _account_no != value;
                _account_no = value;

                RaisePropertyChanged("AccountNo");
            }

            get
            {
                return _account_no;
            }
        }
        public String AccountName
        {
            set
            {
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for AccountName", value, value.ToString());
                _isChanged |= _account_name != value;
                _account_name = value;

                RaisePropertyChanged("AccountName");
            }

            get
            {
                return _account_name;
            }
        }
        public Int16? State
        {
            set
            {
                // There is no range check here, so any Int16 value or null is stored.
                _isChanged |= _state != value;
                _state = value;

                RaisePropertyChanged("State");
            }

            get
            {
                return _state;
            }
        }
        public Int16? IsCashAccount
        {
            set
            {
                // This is a nullable Int16 rather than a bool. Any number is stored as given, with
                // nothing restricting it to 0 or 1.
                _isChanged |= _is_cash_account != value;
                _is_cash_account = value;

                RaisePropertyChanged("IsCashAccount");
            }

            get
            {
                return _is_cash_account;
            }
        }
        public String Creater
        {
            set
            {
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
                _isChanged |= _creater != value;
                _creater = value;

                RaisePropertyChanged("Creater");
            }

            get
            {
                return _creater;
            }
        }
        public DateTime? CreateTime
        {
            set
            {
                // With lifted comparison, going from null to a date or from a date to null counts
                // as a change. Setting the same date twice does not.
                _isChanged |= _create_time != value;
                _create_time = value;

                RaisePropertyChanged("CreateTime");
            }

            get
            {
                return _create_time;
            }
        }
        public String Remark
        {
            set
            {
				// Remark allows up to 512 characters. A 513-character value throws before any
				// state changes.
				if (value != null && value.Length > 512)
					throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                _isChanged |= _remark != value;
                _remark = value;

                RaisePropertyChanged("Remark");
            }

            get
            {
                return _remark;
            }
        }
        public bool IsChanged
        {
            // Without a setter, the flag can only become true through a property setter or
            // MarkAsDeleted.
            get { return _isChanged; }

        }
        public bool IsDeleted
        {
            get { return _isDeleted; }

        }
        public String Bankcode
        {
            set
            {
				// The property is spelled Bankcode, and the notification string must keep that
				// exact spelling. Its limit is 512 characters.
				if (value != null && value.Length > 512)
					throw new ArgumentOutOfRangeException("Invalid value for Bankcode", value, value.ToString());
                _isChanged |= _bank_code != value;
                _bank_code = value;

                RaisePropertyChanged("Bankcode");
            }

            get
            {
                return _bank_code;
            }
        }
        public String HotelCode
        {
            set
            {
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                _isChanged |= _hotel_code != value;
                _hotel_code = value;

                RaisePropertyChanged("HotelCode");
            }

            get
            {
                return _hotel_code;
            }
        }

        /// <summary>
        /// Both flags are set without touching any value or raising a notification. This class
        /// offers no way to undo the delete mark.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
			
        }
        #region Object overrides
        /// <summary>
        /// Identity rests on Id only. The exact runtime type check means a derived-class instance
        /// never equals a THBankAccount even with the same Id. Two instances whose Id is null
        /// compare equal, because lifted == treats null == null as true.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            if (obj == null || obj.GetType() != this.GetType()) return false;
            THBankAccount other = (THBankAccount) obj;
            if (other != null)
            {
                return this._id == other.Id;
            }
            return false;
        }
        public override int GetHashCode()
        {
            int hash = 57;
            // A null Id hashes to 0, so the result is 0. An Id of 5 hashes to 5, giving 27 * 57 *
            // 5 = 7695. Large products wrap around in an unchecked context. The hash follows Id,
            // so changing Id while the object is a key in a hash-based collection makes it
            // unfindable there.
            hash = 27 * hash * _id.GetHashCode();
            return hash;
        }
        #endregion
 
    }
}
