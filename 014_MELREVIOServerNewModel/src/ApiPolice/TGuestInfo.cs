/*
 * Represents one guest record with per-property change tracking. Each setter compares the incoming
 * value with the stored one and ORs the result into _isChanged, so the flag goes true on the first
 * real change and stays true, since no member clears it. String setters first enforce a maximum
 * length and throw ArgumentOutOfRangeException before assigning, so a rejected value leaves both
 * the field and the flag as they were. MarkAsDeleted raises both flags at once. The constructor
 * writes the fields directly rather than through the setters, so a new instance reports IsChanged
 * as false.
 */
using System;
using System.Xml.Serialization;

namespace MELREVIO.Server.NewModel.ApiPolice {
	/// <summary>
	/// Entity class which represents the table TGuestInfo.
	/// </summary>
	[Serializable]
	public sealed class TGuestInfo {
		/// <summary>
		/// Set only through |= in the setters and by MarkAsDeleted; no member resets it, so once
		/// true it stays true for the object's lifetime.
		/// </summary>
		private bool _isChanged;
		/// <summary>
		/// Set only by MarkAsDeleted; nothing in the class sets it back to false.
		/// </summary>
		private bool _isDeleted;

		/// <summary>
		/// Constructor
		/// </summary>
		public TGuestInfo() {
			// Assigning fields directly bypasses the change check, so construction leaves
			// IsChanged false; the nulls equal the field defaults anyway.
			this._id = null;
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
			this._birthday = null;
			this._credentials = null;
			this._credentialsno = null;
			this._visa_t = null;
			this._visa_no = null;
			this._pass_date = null;
			this._stay_date = null;
			this._signdepartment = null;
			this._enterdate = null;
			this._enterport = null;
			this._receiveunit = null;
			this._come = null;
			this._gotow = null;
			this._reason = null;
			this._city = null;
			this._roomno = null;
			this._photolen = null;
			this._pym = null;
			this._credit_code = null;
			this._credit_no = null;
			this._rout_time = null;
			this._rin_time = null;
			this._address = null;
			this._groupname = null;
			// Photo alone starts as an empty array, not null, so assigning null to Photo
			// afterwards counts as a change.
			this._photo = new Byte[0];
			this._memo = null;
			this._sendinfo = null;
			this._send_time = null;
			this._sta = null;
			this._type = null;
		}

		/// <summary>
		/// When the value has been changed, returns true, otherwise false.
		/// </summary>
		public bool IsChanged {
			// Read-only, so callers can observe the flag but only the setters and MarkAsDeleted
			// can raise it.
			get { return _isChanged; }
		}

		/// <summary>
		/// Returns true after calling MarkAsDeleted method.
		/// </summary>
		public bool IsDeleted {
			get { return _isDeleted; }
		}

		/// <summary>
		/// Marks this object as deleted.
		/// </summary>
		public void MarkAsDeleted() {
			// Raising _isChanged too means a deleted object reports as changed even when no
			// property was set; calling this again changes nothing.
			this._isDeleted = true;
			this._isChanged = true;
		}

		private int? _id;
		/// <summary>
		/// ID
		/// </summary>
		public int? Id {
			set {
				// Lifted comparison on int?: going from null to 5 is a change, 5 to 5 is not, and
				// 5 back to null is. Because of |=, a later equal assignment cannot clear an
				// earlier change.
				_isChanged |= (_id != value); this._id = value;
			}
			get { return _id; }
		}

		private string _persontype;
		/// <summary>
		/// PERSONTYPE
		/// </summary>
		public string Persontype {
			set {
				// Null skips the length test; any other value may be at most one character long.
				// ArgumentOutOfRangeException's three arguments fill ParamName, ActualValue and
				// Message in that order, so the label text lands in ParamName and the rejected
				// value doubles as the message.
				if (value != null && value.Length > 1) {
					throw new ArgumentOutOfRangeException("Invalid value for Persontype", value, value.ToString());
				}
				// string != compares contents, so assigning an equal string held in another
				// instance does not mark the object changed.
				_isChanged |= (_persontype != value); _persontype = value;
			}
			get { return _persontype; }
		}

		private string _dayid;
		/// <summary>
		/// DAYID
		/// </summary>
		public string Dayid {
			set {
				// Example: a 12-character value is stored; a 13-character one throws, and the old
				// value and flag stay untouched.
				if (value != null && value.Length > 12) {
					throw new ArgumentOutOfRangeException("Invalid value for Dayid", value, value.ToString());
				}
				_isChanged |= (_dayid != value); _dayid = value;
			}
			get { return _dayid; }
		}

		private string _sourceid;
		/// <summary>
		/// SOURCEID
		/// </summary>
		public string Sourceid {
			set {
				// Length counts UTF-16 code units, so a character outside the Basic Multilingual
				// Plane uses two of the 32 allowed.
				if (value != null && value.Length > 32) {
					throw new ArgumentOutOfRangeException("Invalid value for Sourceid", value, value.ToString());
				}
				_isChanged |= (_sourceid != value); _sourceid = value;
			}
			get { return _sourceid; }
		}

		private string _accnt;
		/// <summary>
		/// ACCNT
		/// </summary>
		public string Accnt {
			set {
				// Limit of 10, the same as RoomNo and CreditCode.
				if (value != null && value.Length > 10) {
					throw new ArgumentOutOfRangeException("Invalid value for Accnt", value, value.ToString());
				}
				_isChanged |= (_accnt != value); _accnt = value;
			}
			get { return _accnt; }
		}

		private string _x_sn;
		/// <summary>
		/// X_SN
		/// </summary>
		public string XSn {
			set {
				// XSn and MFn share a 40-character limit.
				if (value != null && value.Length > 40) {
					throw new ArgumentOutOfRangeException("Invalid value for XSn", value, value.ToString());
				}
				_isChanged |= (_x_sn != value); _x_sn = value;
			}
			get { return _x_sn; }
		}

		private string _m_fn;
		/// <summary>
		/// M_FN
		/// </summary>
		public string MFn {
			set {
				if (value != null && value.Length > 40) {
					throw new ArgumentOutOfRangeException("Invalid value for MFn", value, value.ToString());
				}
				_isChanged |= (_m_fn != value); _m_fn = value;
			}
			get { return _m_fn; }
		}

		private string _name;
		/// <summary>
		/// NAME
		/// </summary>
		public string Name {
			set {
				// Up to 60 characters; only Memo allows more.
				if (value != null && value.Length > 60) {
					throw new ArgumentOutOfRangeException("Invalid value for Name", value, value.ToString());
				}
				_isChanged |= (_name != value); _name = value;
			}
			get { return _name; }
		}

		private string _sex;
		/// <summary>
		/// SEX
		/// </summary>
		public string Sex {
			set {
				// A single-character column, like Persontype, VisaT, Sta and Type.
				if (value != null && value.Length > 1) {
					throw new ArgumentOutOfRangeException("Invalid value for Sex", value, value.ToString());
				}
				_isChanged |= (_sex != value); _sex = value;
			}
			get { return _sex; }
		}

		private string _nation;
		/// <summary>
		/// NATION
		/// </summary>
		public string Nation {
			set {
				// At most two characters, while PNational below allows three.
				if (value != null && value.Length > 2) {
					throw new ArgumentOutOfRangeException("Invalid value for Nation", value, value.ToString());
				}
				_isChanged |= (_nation != value); _nation = value;
			}
			get { return _nation; }
		}

		private string _p_national;
		/// <summary>
		/// P_NATIONAL
		/// </summary>
		public string PNational {
			set {
				if (value != null && value.Length > 3) {
					throw new ArgumentOutOfRangeException("Invalid value for PNational", value, value.ToString());
				}
				_isChanged |= (_p_national != value); _p_national = value;
			}
			get { return _p_national; }
		}

		private DateTime? _birthday;
		/// <summary>
		/// BIRTHDAY
		/// </summary>
		public DateTime? BirthDay {
			set {
				// DateTime? equality compares ticks only and ignores DateTimeKind, so reassigning
				// the same instant with a different Kind is not recorded as a change, though the
				// new Kind is still stored.
				_isChanged |= (_birthday != value); this._birthday = value;
			}
			get { return _birthday; }
		}

		private string _credentials;
		/// <summary>
		/// CREDENTIALS
		/// </summary>
		public string Credentials {
			set {
				if (value != null && value.Length > 2) {
					throw new ArgumentOutOfRangeException("Invalid value for Credentials", value, value.ToString());
				}
				_isChanged |= (_credentials != value); _credentials = value;
			}
			get { return _credentials; }
		}

		private string _credentialsno;
		/// <summary>
		/// CREDENTIALSNO
		/// </summary>
		public string CredentialsNo {
			set {
				// CredentialsNo and VisaNo both allow up to 20 characters.
				if (value != null && value.Length > 20) {
					throw new ArgumentOutOfRangeException("Invalid value for CredentialsNo", value, value.ToString());
				}
				_isChanged |= (_credentialsno != value); _credentialsno = value;
			}
			get { return _credentialsno; }
		}

		private string _visa_t;
		/// <summary>
		/// VISA_T
		/// </summary>
		public string VisaT {
			set {
				if (value != null && value.Length > 1) {
					throw new ArgumentOutOfRangeException("Invalid value for VisaT", value, value.ToString());
				}
				_isChanged |= (_visa_t != value); _visa_t = value;
			}
			get { return _visa_t; }
		}

		private string _visa_no;
		/// <summary>
		/// VISA_NO
		/// </summary>
		public string VisaNo {
			set {
				if (value != null && value.Length > 20) {
					throw new ArgumentOutOfRangeException("Invalid value for VisaNo", value, value.ToString());
				}
				_isChanged |= (_visa_no != value); _visa_no = value;
			}
			get { return _visa_no; }
		}

		private DateTime? _pass_date;
		/// <summary>
		/// PASS_DATE
		/// </summary>
		public DateTime? PassDate {
			set {
				// The date setters have no range check; any DateTime, including DateTime.MinValue,
				// is accepted.
				_isChanged |= (_pass_date != value); this._pass_date = value;
			}
			get { return _pass_date; }
		}

		private DateTime? _stay_date;
		/// <summary>
		/// STAY_DATE
		/// </summary>
		public DateTime? StayDate {
			set {
				_isChanged |= (_stay_date != value); this._stay_date = value;
			}
			get { return _stay_date; }
		}

		private string _signdepartment;
		/// <summary>
		/// SIGNDEPARTMENT
		/// </summary>
		public string SignDepartment {
			set {
				// SignDepartment and Reason both allow at most four characters.
				if (value != null && value.Length > 4) {
					throw new ArgumentOutOfRangeException("Invalid value for SignDepartment", value, value.ToString());
				}
				_isChanged |= (_signdepartment != value); _signdepartment = value;
			}
			get { return _signdepartment; }
		}

		private DateTime? _enterdate;
		/// <summary>
		/// ENTERDATE
		/// </summary>
		public DateTime? Enterdate {
			set {
				_isChanged |= (_enterdate != value); this._enterdate = value;
			}
			get { return _enterdate; }
		}

		private string _enterport;
		/// <summary>
		/// ENTERPORT
		/// </summary>
		public string EnterPort {
			set {
				// Up to eight characters.
				if (value != null && value.Length > 8) {
					throw new ArgumentOutOfRangeException("Invalid value for EnterPort", value, value.ToString());
				}
				_isChanged |= (_enterport != value); _enterport = value;
			}
			get { return _enterport; }
		}

		private string _receiveunit;
		/// <summary>
		/// RECEIVEUNIT
		/// </summary>
		public string ReceiveUnit {
			set {
				if (value != null && value.Length > 40) {
					throw new ArgumentOutOfRangeException("Invalid value for ReceiveUnit", value, value.ToString());
				}
				_isChanged |= (_receiveunit != value); _receiveunit = value;
			}
			get { return _receiveunit; }
		}

		private string _come;
		/// <summary>
		/// COME
		/// </summary>
		public string Come {
			set {
				if (value != null && value.Length > 40) {
					throw new ArgumentOutOfRangeException("Invalid value for Come", value, value.ToString());
				}
				_isChanged |= (_come != value); _come = value;
			}
			get { return _come; }
		}

		private string _gotow;
		/// <summary>
		/// GOTOW
		/// </summary>
		public string Gotow {
			set {
				// Come and Gotow, like ReceiveUnit, allow up to 40 characters.
				if (value != null && value.Length > 40) {
					throw new ArgumentOutOfRangeException("Invalid value for Gotow", value, value.ToString());
				}
				_isChanged |= (_gotow != value); _gotow = value;
			}
			get { return _gotow; }
		}

		private string _reason;
		/// <summary>
		/// REASON
		/// </summary>
		public string Reason {
			set {
				if (value != null && value.Length > 4) {
					throw new ArgumentOutOfRangeException("Invalid value for Reason", value, value.ToString());
				}
				_isChanged |= (_reason != value); _reason = value;
			}
			get { return _reason; }
		}

		private string _city;
		/// <summary>
		/// CITY
		/// </summary>
		public string City {
			set {
				// City allows up to six characters.
				if (value != null && value.Length > 6) {
					throw new ArgumentOutOfRangeException("Invalid value for City", value, value.ToString());
				}
				_isChanged |= (_city != value); _city = value;
			}
			get { return _city; }
		}

		private string _roomno;
		/// <summary>
		/// ROOMNO
		/// </summary>
		public string RoomNo {
			set {
				if (value != null && value.Length > 10) {
					throw new ArgumentOutOfRangeException("Invalid value for RoomNo", value, value.ToString());
				}
				_isChanged |= (_roomno != value); _roomno = value;
			}
			get { return _roomno; }
		}

		private int? _photolen;
		/// <summary>
		/// PHOTOLEN
		/// </summary>
		public int? PhotoLen {
			set {
				// No link to Photo is enforced: PhotoLen is stored as given and is not compared
				// with Photo.Length.
				_isChanged |= (_photolen != value); this._photolen = value;
			}
			get { return _photolen; }
		}

		private string _pym;
		/// <summary>
		/// PYM
		/// </summary>
		public string Pym {
			set {
				// Up to 30 characters.
				if (value != null && value.Length > 30) {
					throw new ArgumentOutOfRangeException("Invalid value for Pym", value, value.ToString());
				}
				_isChanged |= (_pym != value); _pym = value;
			}
			get { return _pym; }
		}

		private string _credit_code;
		/// <summary>
		/// CREDIT_CODE
		/// </summary>
		public string CreditCode {
			set {
				if (value != null && value.Length > 10) {
					throw new ArgumentOutOfRangeException("Invalid value for CreditCode", value, value.ToString());
				}
				_isChanged |= (_credit_code != value); _credit_code = value;
			}
			get { return _credit_code; }
		}

		private string _credit_no;
		/// <summary>
		/// CREDIT_NO
		/// </summary>
		public string CreditNo {
			set {
				// CreditNo allows 19 characters, one fewer than CredentialsNo.
				if (value != null && value.Length > 19) {
					throw new ArgumentOutOfRangeException("Invalid value for CreditNo", value, value.ToString());
				}
				_isChanged |= (_credit_no != value); _credit_no = value;
			}
			get { return _credit_no; }
		}

		private DateTime? _rout_time;
		/// <summary>
		/// ROUT_TIME
		/// </summary>
		public DateTime? RoutTime {
			set {
				_isChanged |= (_rout_time != value); this._rout_time = value;
			}
			get { return _rout_time; }
		}

		private DateTime? _rin_time;
		/// <summary>
		/// RIN_TIME
		/// </summary>
		public DateTime? RinTime {
			set {
				// No ordering is enforced between RinTime and RoutTime; either may be set alone,
				// or both may be left null.
				_isChanged |= (_rin_time != value); this._rin_time = value;
			}
			get { return _rin_time; }
		}

		private string _address;
		/// <summary>
		/// ADDRESS
		/// </summary>
		public string Address {
			set {
				// Address and GroupName share a 50-character limit.
				if (value != null && value.Length > 50) {
					throw new ArgumentOutOfRangeException("Invalid value for Address", value, value.ToString());
				}
				_isChanged |= (_address != value); _address = value;
			}
			get { return _address; }
		}

		private string _groupname;
		/// <summary>
		/// GROUPNAME
		/// </summary>
		public string GroupName {
			set {
				if (value != null && value.Length > 50) {
					throw new ArgumentOutOfRangeException("Invalid value for GroupName", value, value.ToString());
				}
				_isChanged |= (_groupname != value); _groupname = value;
			}
			get { return _groupname; }
		}

		private byte[] _photo;
		/// <summary>
		/// PHOTO
		/// </summary>
		public byte[] Photo {
			set {
				// Arrays compare by reference here, so assigning a different array with identical
				// bytes still marks a change, while editing bytes inside the stored array does
				// not. The setter keeps the caller's array, not a copy.
				_isChanged |= (_photo != value); _photo = value;
			}
			get { return _photo; }
		}

		private string _memo;
		/// <summary>
		/// MEMO
		/// </summary>
		public string Memo {
			set {
				// Memo has the largest limit, 200 characters.
				if (value != null && value.Length > 200) {
					throw new ArgumentOutOfRangeException("Invalid value for Memo", value, value.ToString());
				}
				_isChanged |= (_memo != value); _memo = value;
			}
			get { return _memo; }
		}

		private int? _sendinfo;
		/// <summary>
		/// SENDINFO
		/// </summary>
		public int? SendInfo {
			set {
				// No range check: any int or null is accepted.
				_isChanged |= (_sendinfo != value); this._sendinfo = value;
			}
			get { return _sendinfo; }
		}

		private DateTime? _send_time;
		/// <summary>
		/// SEND_TIME
		/// </summary>
		public DateTime? SendTime {
			set {
				// Set independently of SendInfo; nothing here updates one when the other changes.
				_isChanged |= (_send_time != value); this._send_time = value;
			}
			get { return _send_time; }
		}

		private string _sta;
		/// <summary>
		/// STA
		/// </summary>
		public string Sta {
			set {
				// Sta and Type accept only null, an empty string or one character.
				if (value != null && value.Length > 1) {
					throw new ArgumentOutOfRangeException("Invalid value for Sta", value, value.ToString());
				}
				_isChanged |= (_sta != value); _sta = value;
			}
			get { return _sta; }
		}

		private string _type;
		/// <summary>
		/// TYPE
		/// </summary>
		public string Type {
			set {
				if (value != null && value.Length > 1) {
					throw new ArgumentOutOfRangeException("Invalid value for Type", value, value.ToString());
				}
				_isChanged |= (_type != value); _type = value;
			}
			get { return _type; }
		}

	}
}
