/*
 * Holds one hotel role record with length-checked string setters, a sticky _isChanged flag, a
 * deletion mark and Id-based equality. A setter that throws changes nothing. A setter that
 * succeeds ORs in whether the value differed, stores it and calls RaisePropertyChanged. IsChanged
 * and IsDeleted expose the two flags read-only.
 */
namespace MELREVIO.Server.Models.Hotel
{
    using System;
    using MELREVIO.Shared.BaseModel;

    [Serializable]
    public class THRole : BaseViewModel
    {
        /// <summary>
        /// Only ever set to true, by a setter that sees a different value or by MarkAsDeleted, so
        /// it records any change since construction.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        private long? _id;
        private string _hotel_code;
        private string _role_code;
        private string _role_name;
        private DateTime? _create_time;
        private string _creater;
        private string _remark;
        private short? _is_link_role;
        /// <summary>
        /// Every field starts null, which makes a fresh role unchanged and without an Id.
        /// </summary>
        public THRole()
        {
            this._id = null;
            this._hotel_code = null;
            this._role_code = null;
            this._role_name = null;
            this._create_time = null;
            this._creater = null;
            this._remark = null;
            this._is_link_role = null;
        }

        public long? Id
        {
            get
            {
                return this._id;
            }
            set
            {
                // Null to 0 counts as a change because HasValue differs even though both defaults
                // are 0.
                this._isChanged |= !this._id.GetValueOrDefault().Equals(value.GetValueOrDefault()) || !this._id.HasValue.Equals(value.HasValue);
                this._id = value;
                this.RaisePropertyChanged("Id");
            }
        }
        public short? IsLinkRole
        {
            get
            {
                return this._is_link_role;
            }
            set
            {
                // Same presence-plus-value test as Id. For example, 1 to 1 adds nothing, while
                // null to 1 flags a change.
                this._isChanged |= !this._is_link_role.GetValueOrDefault().Equals(value.GetValueOrDefault()) || !this._is_link_role.HasValue.Equals(value.HasValue);
                this._is_link_role = value;
                RaisePropertyChanged("IsLinkRole");
            }
        }
        public string HotelCode
        {
            get
            {
                return this._hotel_code;
            }
            set
            {
                // Rejects before any state changes. Example: a 33-character code throws, and null
                // is accepted.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }

                this._isChanged |= this._hotel_code != value;
                this._hotel_code = value;
                RaisePropertyChanged("HotelCode");
        }
        }
        public string RoleCode
        {
            get
            {
                return this._role_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for RoleCode", value, value.ToString());
                }

                this._isChanged |= this._role_code != value;
                this._role_code = value;
                RaisePropertyChanged("RoleCode");
        }
        }
        public string RoleName
        {
            get
            {
                return this._role_name;
            }
            set
            {
                if (value != null && value.Length > 128)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for RoleName", value, value.ToString());
                }

                this._isChanged |= this._role_name != value;
                this._role_name = value;
                RaisePropertyChanged("RoleName");
            }
        }
        public DateTime? CreateTime
        {
            get
            {
                return this._create_time;
            }
            set
            {
                // A change is either a switch between null and non-null or two present times that
                // differ. The && keeps Value from being read when both sides are null.
                // DateTime.Equals compares ticks only, so the same tick count with a different
                // Kind counts as unchanged.
                this._isChanged |= this._create_time.HasValue != value.HasValue || this._create_time.HasValue && !this._create_time.Value.Equals(value.Value);
                this._create_time = value;
                RaisePropertyChanged("CreateTime");
        }
        }
        public string Creater
        {
            get
            {
                return this._creater;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
                }

                this._isChanged |= this._creater != value;
                this._creater = value;
                RaisePropertyChanged("Creater");
        }
        }
        public string Remark
        {
            get
            {
                return this._remark;
            }
            set
            {
                // Remark allows up to 512 characters, well above the 32 or 128 used by the other
                // strings here.
                if (value != null && value.Length > 512)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }

                this._isChanged |= this._remark != value;
                this._remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        public bool IsChanged
        {
            get
            {
                return this._isChanged;
            }
        }
        public bool IsDeleted
        {
            get
            {
                return this._isDeleted;
            }
        }
        /// <summary>
        /// Sets both flags without raising a property notification, and no member here clears them.
        /// </summary>
        public void MarkAsDeleted()
        {
            this._isDeleted = true;
            this._isChanged = true;
        }
        public override bool Equals(object obj)
        {
            // With obj typed as object this is a reference check.
            if (this == obj)
            {
                return true;
            }

            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            THRole thRole = (THRole)obj;
            // Lifted == on long?: two roles with null Ids are equal, and a null Id never equals a
            // present one.
            return thRole != null && _id == thRole.Id;
        }

        public override int GetHashCode()
        {
            int result = 57;
            // A null Id hashes to 0, so the result is 0. Id 3 gives 27 * 57 * 3 = 4617.
            result = 27 * result * _id.GetHashCode();
            return result;
        }
    }
}
