/*
 * Serializable user record with change tracking. Each tracked setter compares the incoming value
 * with the stored one and sets IsChanged to true when they differ. MarkAsDeleted sets both the
 * deleted and changed flags. String setters enforce maximum lengths before storing, the two list
 * properties are created empty on first read, and equality and hashing depend only on Id.
 */
using System;
using System.Collections.Generic;

namespace MELREVIO.Shared.UserCommon
{
	[Serializable]
	public sealed class StockUsersInfo
	{
		#region Private Members

		/// <summary>
		/// Both flags start null, and no member here sets them back to false, so IsChanged is
		/// either null or true.
		/// </summary>
		private bool? _isChanged;
		private bool? _isDeleted;

		private long? _id;
		private string _link_code;

		private string _hotel_code;
        private string _qly_hotel_code;
		private string _hotel_name;
		private string _name;
		private string _user_id;
		private string _password;
        private short? _forbidden;
        private int? _isLink;

        private string _site_code;
        private short? _business_source;
        private string _site_name;
        
        private List<string> _businessSiteList;
        private List<string> _rolePerms;

		#endregion

		#region Constructors

		/// <summary>
		/// These explicit nulls match the field defaults; no setter runs, so IsChanged stays null.
		/// </summary>
		public StockUsersInfo()
		{
		    _id = null;
		    _link_code = null;
		    _hotel_code = null;
		    _qly_hotel_code = null;
		    _hotel_name = null;
		    _user_id = null;
		    _password = null;
		    _name = null;
		    _forbidden = null;
		    _isLink = null;
		    _site_code = null;
		    _business_source = null;
		    _site_name = null;
            _businessSiteList = null;
            _rolePerms = null;
		}


		#endregion

		#region Public Properties

        public List<string> BusinessSiteList
        {
            get
            {
                // Reading never returns null and does not mark a change. Adding items to the
                // returned list does not set IsChanged either; only assigning a different list
                // does.
                return _businessSiteList ?? (_businessSiteList = new List<string>());
            }
            set
            {
                // This is a reference comparison, so assigning a new list with the same contents
                // still counts as a change.
                if (_businessSiteList != value)
                    _isChanged = true;
                _businessSiteList = value;
            }
        }

        public List<string> RolePerms
        {
            get
            {
                return _rolePerms ?? (_rolePerms= new List<string>());
            }
            set
            {
                if (_rolePerms!= value)
                    _isChanged = true;
                _rolePerms = value;
            }
        }

        public int? IsLink
        {
            get { return _isLink; }
            // IsLink is the only settable property that never sets IsChanged.
            set
            {
                _isLink = value;
            }
        }

		public long? Id
		{
			get { return _id; }
			set
			{
				// The assignment below runs whether or not the value differed; only the flag
				// depends on the comparison.
				if (_id != value)
					_isChanged = true;
					_id = value;
			}
		}

        public string LinkCode
        {
            get { return _link_code; }
            set
            {
                if (_link_code != value)
                    _isChanged = true;
                _link_code = value;
            }
        }

        public string SiteName
        {
            get { return _site_name; }
            set
            {
                if (_site_name != value)
                    _isChanged = true;
                _site_name = value;
            }
        }

		public string HotelCode
		{
			get { return _hotel_code; }
			set 
			{
				// Null passes the length check. A value over 32 characters throws before
				// assignment, leaving the old value and IsChanged as they were.
				if (value != null)
				{
					if (value.Length > 32)
						throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value,value.ToString());
				}
				if (_hotel_code != value)
					_isChanged = true;
					_hotel_code = value;
			}
		}
        public string QlyHotelCode
        {
            get { return _qly_hotel_code; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for QlyHotelCode", value, value.ToString());
                }
                if (_qly_hotel_code != value)
                    _isChanged = true;
                _qly_hotel_code = value;
            }
        }
		public string HotelName
		{
			get { return _hotel_name; }
			set 
			{
				if (value != null)
				{
					// HotelName allows up to 128 characters; the other code and name fields allow
					// 32.
					if (value.Length > 128)
						throw new ArgumentOutOfRangeException("Invalid value for HotelName", value,value.ToString());
				}
				if (_hotel_name != value)
					_isChanged = true;
					_hotel_name = value;
			}
		}
		public string UserId
		{
			get { return _user_id; }
			set 
			{
				if (value != null)
				{
					if (value.Length > 32)
						throw new ArgumentOutOfRangeException("Invalid value for UserId", value,value.ToString());
				}
				if (_user_id != value)
					_isChanged = true;
					_user_id = value;
			}
		}
		public string Password
		{
			get { return _password; }
			set 
			{
				if (value != null)
				{
					// The limit here is 64 characters, and unlike the other checks the exception
					// carries only a message, not the rejected value.
					if (value.Length > 64)
						throw new ArgumentOutOfRangeException("Invalid value for Password", "Password exceeds 64 characters.");
				}
				if (_password != value)
					_isChanged = true;
					_password = value;
			}
		}
		public string Name
		{
			get { return _name; }
			set 
			{
				if (value != null)
				{
					if (value.Length > 32)
						throw new ArgumentOutOfRangeException("Invalid value for Name", value,value.ToString());
				}
				if (_name != value)
					_isChanged = true;
					_name = value;
			}
		}

        public short? BusinessSource
        {
            get { return _business_source; }
            set
            {
                // Under lifted comparison two nulls are equal and null against a number differs,
                // so setting null on an already-null field marks no change.
                if ((int?)_business_source != (int?)value)
                    _isChanged = true;
                _business_source = value;
            }
        }

		public short? Forbidden
		{
			get { return _forbidden; }
			set 
			{
				if ((int?)_forbidden != (int?)value)
					_isChanged = true;
					_forbidden = value;
			}
		}

        

		public bool? IsChanged
		{
			get	{ return _isChanged; }
		}

		public bool? IsDeleted
		{
			get { return _isDeleted; }
		}

        public string SiteCode
        {
            get { return _site_code; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString());
                }
                if (_site_code != value)
                    _isChanged = true;
                _site_code = value;
            }
        }

		#endregion

		#region Public Methods

		/// <summary>
		/// Deletion is only flagged; nothing is removed, and the flag cannot be cleared.
		/// </summary>
		public void MarkAsDeleted()
		{
			this._isDeleted = true;
			this._isChanged = true;
		}
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(this, obj))
				return true;
			if (obj == null || obj.GetType() != GetType())
				return false;
			
		    var other = (StockUsersInfo)obj;

		    // Only Id is compared, so records with the same Id but different names are equal, and
		    // two records whose Id is null are equal too.
		    return _id == other.Id;
		}
		
		public override int GetHashCode()
		{
		    int hashCode = 57;
			// The Id's hash is multiplied by 27 * 57 = 1539: Id = 1 gives 1539, and a null Id
			// gives 0. Overflow wraps in the default unchecked context.
			hashCode = 27 * hashCode * _id.GetHashCode();
			return hashCode;
		}
		#endregion
	}
}
