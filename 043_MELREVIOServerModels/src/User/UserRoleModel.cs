using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
	/// <summary>
	/// The ORM object for table: userrole
	/// </summary>
	[System.Serializable]
	public class UserRoleModel : BaseViewModel
	{
		/// <summary>
		/// All fields start null and IsChanged is false until a setter stores a different value.
		/// </summary>
		public UserRoleModel()
		{
			this._id = null;
			this._loginname = null;
			this._rolecode = null;
		}

		/// <summary>
		/// There are following attribute mapping for the table.
		/// Id -> id, datatype: long, length: 20
		/// LoginName -> loginname, datatype: string, length: 50
		/// RoleCode -> rolecode, datatype: string, length: 50
		/// </summary>


		#region public properties

		/// <summary>
		/// ID
		/// </summary>
		public long? Id
		{
			get
			{
				return this._id;
			}
			set
			{
				// OR-ed so the flag never goes back to false. A same-value assignment still raises
				// the change event.
				this._isChanged |= this._id != value;
				this._id = value;
				this.RaisePropertyChanged("Id");
			}
		}

		/// <summary>
		/// 用户名
		/// </summary>
		public string LoginName
		{
			get
			{
				return this._loginname;
			}
			set
			{
				if (value != null && value.Length > 50)
				{
					throw new System.ArgumentOutOfRangeException("Invalid value for LoginName", value, value.ToString());
				}
				this._isChanged |= this._loginname != value;
				this._loginname = value;
				this.RaisePropertyChanged("LoginName");
			}
		}

		/// <summary>
		/// 角色编号
		/// </summary>
		public string RoleCode
		{
			get
			{
				return this._rolecode;
			}
			set
			{
				// The role code limit of 50 matches the column. Null is allowed.
				if (value != null && value.Length > 50)
				{
					throw new System.ArgumentOutOfRangeException("Invalid value for RoleCode", value, value.ToString());
				}
				this._isChanged |= this._rolecode != value;
				this._rolecode = value;
				this.RaisePropertyChanged("RoleCode");
			}
		}

		#endregion
		
		#region Extended Properties

		public bool IsChanged
		{
			get
			{
				return this._isChanged;
			}
		}

		public bool IsDeleted
		{
			get
			{
				return this._isDeleted;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Only flags the row. The changed flag is set too, so a save pass that filters on
		/// IsChanged sees the deletion.
		/// </summary>
		public void MarkAsDeleted()
		{
			this._isDeleted = true;
			this._isChanged = true;
		}

		/* the Equals() and GetHashCode() methods are overrided to make the comparion of object */
		public override bool Equals(System.Object obj)
		{
			// Equality and hashing use Id only. Two rows with the same Id are equal even if the
			// login name or role code differ.
			if (this == obj) return true;
			if ((obj == null) || (obj.GetType() != this.GetType())) return false;

			UserRoleModel item = (UserRoleModel)obj;
			if (item != null)
			{
				return this.Id == item.Id;
			}

			return false;
		}

		public override int GetHashCode()
		{
			int hash = 57;
			hash = 27 * hash * this._id.GetHashCode();
			return hash;
		}

		#endregion

		#region private members

		private bool _isChanged = false;
		private bool _isDeleted = false;
		private long? _id;
		private string _loginname;
		private string _rolecode;

		#endregion
	}
}
