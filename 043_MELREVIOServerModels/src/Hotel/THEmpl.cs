/*
 * Keeps one employee-like record as bounded strings, a nullable creation time and a nullable Id.
 * Each setter checks length, folds any difference into a sticky change flag, stores the value and
 * then notifies listeners by property name. The flags are read-only from outside, and only setters
 * or MarkAsDeleted change them. Equality and hashing use Id alone.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    [Serializable]
    public sealed class THEmpl : BaseViewModel
    {
        bool _isChanged;
        bool _isDeleted;
        private Int64? _id;
        private String _hotel_code;
        private String _empl_code;
        private String _empl_name;
        private String _remark;
        /// <summary>
        /// Unlike THBlob and THBusinessRemark, the creation time here is nullable, so a fresh
        /// instance reports null.
        /// </summary>
        private DateTime? _create_time;
        private String _creater;
 
        #region Constructors
        public THEmpl()
        {
            this._id = null;
            this._hotel_code = null;
            this._empl_code = null;
            this._empl_name = null;
            this._remark = null;
            this._create_time = null;
            this._creater = null;
        }
        #endregion
        public Int64? Id
        {
            set
            {
                _isChanged |= _id != value;
                _id = value;

                RaisePropertyChanged("Id");
            }

            get
            {
                return _id;
            }
        }
        public String HotelCode
        {
            set
            {
				// HotelCode, EmplCode, EmplName and Creater each allow 32 characters. The 33rd
				// character causes a throw before any state changes.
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
        public String EmplCode
        {
            set
            {
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for EmplCode", value, value.ToString());
                _isChanged |= _empl_code != value;
                _empl_code = value;

                RaisePropertyChanged("EmplCode");
            }

            get
            {
                return _empl_code;
            }
        }
        public String EmplName
        {
            set
            {
				// A null name passes the check, because the length test runs only on non-null
				// values.
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for EmplName", value, value.ToString());
                _isChanged |= _empl_name != value;
                _empl_name = value;

                RaisePropertyChanged("EmplName");
            }

            get
            {
                return _empl_name;
            }
        }
        public String Remark
        {
            set
            {
				// Remark allows 512 characters.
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
        public DateTime? CreateTime
        {
            set
            {
                // Lifted comparison means null to a date counts as a change, and the same date set
                // twice does not.
                _isChanged |= _create_time != value;
                _create_time = value;

                RaisePropertyChanged("CreateTime");
            }

            get
            {
                return _create_time;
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
        }        public bool IsChanged
        {
            // With no setter, the flag cannot be reset from outside once it is true.
            get { return _isChanged; }

        }
        public bool IsDeleted
        {
            get { return _isDeleted; }

        }
		
        /// <summary>
        /// Marks the instance deleted and changed without raising a notification. No member here
        /// reverses it.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
			
        }
        #region Object overrides
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            // Requires the same exact runtime type and an equal Id, so two instances with null Ids
            // are equal.
            if (obj == null || obj.GetType() != this.GetType()) return false;
            THEmpl other = (THEmpl) obj;
            if (other != null)
            {
                return this._id == other.Id;
            }
            return false;
        }
        public override int GetHashCode()
        {
            int hash = 57;
            // Id 5 gives 27 * 57 * 5 = 7695, and a null Id gives 0. The hash changes whenever Id
            // changes.
            hash = 27 * hash * _id.GetHashCode();
            return hash;
        }
        #endregion
 
    }
}
