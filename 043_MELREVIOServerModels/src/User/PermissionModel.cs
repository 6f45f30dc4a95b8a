/*
 * Holds one permission record (Id, code, name and remark) as a bindable model that tracks its own
 * edits. Each text setter first rejects over-long input. Every setter then ORs a "value differs"
 * test into the shared _isChanged flag, stores the value and calls RaisePropertyChanged from
 * BaseViewModel. MarkAsDeleted raises both flags at once. Equals and GetHashCode read only _id, so
 * two models with the same Id count as equal and share a hash whatever their other fields hold.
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
    public class PermissionModel : BaseViewModel
    {

        /// <summary>
        /// Sticky dirty flag. The setters only OR into it, and nothing in this class sets it back
        /// to false, so once an edit raises it the flag stays true.
        /// </summary>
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
				// Uses lifted nullable comparison. Going from null to 5 raises the flag, and
				// setting 5 again leaves it as it was. Setting the Id back to null afterwards
				// still leaves it true.
				this._isChanged = (this._isChanged || !(_id == value));
				_id = value;
				RaisePropertyChanged("Id");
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
				// Null passes. A 50-character code is kept, but a 51-character one throws before
				// any field or flag is touched, so the model stays as it was and no notification
				// is raised.
				if ((value != null) && (value.Length > 50))
				{
					throw new ArgumentOutOfRangeException("Invalid value for PermissionCode", value, value.ToString());
				}

				this._isChanged = (this._isChanged || !(_permissioncode == value));
				_permissioncode = value;
				RaisePropertyChanged("PermissionCode");
			}
		}

		private String _permissionname;
		/// <summary>
		/// LENGTH:50
		/// </summary>
		[DataMember]
		public String PermissionName
		{
			get { return _permissionname; }
			set
			{
				if ((value != null) && (value.Length > 50))
				{
					throw new ArgumentOutOfRangeException("Invalid value for PermissionName", value, value.ToString());
				}

				this._isChanged = (this._isChanged || !(_permissionname == value));
				_permissionname = value;
				RaisePropertyChanged("PermissionName");
			}
		}
		private String _remark;

		/// <summary>
		/// LENGTH:256
		/// </summary>
		[DataMember]
		public String Remark
		{
			get { return _remark; }
			set
			{
				if ((value != null) && (value.Length > 256))
				{
					throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
				}

				this._isChanged = (this._isChanged || !(_remark == value));
				_remark = value;
				RaisePropertyChanged("Remark");
			}
		}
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

            PermissionModel p = (PermissionModel)obj;

            if (p != null)
            {
				Nullable<long> valueId = this._id;
				Nullable<long> objId = p.Id;

				// Two models whose Ids are both null also compare equal here, because lifted == on
				// two nulls is true.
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

            // The Nullable hash of a null Id is 0, so every model without an Id hashes to 0. Id 1
            // gives 27 * 57 * 1 = 1539.
            hash = 27 * hash * (_id.GetHashCode());

            return hash;
        }
    }
}
