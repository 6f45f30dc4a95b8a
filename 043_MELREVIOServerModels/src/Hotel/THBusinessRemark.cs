/*
 * Keeps one remark entry as bounded strings, a non-nullable creation time and a nullable Id. Every
 * setter validates string length first, records a difference into a sticky change flag, stores the
 * value and then raises a property notification. MarkAsDeleted flags the instance for removal, and
 * equality and hashing go by Id alone.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    [Serializable]
    public sealed class THBusinessRemark : BaseViewModel
    {
        bool _isChanged;
        bool _isDeleted;
        private Int64? _id;
        private String _busi_code;
        private String _hotel_code;
        private String _content;
        private String _parent_code;
        private String _busi_type;
        /// <summary>
        /// The creation time is not nullable, unlike in THEmpl. An unset time is therefore
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _create_time;
        private String _creater;
        private String _remark;
 
        #region Constructors
        public THBusinessRemark()
        {
            this._id = null;
            this._busi_code = null;
            this._hotel_code = null;
            this._content = null;
            this._parent_code = null;
            this._busi_type = null;
            // new DateTime() yields DateTime.MinValue.
            this._create_time = new DateTime();
            this._creater = null;
            this._remark = null;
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
        public String BusiCode
        {
            set
            {
				// Limits differ by property: 32 characters here, 128 for Content, 16 for BusiType
				// and 256 for Remark. In each case a longer value throws before any state changes.
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for BusiCode", value, value.ToString());
                _isChanged |= _busi_code != value;
                _busi_code = value;

                RaisePropertyChanged("BusiCode");
            }

            get
            {
                return _busi_code;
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
        public String Content
        {
            set
            {
				// A 128-character Content is stored, and a 129-character one throws.
				if (value != null && value.Length > 128)
					throw new ArgumentOutOfRangeException("Invalid value for Content", value, value.ToString());
                _isChanged |= _content != value;
                _content = value;

                RaisePropertyChanged("Content");
            }

            get
            {
                return _content;
            }
        }
        public String ParentCode
        {
            set
            {
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for ParentCode", value, value.ToString());
                _isChanged |= _parent_code != value;
                _parent_code = value;

                RaisePropertyChanged("ParentCode");
            }

            get
            {
                return _parent_code;
            }
        }
        public String BusiType
        {
            set
            {
				// BusiType has the tightest limit. A 17-character value throws, while 16
				// characters or null is accepted.
				if (value != null && value.Length > 16)
					throw new ArgumentOutOfRangeException("Invalid value for BusiType", value, value.ToString());
                _isChanged |= _busi_type != value;
                _busi_type = value;

                RaisePropertyChanged("BusiType");
            }

            get
            {
                return _busi_type;
            }
        }
        public DateTime CreateTime
        {
            set
            {
                // DateTime equality compares ticks only. Two values with the same ticks but a
                // different Kind therefore count as unchanged.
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
        }
        public String Remark
        {
            set
            {
				// Remark allows 256 characters here. A 257-character value throws.
				if (value != null && value.Length > 256)
					throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                _isChanged |= _remark != value;
                _remark = value;

                RaisePropertyChanged("Remark");
            }

            get
            {
                return _remark;
            }
        }        public bool IsChanged
        {
            get { return _isChanged; }

        }
        public bool IsDeleted
        {
            get { return _isDeleted; }

        }
		
        /// <summary>
        /// Sets both flags together and raises no notification. No member here clears the delete
        /// mark.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
			
        }
        #region Object overrides
        /// <summary>
        /// Two instances match only if they have the same exact type and equal Ids, and two null
        /// Ids count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            if (obj == null || obj.GetType() != this.GetType()) return false;
            THBusinessRemark other = (THBusinessRemark) obj;
            if (other != null)
            {
                return this._id == other.Id;
            }
            return false;
        }
        public override int GetHashCode()
        {
            int hash = 57;
            // Id 5 gives 27 * 57 * 5 = 7695, and a null Id gives 0. Changing Id alters the hash.
            hash = 27 * hash * _id.GetHashCode();
            return hash;
        }
        #endregion
 
    }
}
