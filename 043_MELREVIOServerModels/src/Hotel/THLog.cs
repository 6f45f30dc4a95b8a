/*
 * Holds one log entry as a sealed, bindable, serializable model. The entry records a request
 * address and URL, session, user, scope and object identifiers, version text and a creation time.
 * Setters cap most strings at 32 characters (16 for the address, 256 for the URL), record a sticky
 * change flag and raise a notice through the base class. The change and delete flags are exposed
 * read-only. Equality and hashing go by Id alone, so two entries with the same Id match in Equals
 * and produce the same hash.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    [global::System.Serializable]
    public sealed class THLog : BaseViewModel
    {

        private bool _isChanged;
        private bool _isDeleted;
        #region Default Constructor
        public THLog()
        {
            // CreateTime is non-nullable and starts at DateTime's default value. Every other field
            // starts null.
            _id = default(System.Nullable<System.Int64>);
            _hotel_code = null;
            _object_id = null;
            _object_title = null;
            _request_ip = null;
            _request_url = null;
            _sessionid = null;
            _user_id = null;
            _user_name = null;
            _scope_id = null;
            _scope_title = null;
            _version = null;
            _create_time = default(System.DateTime);
        }
        #endregion



        #region Id
        private System.Nullable<System.Int64> _id;
        public System.Nullable<System.Int64> Id
        {
            get
            {
                return _id;
            }
            set
            {
                // The boxed nullable comparison treats null and null as equal, so re-assigning
                // null to a new entry records no change.
                _isChanged = _isChanged || !object.Equals(_id, value);
                _id = value;
                RaisePropertyChanged("Id");
            }
        }
        #endregion

        #region HotelCode
        private string _hotel_code;
        public string HotelCode
        {
            get
            {
                return _hotel_code;
            }
            set
            {
                // The cap here is 32 characters, half of what THHotel.HotelCode allows. A hotel
                // code of 33 to 64 characters throws when assigned here.
                if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_hotel_code, value);
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }
        #endregion

        #region ObjectId
        private string _object_id;
        public string ObjectId
        {
            get
            {
                return _object_id;
            }
            set
            {
                if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for ObjectId", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_object_id, value);
                _object_id = value;
                RaisePropertyChanged("ObjectId");
            }
        }
        #endregion

        #region ObjectTitle
        private string _object_title;
        public string ObjectTitle
        {
            get
            {
                return _object_title;
            }
            set
            {
                if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for ObjectTitle", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_object_title, value);
                _object_title = value;
                RaisePropertyChanged("ObjectTitle");
            }
        }
        #endregion

        #region RequestIp
        private string _request_ip;
        public string RequestIp
        {
            get
            {
                return _request_ip;
            }
            set
            {
                // The cap is 16 characters, which fits a dotted IPv4 address (at most 15). A
                // full-length IPv6 text form, up to 39 characters, throws.
                if (value != null && value.Length > 16) throw new ArgumentOutOfRangeException("Invalid value for RequestIp", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_request_ip, value);
                _request_ip = value;
                RaisePropertyChanged("RequestIp");
            }
        }
        #endregion

        #region RequestUrl
        private string _request_url;
        public string RequestUrl
        {
            get
            {
                return _request_url;
            }
            set
            {
                // The request URL allows up to 256 characters. A 257-character URL throws before
                // any state changes.
                if (value != null && value.Length > 256) throw new ArgumentOutOfRangeException("Invalid value for RequestUrl", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_request_url, value);
                _request_url = value;
                RaisePropertyChanged("RequestUrl");
            }
        }
        #endregion

        #region SessionId
        private string _sessionid;
        public string SessionId
        {
            get
            {
                return _sessionid;
            }
            set
            {
                // Session, user and scope fields each stop at 32 characters. Null is never
                // length-checked.
                if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for SessionId", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_sessionid, value);
                _sessionid = value;
                RaisePropertyChanged("SessionId");
            }
        }
        #endregion

        #region UserId
        private string _user_id;
        public string UserId
        {
            get
            {
                return _user_id;
            }
            set
            {
                if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for UserId", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_user_id, value);
                _user_id = value;
                RaisePropertyChanged("UserId");
            }
        }
        #endregion

        #region UserName
        private string _user_name;
        public string UserName
        {
            get
            {
                return _user_name;
            }
            set
            {
                if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for UserName", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_user_name, value);
                _user_name = value;
                RaisePropertyChanged("UserName");
            }
        }
        #endregion

        #region ScopeId
        private string _scope_id;
        public string ScopeId
        {
            get
            {
                return _scope_id;
            }
            set
            {
                if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for ScopeId", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_scope_id, value);
                _scope_id = value;
                RaisePropertyChanged("ScopeId");
            }
        }
        #endregion

        #region ScopeTitle
        private string _scope_title;
        public string ScopeTitle
        {
            get
            {
                return _scope_title;
            }
            set
            {
                if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for ScopeTitle", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_scope_title, value);
                _scope_title = value;
                RaisePropertyChanged("ScopeTitle");
            }
        }
        #endregion

        #region Version
        private string _version;
        public string Version
        {
            get
            {
                return _version;
            }
            set
            {
                if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for Version", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_version, value);
                _version = value;
                RaisePropertyChanged("Version");
            }
        }
        #endregion

        #region CreateTime
        private System.DateTime _create_time;
        public System.DateTime CreateTime
        {
            get
            {
                return _create_time;
            }
            set
            {
                // DateTime equality compares ticks only, so a value differing only in Kind is not
                // recorded as a change.
                _isChanged = _isChanged || !object.Equals(_create_time, value);
                _create_time = value;
                RaisePropertyChanged("CreateTime");
            }
        }
        #endregion


        /// <summary>
        /// The value becomes true after any setter assigns a differing value or after MarkAsDeleted
        /// runs. No member of this class resets it.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return _isChanged;
            }
        }
        /// <summary>
        /// The value becomes true only through MarkAsDeleted.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return _isDeleted;
            }
        }


        /// <summary>
        /// Sets the change flag as well, so a caller that checks only IsChanged still picks up
        /// deleted entries.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
        #region Equals And HashCode Overrides

        /// <summary>
        /// Checks run in order: a reference match, then an exact type match, then an Id comparison
        /// with nullable ==. Two entries with Id 7 are equal even if every other field differs. Two
        /// entries with null Ids are also equal, since null == null is true for nullable types.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            // Because the class is sealed, only another THLog passes the exact-type test.
            if (obj == null || obj.GetType() != this.GetType()) return false;
            THLog other = (THLog)obj;
            return (this.Id == other.Id);
        }

        /// <summary>
        /// The hash is 27 * 57 * Id.GetHashCode(), using unchecked int arithmetic that wraps on
        /// overflow. A null Id hashes to 0. Id 5 gives 1539 * 5 = 7695. Equal Ids always yield
        /// equal hashes, which keeps this consistent with Equals. Changing Id while the entry sits
        /// in a hash set or dictionary key leaves it filed under the old hash.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 57;
            hash = 27 * hash * this.Id.GetHashCode();
            return hash;
        }
        #endregion

    }
}
