/*
 * Holds one guest-registration log record and tracks whether it has been edited or marked for
 * deletion. Each setter compares the new value with the stored one and ORs the result into a
 * shared _isChanged flag. String setters first reject values over a fixed length by throwing
 * ArgumentOutOfRangeException, which leaves both the field and the flag untouched. The constructor
 * writes the backing fields directly, so a fresh instance reports IsChanged false. No member
 * clears _isChanged or _isDeleted, so once either flag turns true it stays true for the life of
 * the object.
 */
namespace MELREVIO.Server.NewModel.ApiPolice
{
    using System;    
    /// <summary>
    /// Serializable makes the runtime serializers include private fields, so _isChanged and
    /// _isDeleted travel with the data values.
    /// </summary>
    [Serializable]
    public sealed class TGuestInfoLog
    {
        /// <summary>
        /// Sets each backing field without calling the setters, so no length check runs and the
        /// change flag stays false; apart from _photo, every assignment equals the field's default
        /// value.
        /// </summary>
        public TGuestInfoLog()
        {
            this._id = default(System.Nullable<int>)            ;
            this._persontype = null;
            this._dayid = null;
            this._sourceid = null;
            this._accnt = null;
            this._x_sn = null;
            this._m_fn = null;
            this._name = null;
            this._sex = null;
            this._nation = null;
            this._p_national = null;
            this._birthday = default(System.Nullable<System.DateTime>)            ;
            this._credentials = null;
            this._credentialsno = null;
            this._visa_t = null;
            this._visa_no = null;
            this._pass_date = default(System.Nullable<System.DateTime>)            ;
            this._stay_date = default(System.Nullable<System.DateTime>)            ;
            this._signdepartment = null;
            this._enterdate = default(System.Nullable<System.DateTime>)            ;
            this._enterport = null;
            this._receiveunit = null;
            this._come = null;
            this._gotow = null;
            this._reason = null;
            this._city = null;
            this._roomno = null;
            this._photolen = default(System.Nullable<int>)            ;
            this._pym = null;
            this._credit_code = null;
            this._credit_no = null;
            this._rout_time = default(System.Nullable<System.DateTime>)            ;
            this._rin_time = default(System.Nullable<System.DateTime>)            ;
            this._address = null;
            this._groupname = null;
            // Photo starts as a zero-length array rather than null, so its Length can be read on a
            // new instance; PhotoLen stays null and is not derived from it.
            this._photo = new System.Byte[0];
            this._memo = null;
            this._sendinfo = default(System.Nullable<int>)            ;
            this._send_time = default(System.Nullable<System.DateTime>)            ;
            this._sta = null;
            this._type = null;

        }
    
        public System.Nullable<int> Id
        {
            get { return _id; }
            set
            {
                // The |= keeps the flag set once any property changes: setting Id from null to 5
                // and back to null still leaves IsChanged true. Assigning the current value, such
                // as null over null, leaves the flag as it was.
                _isChanged |= _id != value;
                _id = value;
            }
        }
        public string Persontype
        {
            get { return _persontype; }
            set
            {
                // Null skips the length check and is accepted. Assigning null over a non-null
                // value marks the record changed, and an empty string always passes.
                if (value != null)
                {
                    // The check runs before the flag and the field are touched, so a rejected
                    // value such as "AB" throws and leaves Persontype and IsChanged as they were.
                    if(value.Length > 1)
                        throw new ArgumentOutOfRangeException("Invalid value for Persontype", value, value.ToString());
                }
                _isChanged |= _persontype != value;
                _persontype = value;
            }
        }
        public string Dayid
        {
            get { return _dayid; }
            set
            {
                if (value != null)
                {
                    // The limit applies to the whole string: a 12-character value passes, while a
                    // 13-character value throws.
                    if(value.Length > 12)
                        throw new ArgumentOutOfRangeException("Invalid value for Dayid", value, value.ToString());
                }
                _isChanged |= _dayid != value;
                _dayid = value;
            }
        }
        public string Sourceid
        {
            get { return _sourceid; }
            set
            {
                if (value != null)
                {
                    // This exception constructor takes the parameter name, the actual value and
                    // then the message, so the "Invalid value" text lands in ParamName and the
                    // rejected string itself becomes the Message.
                    if(value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for Sourceid", value, value.ToString());
                }
                _isChanged |= _sourceid != value;
                _sourceid = value;
            }
        }
        public string Accnt
        {
            get { return _accnt; }
            set
            {
                if (value != null)
                {
                    // Accnt shares its 10-character limit with RoomNo, but each is checked on its
                    // own; no setter trims input, so leading or trailing spaces count toward the
                    // limit.
                    if(value.Length > 10)
                        throw new ArgumentOutOfRangeException("Invalid value for Accnt", value, value.ToString());
                }
                _isChanged |= _accnt != value;
                _accnt = value;
            }
        }
        public string XSn
        {
            get { return _x_sn; }
            set
            {
                if (value != null)
                {
                    // Length counts UTF-16 code units, not displayed characters, for this and
                    // every other string limit in the class.
                    if(value.Length > 40)
                        throw new ArgumentOutOfRangeException("Invalid value for XSn", value, value.ToString());
                }
                _isChanged |= _x_sn != value;
                _x_sn = value;
            }
        }
        public string MFn
        {
            get { return _m_fn; }
            set
            {
                if (value != null)
                {
                    if(value.Length > 40)
                        throw new ArgumentOutOfRangeException("Invalid value for MFn", value, value.ToString());
                }
                _isChanged |= _m_fn != value;
                _m_fn = value;
            }
        }
        public string Name
        {
            get { return _name; }
            set
            {
                if (value != null)
                {
                    // Name allows 60 UTF-16 code units. A common Chinese character uses one unit,
                    // but a character outside the Basic Multilingual Plane uses two, so fewer than
                    // 60 such characters may fit.
                    if(value.Length > 60)
                        throw new ArgumentOutOfRangeException("Invalid value for Name", value, value.ToString());
                }
                _isChanged |= _name != value;
                _name = value;
            }
        }
        public string Sex
        {
            get { return _sex; }
            set
            {
                if (value != null)
                {
                    // Sex accepts at most one character; the setter checks only the length, not
                    // which character is given.
                    if(value.Length > 1)
                        throw new ArgumentOutOfRangeException("Invalid value for Sex", value, value.ToString());
                }
                _isChanged |= _sex != value;
                _sex = value;
            }
        }
        public string Nation
        {
            get { return _nation; }
            set
            {
                if (value != null)
                {
                    // Nation and Credentials cap at 2 characters and PNational at 3. The setters
                    // check length only, so any string that short is accepted whatever its
                    // content.
                    if(value.Length > 2)
                        throw new ArgumentOutOfRangeException("Invalid value for Nation", value, value.ToString());
                }
                _isChanged |= _nation != value;
                _nation = value;
            }
        }
        public string PNational
        {
            get { return _p_national; }
            set
            {
                if (value != null)
                {
                    if(value.Length > 3)
                        throw new ArgumentOutOfRangeException("Invalid value for PNational", value, value.ToString());
                }
                _isChanged |= _p_national != value;
                _p_national = value;
            }
        }
        public System.Nullable<System.DateTime> BirthDay
        {
            get { return _birthday; }
            set
            {
                // Nullable DateTime inequality compares HasValue and then ticks. DateTime equality
                // ignores Kind, so swapping a local time for a UTC time with the same ticks does
                // not mark the record changed, while any difference in time of day does.
                _isChanged |= _birthday != value;
                _birthday = value;
            }
        }
        public string Credentials
        {
            get { return _credentials; }
            set
            {
                if (value != null)
                {
                    if(value.Length > 2)
                        throw new ArgumentOutOfRangeException("Invalid value for Credentials", value, value.ToString());
                }
                _isChanged |= _credentials != value;
                _credentials = value;
            }
        }
        public string CredentialsNo
        {
            get { return _credentialsno; }
            set
            {
                if (value != null)
                {
                    // Only length is checked: a 21-character number throws, while any shorter
                    // string passes regardless of its characters.
                    if(value.Length > 20)
                        throw new ArgumentOutOfRangeException("Invalid value for CredentialsNo", value, value.ToString());
                }
                _isChanged |= _credentialsno != value;
                _credentialsno = value;
            }
        }
        public string VisaT
        {
            get { return _visa_t; }
            set
            {
                if (value != null)
                {
                    if(value.Length > 1)
                        throw new ArgumentOutOfRangeException("Invalid value for VisaT", value, value.ToString());
                }
                _isChanged |= _visa_t != value;
                _visa_t = value;
            }
        }
        public string VisaNo
        {
            get { return _visa_no; }
            set
            {
                if (value != null)
                {
                    if(value.Length > 20)
                        throw new ArgumentOutOfRangeException("Invalid value for VisaNo", value, value.ToString());
                }
                _isChanged |= _visa_no != value;
                _visa_no = value;
            }
        }
        public System.Nullable<System.DateTime> PassDate
        {
            get { return _pass_date; }
            set
            {
                // PassDate, StayDate and Enterdate are stored independently, and no order between
                // them is enforced.
                _isChanged |= _pass_date != value;
                _pass_date = value;
            }
        }
        public System.Nullable<System.DateTime> StayDate
        {
            get { return _stay_date; }
            set
            {
                _isChanged |= _stay_date != value;
                _stay_date = value;
            }
        }
        public string SignDepartment
        {
            get { return _signdepartment; }
            set
            {
                if (value != null)
                {
                    // SignDepartment and Reason cap at 4, City at 6 and EnterPort at 8. Each limit
                    // is hard-coded in its own setter, so a new limit has to be changed in that
                    // setter.
                    if(value.Length > 4)
                        throw new ArgumentOutOfRangeException("Invalid value for SignDepartment", value, value.ToString());
                }
                _isChanged |= _signdepartment != value;
                _signdepartment = value;
            }
        }
        public System.Nullable<System.DateTime> Enterdate
        {
            get { return _enterdate; }
            set
            {
                _isChanged |= _enterdate != value;
                _enterdate = value;
            }
        }
        public string EnterPort
        {
            get { return _enterport; }
            set
            {
                if (value != null)
                {
                    if(value.Length > 8)
                        throw new ArgumentOutOfRangeException("Invalid value for EnterPort", value, value.ToString());
                }
                _isChanged |= _enterport != value;
                _enterport = value;
            }
        }
        public string ReceiveUnit
        {
            get { return _receiveunit; }
            set
            {
                if (value != null)
                {
                    if(value.Length > 40)
                        throw new ArgumentOutOfRangeException("Invalid value for ReceiveUnit", value, value.ToString());
                }
                _isChanged |= _receiveunit != value;
                _receiveunit = value;
            }
        }
        public string Come
        {
            get { return _come; }
            set
            {
                if (value != null)
                {
                    // Come and Gotow each cap at 40 characters, the same limit used by
                    // ReceiveUnit, XSn and MFn.
                    if(value.Length > 40)
                        throw new ArgumentOutOfRangeException("Invalid value for Come", value, value.ToString());
                }
                _isChanged |= _come != value;
                _come = value;
            }
        }
        public string Gotow
        {
            get { return _gotow; }
            set
            {
                if (value != null)
                {
                    if(value.Length > 40)
                        throw new ArgumentOutOfRangeException("Invalid value for Gotow", value, value.ToString());
                }
                _isChanged |= _gotow != value;
                _gotow = value;
            }
        }
        public string Reason
        {
            get { return _reason; }
            set
            {
                if (value != null)
                {
                    if(value.Length > 4)
                        throw new ArgumentOutOfRangeException("Invalid value for Reason", value, value.ToString());
                }
                _isChanged |= _reason != value;
                _reason = value;
            }
        }
        public string City
        {
            get { return _city; }
            set
            {
                if (value != null)
                {
                    if(value.Length > 6)
                        throw new ArgumentOutOfRangeException("Invalid value for City", value, value.ToString());
                }
                _isChanged |= _city != value;
                _city = value;
            }
        }
        public string RoomNo
        {
            get { return _roomno; }
            set
            {
                if (value != null)
                {
                    if(value.Length > 10)
                        throw new ArgumentOutOfRangeException("Invalid value for RoomNo", value, value.ToString());
                }
                _isChanged |= _roomno != value;
                _roomno = value;
            }
        }
        public System.Nullable<int> PhotoLen
        {
            get { return _photolen; }
            set
            {
                // PhotoLen is tracked like any other value but never checked against Photo.Length,
                // so the two can disagree.
                _isChanged |= _photolen != value;
                _photolen = value;
            }
        }
        public string Pym
        {
            get { return _pym; }
            set
            {
                if (value != null)
                {
                    if(value.Length > 30)
                        throw new ArgumentOutOfRangeException("Invalid value for Pym", value, value.ToString());
                }
                _isChanged |= _pym != value;
                _pym = value;
            }
        }
        public string CreditCode
        {
            get { return _credit_code; }
            set
            {
                if (value != null)
                {
                    // CreditCode caps at 10 and CreditNo at 19; neither setter checks the format
                    // of the characters.
                    if(value.Length > 10)
                        throw new ArgumentOutOfRangeException("Invalid value for CreditCode", value, value.ToString());
                }
                _isChanged |= _credit_code != value;
                _credit_code = value;
            }
        }
        public string CreditNo
        {
            get { return _credit_no; }
            set
            {
                if (value != null)
                {
                    if(value.Length > 19)
                        throw new ArgumentOutOfRangeException("Invalid value for CreditNo", value, value.ToString());
                }
                _isChanged |= _credit_no != value;
                _credit_no = value;
            }
        }
        public System.Nullable<System.DateTime> RoutTime
        {
            get { return _rout_time; }
            set
            {
                // RoutTime and RinTime are stored independently, and the setter does not require
                // RoutTime to come after RinTime.
                _isChanged |= _rout_time != value;
                _rout_time = value;
            }
        }
        public System.Nullable<System.DateTime> RinTime
        {
            get { return _rin_time; }
            set
            {
                _isChanged |= _rin_time != value;
                _rin_time = value;
            }
        }
        public string Address
        {
            get { return _address; }
            set
            {
                if (value != null)
                {
                    if(value.Length > 50)
                        throw new ArgumentOutOfRangeException("Invalid value for Address", value, value.ToString());
                }
                _isChanged |= _address != value;
                _address = value;
            }
        }
        public string GroupName
        {
            get { return _groupname; }
            set
            {
                if (value != null)
                {
                    if(value.Length > 50)
                        throw new ArgumentOutOfRangeException("Invalid value for GroupName", value, value.ToString());
                }
                _isChanged |= _groupname != value;
                _groupname = value;
            }
        }
        public System.Byte[] Photo
        {
            get { return _photo; }
            set
            {
                // Arrays compare by reference here. Assigning a new array with the same bytes
                // marks the record changed, while writing into the existing array through the
                // getter changes the photo without setting the flag; null is also accepted.
                _isChanged |= _photo != value;
                _photo = value;
            }
        }
        public string Memo
        {
            get { return _memo; }
            set
            {
                if (value != null)
                {
                    // Memo has the largest limit, 200 characters; a 201-character note throws
                    // rather than being truncated.
                    if(value.Length > 200)
                        throw new ArgumentOutOfRangeException("Invalid value for Memo", value, value.ToString());
                }
                _isChanged |= _memo != value;
                _memo = value;
            }
        }
        public System.Nullable<int> SendInfo
        {
            get { return _sendinfo; }
            set
            {
                // SendInfo and SendTime are separate values, and setting one does not update the
                // other.
                _isChanged |= _sendinfo != value;
                _sendinfo = value;
            }
        }
        public System.Nullable<System.DateTime> SendTime
        {
            get { return _send_time; }
            set
            {
                _isChanged |= _send_time != value;
                _send_time = value;
            }
        }
        public string Sta
        {
            get { return _sta; }
            set
            {
                if (value != null)
                {
                    // Sta and Type, like Persontype and VisaT, take a single character at most.
                    if(value.Length > 1)
                        throw new ArgumentOutOfRangeException("Invalid value for Sta", value, value.ToString());
                }
                _isChanged |= _sta != value;
                _sta = value;
            }
        }
        public string Type
        {
            get { return _type; }
            set
            {
                if (value != null)
                {
                    if(value.Length > 1)
                        throw new ArgumentOutOfRangeException("Invalid value for Type", value, value.ToString());
                }
                _isChanged |= _type != value;
                _type = value;
            }
        }

        /// <summary>
        /// Read-only; nothing in this class resets it, so it stays true once any setter or
        /// MarkAsDeleted has set it.
        /// </summary>
        public bool IsChanged 
        { 
            get { return _isChanged; }
        }

        /// <summary>
        /// True only after MarkAsDeleted, and no member sets it back to false.
        /// </summary>
        public bool IsDeleted
        {
            get { return _isDeleted; }
        }
        /// <summary>
        /// Flags the record as both deleted and changed without clearing any data. The setters keep
        /// working afterwards, so values can still be edited on a deleted record.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }

        // Fields
        private bool _isChanged;
        /// <summary>
        /// Both flags start false, because bool fields default to false and the constructor does
        /// not assign them.
        /// </summary>
        private bool _isDeleted;
        /// <summary>
        /// The backing fields follow the properties one for one. Only the setters check lengths and
        /// track changes, so writing these fields directly skips both.
        /// </summary>
        private System.Nullable<int> _id;
        private string _persontype;
        private string _dayid;
        private string _sourceid;
        private string _accnt;
        private string _x_sn;
        private string _m_fn;
        private string _name;
        private string _sex;
        private string _nation;
        private string _p_national;
        private System.Nullable<System.DateTime> _birthday;
        private string _credentials;
        private string _credentialsno;
        private string _visa_t;
        private string _visa_no;
        private System.Nullable<System.DateTime> _pass_date;
        private System.Nullable<System.DateTime> _stay_date;
        private string _signdepartment;
        private System.Nullable<System.DateTime> _enterdate;
        private string _enterport;
        private string _receiveunit;
        private string _come;
        private string _gotow;
        private string _reason;
        private string _city;
        private string _roomno;
        private System.Nullable<int> _photolen;
        private string _pym;
        private string _credit_code;
        private string _credit_no;
        private System.Nullable<System.DateTime> _rout_time;
        private System.Nullable<System.DateTime> _rin_time;
        private string _address;
        private string _groupname;
        /// <summary>
        /// The setter stores the caller's array reference as is, so later writes by the caller into
        /// that array appear here.
        /// </summary>
        private System.Byte[] _photo;
        private string _memo;
        private System.Nullable<int> _sendinfo;
        private System.Nullable<System.DateTime> _send_time;
        private string _sta;
        private string _type;
    }
}
