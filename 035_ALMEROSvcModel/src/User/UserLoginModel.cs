/*
 * Holds a logged-in user's profile, role permissions, hotel and site lists, and session details as
 * one serializable data object, and records whether any tracked value has been altered. Most
 * setters fold an inequality test into a nullable change flag with `|=`, so the flag stays null
 * until a setter receives a differing value and then stays true. Several string setters enforce
 * maximum lengths and throw before touching either the field or the flag. List getters create an
 * empty list on first read, and MarkAsDeleted forces both status flags to true.
 */
using System;
using System.Collections.Generic;
using MELREVIO.Server.Models.Hotel;
using ALMERO.SvcModel.Dining;

namespace ALMERO.SvcModel.User
{
	/// <summary>
	/// Because the class is Serializable and no field is excluded, runtime serialization writes
	/// every field, including _password and both status flags.
	/// </summary>
	[Serializable]
	public sealed class UserLoginModel
	{
		#region Member Variables
		
		/// <summary>
		/// Lifted bool? OR gives null | false = null, null | true = true and true | anything =
		/// true, so this flag is null, meaning no differing value assigned yet, or true; nothing in
		/// the class sets it back to false.
		/// </summary>
		private bool? _isChanged;
		/// <summary>
		/// Assigned only by MarkAsDeleted; until then it stays null.
		/// </summary>
		private bool? _isDeleted;

		private long? _id;
		private string _link_code;
		private string _hotel_code;
		private string _dept_code;
		private string _dept_name;
		private string _user_id;
		private string _password;
		private string _name;
		private short? _sex;
		private DateTime? _birthday;
		private short? _forbidden;
		private short? _salesman;
		private string _position_id;
		private string _empl_name;
		private string _fingerprint;
		private string _mobile;
		private string _empl_no;
		private DateTime? _create_time;
		private string _remark;
        /// <summary>
        /// The three list fields are created on demand by their getters, so callers reading through
        /// the properties never see null.
        /// </summary>
        private List<RolePermAndPermissionModel> _rolePerms;

        private List<THHotel> _hHotels;

        private List<BusinessSiteInfoModel> _businessSiteInfoList;

        private string _result;

        private Int64? _sessionInvalidTime;

        private string _loginTime;

        private string _ip;

        private string _qly_hotel_code;
        private int? _isLink;

		private float? _discount_lower_limit;
		private short? _allow_manual_price;
		private string _ret_str;
		private int? _max_male_amount;
		private short? _is_cy;

		private short? _is_pms;
		#endregion
		
		#region Constructors

        /// <summary>Initializes a new instance of the UserLoginModel class.</summary>
		public UserLoginModel() 
		{
			// These assignments only restate the default nulls; _rolePerms, _isChanged and
			// _isDeleted are left at their defaults, so a new instance reports IsChanged and
			// IsDeleted as null.
			_id = null;
			_link_code = null;
			_hotel_code = null;
			_dept_code = null;
			_dept_name = null;
			_user_id = null;
			_password = null;
			_name = null;
			_sex = null;
			_birthday = null;
			_forbidden = null;
			_salesman = null;
			_position_id = null;
			_empl_name = null;
			_fingerprint = null;
			_mobile = null;
			_empl_no = null;
			_create_time = null;
			_remark = null;
            _businessSiteInfoList = null;
            _hHotels = null;
            _result = null;
            _sessionInvalidTime = null;
            _isLink = null;
            _max_male_amount = null;
            _qly_hotel_code = null;
			_discount_lower_limit = null;
			_allow_manual_price = null;
			_ret_str = null;
			_is_cy = null;
			_is_pms =null;
		}
		
		#endregion
		
		#region Public Properties

        public string RetStr
        {
            get { return _ret_str; }
            set
            {
                // String inequality compares by value, so assigning "OK" over an existing "OK"
                // leaves the flag as it was, while assigning null over "OK" sets it to true.
                _isChanged |= (_ret_str != value);
                _ret_str = value;
            }
        }

        /// <summary>
        /// 是否跳转登录
        /// </summary>
        public int? IsLink
        {
            get { return _isLink; }
            // No change tracking here, as with Result, LoginTime, QlyHotelCode and Ip, so these
            // values can be set without making IsChanged true.
            set { _isLink = value; }
        }

        /// <summary>
        /// 最大男宾入住数
        /// </summary>
        public int? MaxMaleAmount
        {
            get { return _max_male_amount; }
            set
            {
                // Nullable comparison treats null and 0 as different, so setting 0 on a fresh
                // instance makes IsChanged true.
                _isChanged |= (_max_male_amount != value);
                _max_male_amount = value;
            }
        }

        /// <summary>
        /// 登录session 时间
        /// </summary>
		public Int64? SessionInvalidTime
		{
		  get { return _sessionInvalidTime; }
		  set 
			{
			  _isChanged |= (_sessionInvalidTime != value);
						_sessionInvalidTime = value;
			}
		}
	
        /// <summary>
        /// 酒店业态分店集合
        /// </summary>
        public List<BusinessSiteInfoModel> BusinessSiteInfoList 
        {
            // The lazily created list is stored without touching the flag, and items added to it
            // later never affect IsChanged, since only the setter compares.
            get { return _businessSiteInfoList ?? (_businessSiteInfoList = new List<BusinessSiteInfoModel>()); }
	set
			{
				// The comparison is by reference: assigning a new list with the same contents
				// still counts as a change, while assigning the same instance does not.
				_isChanged |= (this._businessSiteInfoList != value);
						this._businessSiteInfoList = value;
			}
	
        }
        
        /// <summary>
        /// 角色权限集合
        /// </summary>
        public List<RolePermAndPermissionModel> RolePerms 
        {
            get { return _rolePerms ?? (_rolePerms = new List<RolePermAndPermissionModel>()); }
            set
            {
                _isChanged |= (this._rolePerms != value);
                this._rolePerms = value;
            }
        
        }

        /// <summary>
        /// 酒店集合
        /// </summary>
        public List<THHotel> HHotels
        {
            get { return _hHotels ?? (_hHotels = new List<THHotel>()); }
            set
            {
                _isChanged |= (this._hHotels != value);
                this._hHotels = value;
            }
        
        }

        /// <summary>
        /// 查询结果
        /// </summary>
        public string Result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// 登录时间
        /// </summary>
        public string LoginTime
        {
            get { return _loginTime; }
            set { _loginTime = value; }
        }

        public string QlyHotelCode
        {
            get { return _qly_hotel_code; }
            set { _qly_hotel_code = value; }
        }

        /// <summary>
        /// 登录IP
        /// </summary>
        public string Ip
        {
            get { return _ip; }
            set { _ip = value; }
        }

        public long? Id
        {
            get { return _id; }
            set
            {
                _isChanged |= (_id != value);
                _id = value;
            }
        }
        public string LinkCode
        {
            get { return _link_code; }
            set
            {
                _isChanged |= (_link_code != value);
                _link_code = value;
            }
        }
        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                // Null passes the check; a 32-character code is accepted and a 33-character one
                // throws before the flag update, leaving the field and IsChanged as they were.
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());

                _isChanged |= (_hotel_code != value);
                _hotel_code = value;
            }
        }
		public string DeptCode
		{
			get { return _dept_code; }
			set
			{
				// Same 32-character ceiling as HotelCode, UserId, Name and EmplNo.
				if( value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for DeptCode", value, value.ToString());
				
				_isChanged |= (_dept_code != value); _dept_code = value;
			}
		}

        public string DeptName
        {
            get { return _dept_name; }
            set
            {
                _isChanged |= (_dept_name != value);
                _dept_name = value;
            }
        }
		public string UserId
		{
			get { return _user_id; }
			set
			{
				if( value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for UserId", value, value.ToString());
				
				_isChanged |= (_user_id != value); _user_id = value;
			}
		}
		public string Password
		{
			get { return _password; }
			set
			{
				// Up to 64 characters, twice the limit of the code and name fields.
				if( value != null && value.Length > 64)
					throw new ArgumentOutOfRangeException("Invalid value for Password", "Password exceeds 64 characters.");
				
				_isChanged |= (_password != value); _password = value;
			}
		}
		public string Name
		{
			get { return _name; }
			set
			{
				if( value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for Name", value, value.ToString());
				
				_isChanged |= (_name != value); _name = value;
			}
		}
		public Int16? Sex
		{
			get { return _sex; }
			set
			{
				_isChanged |= (_sex != value); _sex = value;
			}
		}
		public DateTime? Birthday
		{
			get { return _birthday; }
			set
			{
				// DateTime equality compares ticks and ignores Kind, so the same ticks with a
				// different Kind counts as no change.
				_isChanged |= (_birthday != value); _birthday = value;
			}
		}
		public Int16? Forbidden
		{
			get { return _forbidden; }
			set
			{
				_isChanged |= (_forbidden != value); _forbidden = value;
			}
		}
		public Int16? Salesman
		{
			get { return _salesman; }
			set
			{
				_isChanged |= (_salesman != value); _salesman = value;
			}
		}
		public string PositionId
		{
			get { return _position_id; }
			set
			{
				_isChanged |= (_position_id != value); _position_id = value;
			}
		}
		public string EmplName
		{
			get { return _empl_name; }
			set
			{
				_isChanged |= (_empl_name != value); _empl_name = value;
			}
		}
		public string Fingerprint
		{
			get { return _fingerprint; }
			set
			{
				// Fingerprint and Remark allow up to 512 characters; 513 throws.
				if( value != null && value.Length > 512)
					throw new ArgumentOutOfRangeException("Invalid value for Fingerprint", value, value.ToString());
				
				_isChanged |= (_fingerprint != value); _fingerprint = value;
			}
		}
		public string Mobile
		{
			get { return _mobile; }
			set
			{
				// Mobile has the tightest limit, 16 characters; a 17-character number throws.
				if( value != null && value.Length > 16)
					throw new ArgumentOutOfRangeException("Invalid value for Mobile", value, value.ToString());
				
				_isChanged |= (_mobile != value); _mobile = value;
			}
		}
		public string EmplNo
		{
			get { return _empl_no; }
			set
			{
				if( value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for EmplNo", value, value.ToString());
				
				_isChanged |= (_empl_no != value); _empl_no = value;
			}
		}
		public DateTime? CreateTime
		{
			get { return _create_time; }
			set
			{
				_isChanged |= (_create_time != value); _create_time = value;
			}
		}
		public string Remark
		{
			get { return _remark; }
			set
			{
				if( value != null && value.Length > 512)
					throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
				
				_isChanged |= (_remark != value); _remark = value;
			}
		}
		public Int16? IsPms
		{
			get { return _is_pms; }
			set
			{
				_isChanged |= (_is_pms != value); _is_pms = value;
			}
		}
		public Int16? IsCy
		{
			get { return _is_cy; }
			set
			{
				_isChanged |= (_is_cy != value); _is_cy = value;
			}
		}
		/// <summary>
		/// Read-only, so the flag changes only through the tracked setters and MarkAsDeleted;
		/// callers must treat null as "nothing changed", not as false.
		/// </summary>
		public bool? IsChanged
		{
			get { return _isChanged; }
		}
		public bool? IsDeleted
		{
			get { return _isDeleted; }
		}
		public Int16? AllowManualPrice
		{
			get { return _allow_manual_price; }
			set
			{
				_isChanged |= (_allow_manual_price != value); _allow_manual_price = value;
			}
		}
		public float? DiscountLowerLimit
		{
			get { return _discount_lower_limit; }
			set
			{
				// Float inequality is true for NaN against NaN, so assigning NaN over NaN still
				// makes IsChanged true.
				_isChanged |= (_discount_lower_limit != value); _discount_lower_limit = value;
			}
		}
		#endregion
		#region Methods


		/// <summary>Marks this instance for deletion.</summary>
		public void MarkAsDeleted()
		{
			// Both flags are set unconditionally and no member clears them, so a marked instance
			// stays deleted and changed.
			_isDeleted = true; 
			_isChanged = true;
		}

		#endregion
	}
}
