/*
 * Holds one hotel permission record as a bindable model that tracks its own edits. Each string
 * setter first rejects values over a fixed length. Every setter then ORs a difference test into
 * _isChanged, stores the value and calls RaisePropertyChanged from BaseViewModel. MarkAsDeleted
 * and the setters share _isChanged and _isDeleted, and nothing here clears either flag, so
 * IsChanged and IsDeleted report everything since construction. Equals and GetHashCode look at Id
 * alone.
 */
namespace MELREVIO.Server.Models.Hotel
{
    using System;
    using MELREVIO.Shared.BaseModel;

    [Serializable]
    public class THPermission : BaseViewModel
    {
        /// <summary>
        /// Sticky dirty flag: every setter uses |=, so once any property really changes it stays
        /// true for the life of the object. Assigning the same value again leaves it as it was.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        private long? _id;
        private string _hotel_code;
        private string _perm_code;
        private string _perm_name;
        private string _file_name;
        private string _parent_code;
        private string _remark;
        private int? _isLink;
        /// <summary>
        /// All fields start null, so a fresh instance has no Id, and IsChanged stays false until a
        /// setter sees a different value.
        /// </summary>
        public THPermission()
        {
            this._id = null;
            this._hotel_code = null;
            this._perm_code = null;
            this._perm_name = null;
            this._file_name = null;
            this._parent_code = null;
            this._remark = null;
            this._isLink = null;
        }

        public long? Id
        {
            get
            {
                return this._id;
            }
            set
            {
                // Compares value and presence separately. Null to 0 gives equal defaults (0 and 0)
                // but different HasValue, so it counts as a change; 5 to 5 adds nothing.
                this._isChanged |= !this._id.GetValueOrDefault().Equals(value.GetValueOrDefault()) || !this._id.HasValue.Equals(value.HasValue);
                this._id = value;
                RaisePropertyChanged("Id");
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
                // Checked before any field is touched, so a rejected value leaves the field and
                // _isChanged as they were. Null passes. Example: a 33-character string throws and
                // a 32-character one is stored.
                if (value != null && value.Length > 32)
                {
                    // This overload takes (paramName, actualValue, message), so the rejected
                    // string ends up as both ActualValue and Message.
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }

                // String != compares text, so a different string instance with the same characters
                // does not flag a change.
                this._isChanged |= this._hotel_code != value;
                this._hotel_code = value;
                // Raised on every successful assignment, even when the value did not change.
                RaisePropertyChanged("HotelCode");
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
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for PermCode", value, value.ToString());
                }

                this._isChanged |= this._perm_code != value;
                this._perm_code = value;
                RaisePropertyChanged("PermCode");
        }
        }
        public string PermName
        {
            get
            {
                return this._perm_name;
            }
            set
            {
                if (value != null && value.Length > 128)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for PermName", value, value.ToString());
                }

                this._isChanged |= this._perm_name != value;
                this._perm_name = value;
                RaisePropertyChanged("PermName");
            }
        }
        public string FileName
        {
            get
            {
                return this._file_name;
            }
            set
            {
                if (value != null && value.Length > 128)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for FileName", value, value.ToString());
                }

                this._isChanged |= this._file_name != value;
                this._file_name = value;
                RaisePropertyChanged("FileName");
            }
        }
        public string ParentCode
        {
            get
            {
                return this._parent_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for ParentCode", value, value.ToString());
                }

                this._isChanged |= this._parent_code != value;
                this._parent_code = value;
                RaisePropertyChanged("ParentCode");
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
        public int? IsLink
        {
            get
            {
                return this._isLink;
            }
            set
            {
                // Lifted != on int?: null to null is no change, but null to 0 is a change.
                this._isChanged |= this._isLink != value;
                this._isLink = value;
                RaisePropertyChanged("IsLink");
            }

        }
        /// <summary>
        /// Sets both flags in one step without raising a property notification. Nothing in this
        /// class returns the record to the undeleted state.
        /// </summary>
        public void MarkAsDeleted()
        {
            this._isDeleted = true;
            this._isChanged = true;
        }

        public override bool Equals(object obj)
        {
            // Reference check: obj is typed as object, so this == uses reference equality.
            if (this == obj)
            {
                return true;
            }

            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            THPermission thPermission = (THPermission)obj;
            // Lifted == on long?: two records with no Id compare equal, and a record with an Id
            // never equals one without.
            return thPermission != null && _id == thPermission.Id;
        }

        public override int GetHashCode()
        {
            int result = 57;
            // Nullable GetHashCode gives 0 for a null Id, so every record without an Id hashes to
            // 0. Id 5 gives 27 * 57 * 5 = 7695.
            result = 27 * result * _id.GetHashCode();
            return result;
        }
    }
}
