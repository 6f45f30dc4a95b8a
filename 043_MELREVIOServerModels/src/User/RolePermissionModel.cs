/*
 * Holds one link between a role code and a permission code, with its own Id, as a bindable model
 * that tracks its own edits. Both code setters reject text over 50 characters before touching
 * state. Every setter then ORs a "value differs" test into _isChanged and calls
 * RaisePropertyChanged. Equality and hashing use only _id, so two links with the same codes but
 * different Ids are not equal.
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
    public class RolePermissionModel : BaseViewModel
    {

        private bool _isChanged;
        /// <summary>
        /// indicates if any changes are made this entity
        /// </summary>
        [DataMember]
        public bool IsChanged
        {
            get { return _isChanged; }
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
				// Setting the same Id again, including null over null, leaves the flag alone. Any
				// other value turns it on for good.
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
				if ((value != null) && (value.Length > 50))
				{
					throw new ArgumentOutOfRangeException("Invalid value for RoleCode", value, value.ToString());
				}

				// String == compares text, so assigning an equal string held in a different
				// instance raises nothing.
				this._isChanged = (this._isChanged || !(_rolecode == value));
				_rolecode = value;
				RaisePropertyChanged("RoleCode");
			}
		}

		private String _permissioncode;
		/// <summary>
		/// LENGTH:50
		/// </summary>
		[DataMember]
		public String PermissionCode
		{
			get { return _permissioncode; }
			set
			{
				if ((value != null) && (value.Length > 50))
				{
					throw new ArgumentOutOfRangeException("Invalid value for PermissionCode", value, value.ToString());
				}

				this._isChanged = (this._isChanged || !(_permissioncode == value));
				_permissioncode = value;
				RaisePropertyChanged("PermissionCode");
			}
		}

        public void MarkAsDeleted()
        {
            // This is the only way for outside code to set IsDeleted, since that setter is
            // private. It also marks the link as changed.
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

            // Requires the exact runtime type, so an instance of a subclass never equals a
            // RolePermissionModel, even with the same Id.
            if (obj == null || obj.GetType() != this.GetType())
            {
                return false;
            }

            RolePermissionModel p = (RolePermissionModel)obj;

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

            // Id 2 gives 27 * 57 * 2 = 3078, and a null Id gives 0.
            hash = 27 * hash * (_id.GetHashCode());

            return hash;
        }
    }
}
