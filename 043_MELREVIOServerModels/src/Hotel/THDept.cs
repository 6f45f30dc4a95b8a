/*
 * Holds one department-like record with a nullable Id, bounded strings and a nullable Int16
 * marker. Setters track changes and raise notifications in the same pattern as the other models.
 * Unlike them, IsChanged and IsDeleted are writable here, so callers can reset or set the flags
 * directly. Equality and hashing use Id alone.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    [Serializable]
    public class THDept : BaseViewModel
    {
        bool _isChanged;
        bool _isDeleted;
        private Int64? _id;
        private String _hotel_code;
        private String _dept_code;
        private String _dept_name;
        /// <summary>
        /// ParentId is a string, whereas Id is a nullable Int64. Any link between the two is left
        /// to callers.
        /// </summary>
        private String _parent_id;
        private String _remark;
        /// <summary>
        /// This marker is a nullable Int16, and any value is stored without a check.
        /// </summary>
        private Int16? _is_group_dept;
 
        #region Constructors
        public THDept()
        {
            this._id = null;
            this._hotel_code = null;
            this._dept_code = null;
            this._dept_name = null;
            this._parent_id = null;
            this._remark = null;
            this._is_group_dept = null;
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
        public Int16? IsGroupDept
        {
            set
            {
                _isChanged |= _is_group_dept != value;
                _is_group_dept = value;

                RaisePropertyChanged("IsGroupDept");
            }

            get
            {
                return _is_group_dept;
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
        public String DeptCode
        {
            set
            {
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for DeptCode", value, value.ToString());
                _isChanged |= _dept_code != value;
                _dept_code = value;

                RaisePropertyChanged("DeptCode");
            }

            get
            {
                return _dept_code;
            }
        }
        public String DeptName
        {
            set
            {
				if (value != null && value.Length > 128)
					throw new ArgumentOutOfRangeException("Invalid value for DeptName", value, value.ToString());
                _isChanged |= _dept_name != value;
                _dept_name = value;

                RaisePropertyChanged("DeptName");
            }

            get
            {
                return _dept_name;
            }
        }
        public String ParentId
        {
            set
            {
                // Unlike the other string properties, ParentId has no length check, so a string of
                // any length is stored.
                _isChanged |= _parent_id != value;
                _parent_id = value;

                RaisePropertyChanged("ParentId");
            }

            get
            {
                return _parent_id;
            }
        }
        public String Remark
        {
            set
            {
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
			get { return _isChanged; }
			// Callers can clear the flag, for example after saving, and the next differing
			// assignment sets it again. Writing it raises no notification.
			set { this._isChanged = value; }
        }
        public bool IsDeleted
        {
			get { return _isDeleted; }
			// Setting this to false undoes MarkAsDeleted. IsChanged keeps whatever value it had.
			set { this._isDeleted = value; }
        }
		
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
			
        }
        #region Object overrides
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            // The class is not sealed, so the exact-type comparison matters: a derived instance
            // with the same Id is not equal. Two null Ids compare equal.
            if (obj == null || obj.GetType() != this.GetType()) return false;
            THDept other = (THDept) obj;
            if (other != null)
            {
                return this._id == other.Id;
            }
            return false;
        }
        public override int GetHashCode()
        {
            int hash = 57;
            // Id 5 gives 27 * 57 * 5 = 7695, and a null Id gives 0. A product that exceeds int
            // wraps in an unchecked context.
            hash = 27 * hash * _id.GetHashCode();
            return hash;
        }
        #endregion
 
    }
}
