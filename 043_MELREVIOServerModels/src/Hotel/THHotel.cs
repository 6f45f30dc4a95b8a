/*
 * Holds one hotel record as a bindable, serializable model. Each property wraps a private field.
 * Most setters first reject a string longer than a fixed limit, then record whether the value
 * differs in a sticky change flag, store it, and pass the property name to the base class's
 * RaisePropertyChanged. The constructor writes the fields directly, so a new instance starts
 * empty, with both switch properties off and no change recorded. The logo images are kept as raw
 * byte arrays and compared by reference rather than by content.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    /// <summary>
    /// The attribute opts the type into field-based runtime serialization. That covers the private
    /// change and delete flags, so formatters that honour it carry those flags along with the data.
    /// </summary>
    [global::System.Serializable]
    public class THHotel : BaseViewModel
    {

        /// <summary>
        /// The flag is sticky because each setter ORs it with the comparison, so no setter ever
        /// clears it. Example: setting Name from "A" to "B" sets it. Setting it back to "A" leaves
        /// it true, because only the comparison with the current value is checked.
        /// </summary>
        private bool _isChanged;
        /// <summary>
        /// In this class the flag is set only by MarkAsDeleted, and nothing here resets it.
        /// </summary>
        private bool _isDeleted;
        #region Default Constructor
        /// <summary>
        /// The constructor assigns fields rather than properties. As a result, no length checks
        /// run, no notices are raised, and _isChanged stays false even though every field is
        /// written. The values assigned equal the language defaults for each type.
        /// </summary>
        public THHotel()
        {
            _id = default(System.Nullable<System.Int64>);
            _link_code = null;
            _hotel_code = null;
            _name = null;
            _linkman = null;
            _tel = null;
            _fax = null;
            _address = null;
            _web_addr = null;
            _reserve_tel = null;
            _create_time = default(System.Nullable<System.DateTime>);
            _use_date = default(System.Nullable<System.DateTime>);
            _service_date = default(System.Nullable<System.DateTime>);
            _client_num = default(System.Nullable<System.Int32>);
            _regcode = null;
            _remark = null;
            _qlyhotelcode = null;
            _version_type = null;
            _version = null;
            _hotel_logo = null;
            _barcode_logo = null;
            _sms_sign = null;



            _zhhotelcode = null;


            // Both switches start off, and the constructor sets them without raising a notice.
            _is_auth_open = false;
            _is_wx_auth_open = false;


            _access_token = null;

        }
        #endregion

        #region is_wx_auth_open
        private bool _is_wx_auth_open;
        public bool IsWxAuthOpen
        {
            get
            {
                return _is_wx_auth_open;
            }
            set
            {
                // The notice is raised on every assignment, including one that repeats the current
                // value.
                _is_wx_auth_open = value;
                RaisePropertyChanged("IsWxAuthOpen");
            }
        }
        #endregion

        #region is_auth_open
        private bool _is_auth_open;
        public bool IsAuthOpen
        {
            get
            {
                return _is_auth_open;
            }
            set
            {
                _is_auth_open = value;
                RaisePropertyChanged("IsAuthOpen");
            }
        }
        #endregion

        #region zhhotelcode
        private string _zhhotelcode;
        public string Zhhotelcode
        {
            get
            {
                return _zhhotelcode;
            }
            set
            {
                // No length check applies here, so a string of any length is stored, including an
                // empty one.
                _zhhotelcode = value;
                RaisePropertyChanged("Zhhotelcode");
            }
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
                // object.Equals compares the boxed nullable values. So null against null counts as
                // equal, and assigning null to a new instance records no change. Assigning 5 to
                // that instance does record one.
                _isChanged = _isChanged || !object.Equals(_id, value);
                _id = value;
                RaisePropertyChanged("Id");
            }
        }
        #endregion

        #region sms_sign
        private string _sms_sign;
        public string SmsSign
        {
            get
            {
                return _sms_sign;
            }
            set
            {
                _sms_sign = value;
                RaisePropertyChanged("SmsSign");
            }
        }
        #endregion



        #region version_type
        private string _version_type;
        public string VersionType
        {
            get
            {
                return _version_type;
            }
            set
            {
                // The limit is 100 characters, so a 100-character string passes and a
                // 101-character one throws. The throw happens before the flag or field is touched,
                // so a rejected value leaves the object as it was and raises no notice.
                if (value != null && value.Length > 100) throw new ArgumentOutOfRangeException("Invalid value for VersionType", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_version_type, value);
                _version_type = value;
                RaisePropertyChanged("VersionType");
            }
        }
        #endregion

        #region version
        private string _version;
        public string Version
        {
            get
            {
                return _version;
            }
            set
            {
                _version = value;
                RaisePropertyChanged("Version");
            }
        }
        #endregion



        #region QlyHotelCode
        private string _qlyhotelcode;
        public string QlyHotelCode
        {
            get
            {
                return _qlyhotelcode;
            }
            set
            {
                // Length counts UTF-16 code units. A character outside the basic plane therefore
                // uses two of the 64 allowed.
                if (value != null && value.Length > 64) throw new ArgumentOutOfRangeException("Invalid value for QlyHotelCode", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_qlyhotelcode, value);
                _qlyhotelcode = value;
                RaisePropertyChanged("QlyHotelCode");
            }
        }
        #endregion

        #region LinkCode
        private string _link_code;
        public string LinkCode
        {
            get
            {
                return _link_code;
            }
            set
            {
                // This 64-character cap matches LinkCode on THLink, so a code accepted by one
                // model is accepted by the other.
                if (value != null && value.Length > 64) throw new ArgumentOutOfRangeException("Invalid value for LinkCode", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_link_code, value);
                _link_code = value;
                RaisePropertyChanged("LinkCode");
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
                // The cap here is 64, but THLog.HotelCode allows only 32. A 40-character code
                // stored here would throw if copied into a log entry.
                if (value != null && value.Length > 64) throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_hotel_code, value);
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }
        #endregion

        #region access_token
        private string _access_token;
        public string AccessToken
        {
            get
            {
                return _access_token;
            }
            set
            {
                // Null skips the length check, so assigning null clears the token. A 65-character
                // token throws.
                if (value != null && value.Length > 64) throw new ArgumentOutOfRangeException("Invalid value for AccessToken", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_access_token, value);
                _access_token = value;
                RaisePropertyChanged("AccessToken");
            }
        }
        #endregion

        #region Name
        private string _name;
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // An empty string passes the 128 limit and counts as a change from null, since
                // object.Equals(null, "") is false.
                if (value != null && value.Length > 128) throw new ArgumentOutOfRangeException("Invalid value for Name", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_name, value);
                _name = value;
                RaisePropertyChanged("Name");
            }
        }
        #endregion

        #region Linkman
        private string _linkman;
        public string Linkman
        {
            get
            {
                return _linkman;
            }
            set
            {
                // The cap is 32 characters. The same cap applies to Tel, Fax and ReserveTel.
                if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for Linkman", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_linkman, value);
                _linkman = value;
                RaisePropertyChanged("Linkman");
            }
        }
        #endregion

        #region Tel
        private string _tel;
        public string Tel
        {
            get
            {
                return _tel;
            }
            set
            {
                if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for Tel", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_tel, value);
                _tel = value;
                RaisePropertyChanged("Tel");
            }
        }
        #endregion

        #region Fax
        private string _fax;
        public string Fax
        {
            get
            {
                return _fax;
            }
            set
            {
                if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for Fax", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_fax, value);
                _fax = value;
                RaisePropertyChanged("Fax");
            }
        }
        #endregion

        #region Address
        private string _address;
        public string Address
        {
            get
            {
                return _address;
            }
            set
            {
                // Address and WebAddr share a 256-character cap.
                if (value != null && value.Length > 256) throw new ArgumentOutOfRangeException("Invalid value for Address", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_address, value);
                _address = value;
                RaisePropertyChanged("Address");
            }
        }
        #endregion

        #region WebAddr
        private string _web_addr;
        public string WebAddr
        {
            get
            {
                return _web_addr;
            }
            set
            {
                if (value != null && value.Length > 256) throw new ArgumentOutOfRangeException("Invalid value for WebAddr", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_web_addr, value);
                _web_addr = value;
                RaisePropertyChanged("WebAddr");
            }
        }
        #endregion

        #region ReserveTel
        private string _reserve_tel;
        public string ReserveTel
        {
            get
            {
                return _reserve_tel;
            }
            set
            {
                if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for ReserveTel", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_reserve_tel, value);
                _reserve_tel = value;
                RaisePropertyChanged("ReserveTel");
            }
        }
        #endregion

        #region CreateTime
        private System.Nullable<System.DateTime> _create_time;
        public System.Nullable<System.DateTime> CreateTime
        {
            get
            {
                return _create_time;
            }
            set
            {
                // The nullable DateTime comparison goes through DateTime.Equals, which compares
                // ticks and ignores Kind. A local and a UTC value with the same ticks therefore
                // count as unchanged.
                _isChanged = _isChanged || !object.Equals(_create_time, value);
                _create_time = value;
                RaisePropertyChanged("CreateTime");
            }
        }
        #endregion

        #region UseDate
        private System.Nullable<System.DateTime> _use_date;
        public System.Nullable<System.DateTime> UseDate
        {
            get
            {
                return _use_date;
            }
            set
            {
                _isChanged = _isChanged || !object.Equals(_use_date, value);
                _use_date = value;
                RaisePropertyChanged("UseDate");
            }
        }
        #endregion

        #region ServiceDate
        private System.Nullable<System.DateTime> _service_date;
        public System.Nullable<System.DateTime> ServiceDate
        {
            get
            {
                return _service_date;
            }
            set
            {
                _isChanged = _isChanged || !object.Equals(_service_date, value);
                _service_date = value;
                RaisePropertyChanged("ServiceDate");
            }
        }
        #endregion

        #region Client_num
        private System.Nullable<System.Int32> _client_num;
        public System.Nullable<System.Int32> Client_num
        {
            get
            {
                return _client_num;
            }
            set
            {
                // Replacing null with 0 counts as a change, because a boxed 0 does not equal null.
                _isChanged = _isChanged || !object.Equals(_client_num, value);
                _client_num = value;
                RaisePropertyChanged("Client_num");
            }
        }
        #endregion

        #region RegCode
        private string _regcode;
        public string RegCode
        {
            get
            {
                return _regcode;
            }
            set
            {
                // The cap is 4000 characters, the largest string limit in this model.
                if (value != null && value.Length > 4000) throw new ArgumentOutOfRangeException("Invalid value for RegCode", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_regcode, value);
                _regcode = value;
                RaisePropertyChanged("RegCode");
            }
        }
        #endregion

        #region Remark
        private string _remark;
        public string Remark
        {
            get
            {
                return _remark;
            }
            set
            {
                // Remark allows up to 1024 characters, matching Remark on THLink.
                if (value != null && value.Length > 1024) throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_remark, value);
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }
        #endregion

        #region HotelLogo
        private byte[] _hotel_logo;
        public byte[] HotelLogo
        {
            get
            {
                return _hotel_logo;
            }
            set
            {
                // The != test compares array references, not contents. A new array with identical
                // bytes marks the record changed. Editing bytes inside the current array changes
                // nothing here until the property is assigned again. Assigning the same instance
                // back still raises the notice.
                _isChanged = _isChanged || _hotel_logo != value;
                _hotel_logo = value;
                RaisePropertyChanged("HotelLogo");
            }
        }
        #endregion

        #region BarcodeLogo
        private byte[] _barcode_logo;
        public byte[] BarcodeLogo
        {
            get
            {
                return _barcode_logo;
            }
            set
            {
                // The array is stored as given, so the caller and this object share one instance.
                // Later edits by either side are visible to both.
                _isChanged = _isChanged || _barcode_logo != value;
                _barcode_logo = value;
                RaisePropertyChanged("BarcodeLogo");
            }
        }
        #endregion


        /// <summary>
        /// Sets both flags directly and raises no property notice. Calling it again has no further
        /// effect, since nothing shown clears either flag.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
