using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
	/// <summary>
	/// The ORM object for table: tsuser
	/// </summary>
	[System.Serializable]
	public class UserModel : BaseViewModel
	{
		/// <summary>
		/// All fields start null, so a new instance reports IsChanged false until a setter stores a
		/// value different from the current one.
		/// </summary>
		public UserModel()
		{
			this._id = null;
			this._loginname = null;
			this._password = null;
			this._createtime = null;
			this._userenabled = null;
			this._remark = null;
			this._admin = null;
		}

		/// <summary>
		/// There are following attribute mapping for the table.
		/// Id -> id, datatype: long, length: 20
		/// LoginName -> loginname, datatype: string, length: 50
		/// Password -> password, datatype: string, length: 50
		/// CreateTime -> createtime, datatype: DateTime, length: 0
		/// UserEnabled -> userenabled, datatype: short, length: 2
		/// Remark -> remark, datatype: string, length: 256
		/// Admin -> admin, datatype: short, length: 2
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
				// The flag is OR-ed, so once true it stays true. Assigning the same value again
				// neither sets nor clears it, but the change event is still raised.
				this._isChanged |= this._id != value;
				this._id = value;
				this.RaisePropertyChanged("Id");
			}
		}

		/// <summary>
		/// 登录名
		/// </summary>
		public string LoginName
		{
			get
			{
				return this._loginname;
			}
			set
			{
				// The limit matches the 50-character column. Null passes the check and clears the
				// field.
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
		/// 密码
		/// </summary>
		public string Password
		{
			get
			{
				return this._password;
			}
			set
			{
				if (value != null && value.Length > 50)
				{
					throw new System.ArgumentOutOfRangeException("Invalid value for Password", "Password exceeds 50 characters.");
				}
				this._isChanged |= this._password != value;
				this._password = value;
				this.RaisePropertyChanged("Password");
			}
		}

		/// <summary>
		/// 创建日期
		/// </summary>
		public DateTime? CreateTime
		{
			get
			{
				return this._createtime;
			}
			set
			{
				this._isChanged |= this._createtime != value;
				this._createtime = value;
				this.RaisePropertyChanged("CreateTime");
			}
		}
        /// <summary>
        /// 登录时间
        /// </summary>
        public string LoginTime
        {
            get
            {
                return this._loginTime;
            }
            set
            {
                // Unlike the mapped columns, this setter leaves IsChanged alone, so login time and
                // Ip never count as edits to the record.
                this._loginTime = value;
                this.RaisePropertyChanged("LoginTime");
            }
        }
        /// <summary>
        /// 登陆IP
        /// </summary>
        public string Ip
        {
            get
            {
                return this._ip;
            }
            set
            {
                this._ip = value;
                this.RaisePropertyChanged("Ip");
            }
        }
		/// <summary>
		/// 是否启用: 1启用，0停用
		/// </summary>
		public short? UserEnabled
		{
			get
			{
				return this._userenabled;
			}
			set
			{
				this._isChanged |= this._userenabled != value;
				this._userenabled = value;
				this.RaisePropertyChanged("UserEnabled");
			}
		}

		/// <summary>
		/// 备注
		/// </summary>
		public string Remark
		{
			get
			{
				return this._remark;
			}
			set
			{
				// The 256-character limit follows the remark column. Longer text throws before
				// anything is stored.
				if (value != null && value.Length > 256)
				{
					throw new System.ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
				}
				this._isChanged |= this._remark != value;
				this._remark = value;
				this.RaisePropertyChanged("Remark");
			}
		}

		/// <summary>
		/// 是否管理员：1是，0否
		/// </summary>
		public short? Admin
		{
			get
			{
				return this._admin;
			}
			set
			{
				this._isChanged |= this._admin != value;
				this._admin = value;
				this.RaisePropertyChanged("Admin");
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
		/// Deletion only sets a flag. It also marks the record changed so that a save pass checking
		/// IsChanged still picks it up.
		/// </summary>
		public void MarkAsDeleted()
		{
			this._isDeleted = true;
			this._isChanged = true;
		}

		/* the Equals() and GetHashCode() methods are overrided to make the comparion of object */
		public override bool Equals(System.Object obj)
		{
			// Equality uses Id only. Two instances with the same Id are equal whatever their other
			// fields, and two with a null Id also compare equal.
			if (this == obj) return true;
			// The types must match exactly, so an instance of a subclass never equals one of this
			// class.
			if ((obj == null) || (obj.GetType() != this.GetType())) return false;

			UserModel item = (UserModel)obj;
			if (item != null)
			{
				return this.Id == item.Id;
			}

			return false;
		}

		public override int GetHashCode()
		{
			// The hash depends only on _id, which keeps it consistent with Equals. Changing Id
			// while the object sits in a hash set or dictionary leaves it in the wrong bucket.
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
		private string _password;
		private DateTime? _createtime;
		private short? _userenabled;
		private string _remark;
		private short? _admin;
        private string _loginTime;
        private string _ip;
		#endregion
	}
}
