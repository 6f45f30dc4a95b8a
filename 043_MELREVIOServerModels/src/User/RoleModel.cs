/*
 * Holds one role record (Id, code, name, creation time and creator) as a bindable model that
 * tracks its own edits. Text setters reject strings over 50 characters before touching any state.
 * Each setter then ORs its own "changed" test into _isChanged, stores the value and calls
 * RaisePropertyChanged. MarkAsDeleted raises both flags together. Equals and GetHashCode depend on
 * _id alone, so equality follows the Id and not the other fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.Linq.SqlClient;
using System.Runtime.Serialization;
using System.ServiceModel;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    [Serializable]
    public class RoleModel : BaseViewModel
    {

        private bool _isChanged;
        /// <summary>
        /// indicates if any changes are made this entity
        /// </summary>
        [DataMember]
        public bool IsChanged
        {
            get { return _isChanged; }
            // The setter is private, so outside code can only read the flag. It rises only through
            // the property setters or MarkAsDeleted.
            private set { _isChanged = value; }
        }

        private bool _isDeleted;
        /// <summary>
        /// indicates if this entity is deleted.
        /// </summary>
        [DataMember]
        public bool IsDeleted
        {
            get { return _isDeleted; }
            private set { _isDeleted = value; }
        }
		private Nullable<long> _id;
		[DataMember]
		public Nullable<long> Id
		{
			get { return _id; }
			set
			{
				this._isChanged = (this._isChanged || !(_id == value));
				_id = value;
				RaisePropertyChanged("Id");
			}
		}

		private String _rolecode;
		/// <summary>
		/// LENGTH:50
		/// </summary>
		[DataMember]
		public String RoleCode
		{
			get { return _rolecode; }
			set
			{
				// This check runs before the flag update, so a rejected value leaves the model and
				// IsChanged untouched and raises no notification.
				if ((value != null) && (value.Length > 50))
				{
					throw new ArgumentOutOfRangeException("Invalid value for RoleCode", value, value.ToString());
				}

				this._isChanged = (this._isChanged || !(_rolecode == value));
				_rolecode = value;
				RaisePropertyChanged("RoleCode");
			}
		}

		private String _rolename;
		/// <summary>
		/// LENGTH:50
		/// </summary>
		[DataMember]
		public String RoleName
		{
			get { return _rolename; }
			set
			{
				if ((value != null) && (value.Length > 50))
				{
					throw new ArgumentOutOfRangeException("Invalid value for RoleName", value, value.ToString());
				}

				this._isChanged = (this._isChanged || !(_rolename == value));
				_rolename = value;
				RaisePropertyChanged("RoleName");
			}
		}

		private Nullable<DateTime> _createtime;
		[DataMember]
		public Nullable<DateTime> CreateTime
		{
			get { return _createtime; }
			set
			{
				// Flags a change when exactly one of old and new is null, or when both hold values
				// that differ. value.Value is read only after the nullness test has shown that
				// both sides hold a value, so clearing the time to null cannot throw. Assigning
				// the same instant again leaves the flag as it was.
				this._isChanged = (this._isChanged || (_createtime == null) != (value == null) || ((_createtime != null) && (_createtime.Value != value.Value)));
				_createtime = value;
				RaisePropertyChanged("CreateTime");
			}
		}

		private String _creater;
		/// <summary>
		/// LENGTH:50
		/// </summary>
		[DataMember]
		public String Creater
		{
			get { return _creater; }
			set
			{
				if ((value != null) && (value.Length > 50))
				{
					throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
				}

				this._isChanged = (this._isChanged || !(_creater == value));
				_creater = value;
				RaisePropertyChanged("Creater");
			}
		}

        /// <summary>
        /// Raises IsDeleted and IsChanged together without clearing any field and without a
        /// property-changed notification. Nothing in this class lowers IsDeleted again.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }

        // equality of the dataobjects are based on the data.
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            if (obj == null || obj.GetType() != this.GetType())
            {
                return false;
            }

            RoleModel p = (RoleModel)obj;

            if (p != null)
            {
				Nullable<long> valueId = this._id;
				Nullable<long> objId = p.Id;

				return (valueId == objId);
            }
            else
            {
                return false;
            }
        }

        // hashcode for this record is similar to the primay Key.
        public override int GetHashCode()
        {

            int hash = 57; // any prime

            // Depends on _id alone, matching Equals: equal Ids give equal hashes. A null Id hashes
            // to 0 because the Nullable hash of null is 0.
            hash = 27 * hash * (_id.GetHashCode());

            return hash;
        }
    }
}
