using System;

namespace MELREVIO.Server.NewModel.ApiPolice
{
	/// <summary>
	/// There are no comments for MELREVIO.Server.NewModel.ApiPolice.JkGuestOut, MELREVIO.Shared in the schema.
	/// </summary>
	[Serializable]
	public sealed class JkGuestOut
	{
		/// <summary>
		/// There are no comments for jkguestOut.id in the schema.
		/// </summary>
		public int? Id
		{
			get
			{
				return _id;
			}
			set
			{
				// Like JkGuest, the flag only ever goes from false to true; writing the original
				// value back does not clear it.
				_isChanged |= _id != value; _id = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguestOut.guestid in the schema.
		/// </summary>
		public string Guestid
		{
			get
			{
				return _guestid;
			}
			set
			{
				if( value != null && value.Length > 25)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Guestid", value, value.ToString());
				}
				_isChanged |= _guestid != value; _guestid = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguestOut.guesttype in the schema.
		/// </summary>
		public string Guesttype
		{
			get
			{
				return _guesttype;
			}
			set
			{
				if( value != null && value.Length > 10)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Guesttype", value, value.ToString());
				}
				_isChanged |= _guesttype != value; _guesttype = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguestOut.roomid in the schema.
		/// </summary>
		public string Roomid
		{
			get
			{
				return _roomid;
			}
			set
			{
				if( value != null && value.Length > 10)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Roomid", value, value.ToString());
				}
				_isChanged |= _roomid != value; _roomid = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguestOut.outorchg in the schema.
		/// </summary>
		public string Outorchg
		{
			get
			{
				return _outorchg;
			}
			set
			{
				// Outorchg holds at most 3 characters; null passes.
				if( value != null && value.Length > 3)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Outorchg", value, value.ToString());
				}
				_isChanged |= _outorchg != value; _outorchg = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguestOut.etime in the schema.
		/// </summary>
		public string Etime
		{
			get
			{
				return _etime;
			}
			set
			{
				// Etime allows 20 characters here, not the 12 that JkGuest.Etime allows.
				if( value != null && value.Length > 20)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Etime", value, value.ToString());
				}
				_isChanged |= _etime != value; _etime = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguestOut.ewaiter in the schema.
		/// </summary>
		public string Ewaiter
		{
			get
			{
				return _ewaiter;
			}
			set
			{
				if( value != null && value.Length > 20)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Ewaiter", value, value.ToString());
				}
				_isChanged |= _ewaiter != value; _ewaiter = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguestOut.ok in the schema.
		/// </summary>
		public string Ok
		{
			get
			{
				return _ok;
			}
			set
			{
				if( value != null && value.Length > 1)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Ok", value, value.ToString());
				}
				_isChanged |= _ok != value; _ok = value;
			}
		}

		/// <summary>
		/// Indicates whether any property of object has been changed.
		/// </summary>
		public bool IsChanged
		{
			get
			{
				return _isChanged;
			}
		}

		/// <summary>
		/// Indicates whether the object has been marked as deleted.
		/// </summary>
		public bool IsDeleted
		{
			get
			{
				return _isDeleted;
			}
		}

		/// <summary>
		/// Constructor; initializes class with default values.
		/// </summary>
		public JkGuestOut() {
			_id = default(int?);
			_guestid = null;
			_guesttype = null;
			_roomid = null;
			_outorchg = null;
			_etime = null;
			_ewaiter = null;
			_ok = null;
		}

		/// <summary>
		/// Marks the object as deleted.
		/// </summary>
		public void MarkAsDeleted()
		{
			_isDeleted = true;
			// Marking a record deleted also sets the changed flag, so anything that only looks at
			// IsChanged still picks it up.
			_isChanged = true;
		}

		private bool _isChanged;
		private bool _isDeleted;
		private int? _id;
		private string _guestid;
		private string _guesttype;
		private string _roomid;
		private string _outorchg;
		private string _etime;
		private string _ewaiter;
		private string _ok;
	} //class
}
