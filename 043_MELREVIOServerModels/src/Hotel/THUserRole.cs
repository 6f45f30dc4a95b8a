/*
 * Holds one record linking a user, a role and a hotel code, with an id, a creation time, a
 * creator, a remark and a nullable link flag, for data binding and serialization. Every setter
 * raises a change notification, and the string setters first reject values over a fixed length.
 * The setters and MarkAsDeleted feed one shared changed flag, which callers read through
 * IsChanged. Equality and hashing use only the id.
 */
using System;

namespace MELREVIO.Server.Models.Hotel
{
    using MELREVIO.Shared.BaseModel;

    [Serializable]
    public sealed class THUserRole : BaseViewModel
    {
        #region fields
		#region private fields
		/// <summary>
		/// Set by any setter that stores a different value and by MarkAsDeleted. Nothing in this
		/// class clears it, so it records whether anything changed since construction.
		/// </summary>
		private bool _isChanged;
		private bool _isDeleted;
		private long? _id;
		private string _hotel_code;
		private string _user_id;
		private string _role_code;
		private DateTime? _create_time;
		private string _creater;
		private string _remark;
        private short? _is_link_role;

		#endregion
		#endregion

		#region constructors
		/// <summary>
		/// Both flags stay false, so a new instance reports neither changed nor deleted.
		/// </summary>
		public THUserRole()
		{
			_id = default(long?);
			_hotel_code = null;
			_user_id = null;
			_role_code = null;
			_create_time = default(DateTime?);
			_creater = null;
			_remark = null;
            _is_link_role = default(short?);
		}
		#endregion

		#region public member functions
		#region public properties
		#region Id
		public long? Id
		{
			get{ return _id ;}
			set
			{
				// The OR keeps the flag set once it is raised, so assigning 5 and then the
				// original id again still reports a change. The notification fires even when the
				// new value equals the old one.
				_isChanged |= _id != value;_id = value;
				RaisePropertyChanged("Id");
			}
		}
        #endregion

        #region IsLinkRole
        public short? IsLinkRole
        {
            get { return _is_link_role; }
            set
            {
                _isChanged |= _is_link_role != value; _is_link_role = value;
                RaisePropertyChanged("IsLinkRole");
            }
        }
        #endregion

        #region HotelCode
		public string HotelCode
		{
			get{ return _hotel_code ;}
			set
			{
                // The check runs before any state changes, so a 65-character code throws and
                // leaves the field and the flag as they were. Null passes the check and is stored.
                if (value != null && value.Length > 64) throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
				_isChanged |= _hotel_code != value;_hotel_code = value;
				RaisePropertyChanged("HotelCode");
			}
		}
		#endregion

		#region UserId
		public string UserId
		{
			get{ return _user_id ;}
			set
			{
                if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for UserId", value, value.ToString());
				_isChanged |= _user_id != value;_user_id = value;
				RaisePropertyChanged("UserId");
			}
		}
		#endregion

		#region RoleCode
		public string RoleCode
		{
			get{ return _role_code ;}
			set
			{
                if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for RoleCode", value, value.ToString());
				_isChanged |= _role_code != value;_role_code = value;
				RaisePropertyChanged("RoleCode");
			}
		}
		#endregion

		#region CreateTime
		public DateTime? CreateTime
		{
			get{ return _create_time ;}
			set
			{
				_isChanged |= _create_time != value;_create_time = value;
				RaisePropertyChanged("CreateTime");
			}
		}
		#endregion

		#region Creater
		public string Creater
		{
			get{ return _creater ;}
			set
			{
                if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
				_isChanged |= _creater != value;_creater = value;
				RaisePropertyChanged("Creater");
			}
		}
		#endregion

		#region Remark
		public string Remark
		{
			get{ return _remark ;}
			set
			{
                if (value != null && value.Length > 512) throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
				_isChanged |= _remark != value;_remark = value;
				RaisePropertyChanged("Remark");
			}
		}
		#endregion

		#region IsChanged
		public bool IsChanged
		{
			get{ return _isChanged ;}
		}
		#endregion

		#region IsDeleted
		public bool IsDeleted
		{
			get{ return _isDeleted;}
		}

		/// <summary>
		/// This also sets the changed flag, so a deletion counts as a change even when no property
		/// was edited.
		/// </summary>
		public void MarkAsDeleted()
		{
			_isDeleted = true;
			_isChanged = true;
		}
		#endregion

		#endregion

		#region public functions
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(this, obj))
			{
				return true;
			}
			if (obj == null || obj.GetType() != GetType())
			{
				return false;
			}
			THUserRole instance = (THUserRole)obj;
			if (instance == null)   return false;
			// Only the id is compared, so two instances whose ids are both null are equal whatever
			// their other fields hold.
			if ( _id != instance.Id )   return false;
			return true;
		}

		public override int GetHashCode()
		{
			int result = 57;
			// A null id hashes to 0, which gives a result of 0, and id 1 gives 27 * 57 * 1 = 1539.
			// Equal ids always give equal hashes, which matches Equals.
			result = 27 * result * _id.GetHashCode();
			return result;
		}
		#endregion

		#endregion



    }
}
