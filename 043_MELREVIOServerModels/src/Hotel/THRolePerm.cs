/*
 * Holds one record pairing a role code with a permission code for a hotel, together with creator,
 * create time, user id, Run and IsLinkRole values. Setters follow the same pattern as the role and
 * permission models: reject over-long strings, OR a difference test into _isChanged, store, then
 * call RaisePropertyChanged. MarkAsDeleted sets both flags together. Equals and GetHashCode are
 * not overridden here, so equality and hashing come from BaseViewModel or object rather than from
 * Id.
 */
namespace MELREVIO.Server.Models.Hotel
{
    using System;
    using MELREVIO.Shared.BaseModel;

    [Serializable]
    public class THRolePerm : BaseViewModel
    {
        /// <summary>
        /// Sticky: setters only OR into it, and MarkAsDeleted sets it to true.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        private long? _id;
        private string _hotel_code;
        private string _role_code;
        private string _perm_code;
        private DateTime? _create_time;
        private string _creater;
        private int? _run;
        private string _remark;
        private string _userid;
        private short? _is_link_role;
        /// <summary>
        /// All fields start null, so a new link carries no codes and is not yet marked changed.
        /// </summary>
        public THRolePerm()
        {
            this._id = null;
            this._hotel_code = null;
            this._role_code = null;
            this._perm_code = null;
            this._create_time = null;
            this._creater = null;
            this._run = null;
            this._remark = null;
            this._userid = null;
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
                // Null to 0 flags a change through the HasValue comparison even though
                // GetValueOrDefault gives 0 on both sides.
                this._isChanged |= !this._id.GetValueOrDefault().Equals(value.GetValueOrDefault()) || !this._id.HasValue.Equals(value.HasValue);
                this._id = value;
                RaisePropertyChanged("Id");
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
                // Same presence-plus-value test as Id, applied to a short?.
                this._isChanged |= !this._is_link_role.GetValueOrDefault().Equals(value.GetValueOrDefault()) || !this._is_link_role.HasValue.Equals(value.HasValue);
                this._is_link_role = value;
                RaisePropertyChanged("IsLinkRole");
            }
        }
        public Int32? Run
        {
            get
            {
                return this._run;
            }
            set
            {
                // No range check: any int or null is stored. Example: 0 to 0 adds nothing, while
                // null to 0 flags a change.
                this._isChanged |= !this._run.GetValueOrDefault().Equals(value.GetValueOrDefault()) || !this._run.HasValue.Equals(value.HasValue);
                this._run = value;
                RaisePropertyChanged("Run");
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
                // The limit here is 64 characters, while THRole and THPermission allow 32. A
                // 40-character hotel code is stored here but throws there.
                if (value != null && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }

                this._isChanged |= this._hotel_code != value;
                this._hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }
        public string UserId
        {
            get
            {
                return this._userid;
            }
            set
            {
                // Checked before the field or flag changes, so a 65-character value throws and
                // leaves the old one in place.
                if (value != null && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for UserId", value, value.ToString());
                }

                this._isChanged |= this._userid != value;
                this._userid = value;
                RaisePropertyChanged("UserId");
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
                // The 32-character limit matches THRole.RoleCode, so any role code that model
                // accepts fits here.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for RoleCode", value, value.ToString());
                }

                this._isChanged |= this._role_code != value;
                this._role_code = value;
                RaisePropertyChanged("RoleCode");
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
                if (value != null && value.Length > 512)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }

                this._isChanged |= this._remark != value;
                this._remark = value;
                RaisePropertyChanged("Remark");
            }
        }
        public string PermCode
        {
            get
            {
                return this._perm_code;
            }
            set
            {
                // The 32-character limit matches THPermission.PermCode.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for PermCode", value, value.ToString());
                }

                this._isChanged |= this._perm_code != value;
                this._perm_code = value;
                RaisePropertyChanged("PermCode");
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
                // Either a switch between null and non-null, or two present times whose ticks
                // differ. Short-circuiting keeps Value from being read on a null.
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

        /// <summary>
        /// Sets both flags without raising a property notification.
        /// </summary>
        public void MarkAsDeleted()
        {
            this._isDeleted = true;
            this._isChanged = true;
        }
    }
}
