using System;

namespace MELREVIO.Server.NewModel.ApiPolice
{
	/// <summary>
	/// There are no comments for MELREVIO.Server.NewModel.ApiPolice.JkGuest, MELREVIO.Shared in the schema.
	/// </summary>
	[Serializable]
	public sealed class JkGuest
	{
		/// <summary>
		/// There are no comments for jkguest.id in the schema.
		/// </summary>
		public int? Id
		{
			get
			{
				return _id;
			}
			set
			{
				// Sets the dirty flag but never clears it, so once any setter sees a different
				// value IsChanged stays true even if the old value is written back; only a new
				// instance starts clean.
				_isChanged |= _id != value; _id = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.guestid in the schema.
		/// </summary>
		public string Guestid
		{
			get
			{
				return _guestid;
			}
			set
			{
				// A null value passes this check and clears the field; only non-null strings
				// longer than 25 characters are rejected, and the field is left unchanged when
				// that happens.
				if( value != null && value.Length > 25)
				{
					// The exception carries the rejected string as both the actual value and the
					// message, so the full over-long input shows up in logs and error text.
					throw new ArgumentOutOfRangeException("Invalid value for Guestid", value, value.ToString());
				}
				// String inequality here compares contents, so assigning an equal but different
				// string instance does not mark the record as changed.
				_isChanged |= _guestid != value; _guestid = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.guesttype in the schema.
		/// </summary>
		public string Guesttype
		{
			get
			{
				return _guesttype;
			}
			set
			{
				// Limits in these setters count UTF-16 characters, not bytes, so a 10-character
				// value with non-ASCII letters can take more than 10 bytes where it is stored.
				if( value != null && value.Length > 10)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Guesttype", value, value.ToString());
				}
				_isChanged |= _guesttype != value; _guesttype = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.groupid in the schema.
		/// </summary>
		public string Groupid
		{
			get
			{
				return _groupid;
			}
			set
			{
				if( value != null && value.Length > 22)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Groupid", value, value.ToString());
				}
				_isChanged |= _groupid != value; _groupid = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.name in the schema.
		/// </summary>
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				// Name allows up to 30 characters, while Firstname and Lastname below each allow
				// 20.
				if( value != null && value.Length > 30)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Name", value, value.ToString());
				}
				_isChanged |= _name != value; _name = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.sex in the schema.
		/// </summary>
		public string Sex
		{
			get
			{
				return _sex;
			}
			set
			{
				// Sex holds at most one character; an empty string passes, and so does null.
				if( value != null && value.Length > 1)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Sex", value, value.ToString());
				}
				_isChanged |= _sex != value; _sex = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.birthday in the schema.
		/// </summary>
		public string Birthday
		{
			get
			{
				return _birthday;
			}
			set
			{
				// Birthday is a string of up to 8 characters rather than a date type; no format
				// check is made, only the length.
				if( value != null && value.Length > 8)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Birthday", value, value.ToString());
				}
				_isChanged |= _birthday != value; _birthday = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.idtype in the schema.
		/// </summary>
		public string Idtype
		{
			get
			{
				return _idtype;
			}
			set
			{
				if( value != null && value.Length > 3)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Idtype", value, value.ToString());
				}
				_isChanged |= _idtype != value; _idtype = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.idcode in the schema.
		/// </summary>
		public string Idcode
		{
			get
			{
				return _idcode;
			}
			set
			{
				if( value != null && value.Length > 18)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Idcode", value, value.ToString());
				}
				_isChanged |= _idcode != value; _idcode = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.districtid in the schema.
		/// </summary>
		public string Districtid
		{
			get
			{
				return _districtid;
			}
			set
			{
				if( value != null && value.Length > 6)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Districtid", value, value.ToString());
				}
				_isChanged |= _districtid != value; _districtid = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.address in the schema.
		/// </summary>
		public string Address
		{
			get
			{
				return _address;
			}
			set
			{
				// Address and Summary share the widest text limit in this class, 120 characters.
				if( value != null && value.Length > 120)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Address", value, value.ToString());
				}
				_isChanged |= _address != value; _address = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.hotelid in the schema.
		/// </summary>
		public string Hotelid
		{
			get
			{
				return _hotelid;
			}
			set
			{
				if( value != null && value.Length > 20)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Hotelid", value, value.ToString());
				}
				_isChanged |= _hotelid != value; _hotelid = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.roomid in the schema.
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
		/// There are no comments for jkguest.ltime in the schema.
		/// </summary>
		public string Ltime
		{
			get
			{
				return _ltime;
			}
			set
			{
				if( value != null && value.Length > 20)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Ltime", value, value.ToString());
				}
				_isChanged |= _ltime != value; _ltime = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.lwaiter in the schema.
		/// </summary>
		public string Lwaiter
		{
			get
			{
				return _lwaiter;
			}
			set
			{
				if( value != null && value.Length > 20)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Lwaiter", value, value.ToString());
				}
				_isChanged |= _lwaiter != value; _lwaiter = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.etime in the schema.
		/// </summary>
		public string Etime
		{
			get
			{
				return _etime;
			}
			set
			{
				// Etime here is capped at 12 characters, while Ltime allows 20; JkGuestOut.Etime
				// also allows 20, so a value copied between the two records can throw here.
				if( value != null && value.Length > 12)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Etime", value, value.ToString());
				}
				_isChanged |= _etime != value; _etime = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.ewaiter in the schema.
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
		/// There are no comments for jkguest.photo in the schema.
		/// </summary>
		public byte[] Photo
		{
			get
			{
				return _photo;
			}
			// Byte arrays are compared by reference, so replacing the photo with a new array that
			// has identical bytes still marks the record changed. There is no length limit.
			set
			{
				// Changing bytes inside the array returned by the getter does not pass through
				// this setter and leaves IsChanged as it was.
				_isChanged |= _photo != value; _photo = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.firstname in the schema.
		/// </summary>
		public string Firstname
		{
			get
			{
				return _firstname;
			}
			set
			{
				if( value != null && value.Length > 20)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Firstname", value, value.ToString());
				}
				_isChanged |= _firstname != value; _firstname = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.lastname in the schema.
		/// </summary>
		public string Lastname
		{
			get
			{
				return _lastname;
			}
			set
			{
				if( value != null && value.Length > 20)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Lastname", value, value.ToString());
				}
				_isChanged |= _lastname != value; _lastname = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.country in the schema.
		/// </summary>
		public string Country
		{
			get
			{
				return _country;
			}
			set
			{
				if( value != null && value.Length > 3)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Country", value, value.ToString());
				}
				_isChanged |= _country != value; _country = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.nation in the schema.
		/// </summary>
		public string Nation
		{
			get
			{
				return _nation;
			}
			set
			{
				// Nation and Cardtype take at most 2 characters; Country, Idtype and Inport take
				// 3.
				if( value != null && value.Length > 2)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Nation", value, value.ToString());
				}
				_isChanged |= _nation != value; _nation = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.cardtype in the schema.
		/// </summary>
		public string Cardtype
		{
			get
			{
				return _cardtype;
			}
			set
			{
				if( value != null && value.Length > 2)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Cardtype", value, value.ToString());
				}
				_isChanged |= _cardtype != value; _cardtype = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.cardid in the schema.
		/// </summary>
		public string Cardid
		{
			get
			{
				return _cardid;
			}
			set
			{
				if( value != null && value.Length > 16)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Cardid", value, value.ToString());
				}
				_isChanged |= _cardid != value; _cardid = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.visatype in the schema.
		/// </summary>
		public string Visatype
		{
			get
			{
				return _visatype;
			}
			set
			{
				if( value != null && value.Length > 1)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Visatype", value, value.ToString());
				}
				_isChanged |= _visatype != value; _visatype = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.visacode in the schema.
		/// </summary>
		public string Visacode
		{
			get
			{
				return _visacode;
			}
			set
			{
				if( value != null && value.Length > 16)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Visacode", value, value.ToString());
				}
				_isChanged |= _visacode != value; _visacode = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.visadate in the schema.
		/// </summary>
		public string Visadate
		{
			get
			{
				return _visadate;
			}
			set
			{
				if( value != null && value.Length > 8)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Visadate", value, value.ToString());
				}
				_isChanged |= _visadate != value; _visadate = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.visaorgan in the schema.
		/// </summary>
		public string Visaorgan
		{
			get
			{
				return _visaorgan;
			}
			set
			{
				if( value != null && value.Length > 4)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Visaorgan", value, value.ToString());
				}
				_isChanged |= _visaorgan != value; _visaorgan = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.indate in the schema.
		/// </summary>
		public string Indate
		{
			get
			{
				return _indate;
			}
			set
			{
				if( value != null && value.Length > 8)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Indate", value, value.ToString());
				}
				_isChanged |= _indate != value; _indate = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.inport in the schema.
		/// </summary>
		public string Inport
		{
			get
			{
				return _inport;
			}
			set
			{
				if( value != null && value.Length > 3)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Inport", value, value.ToString());
				}
				_isChanged |= _inport != value; _inport = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.receptionorgan in the schema.
		/// </summary>
		public string Receptionorgan
		{
			get
			{
				return _receptionorgan;
			}
			set
			{
				if( value != null && value.Length > 40)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Receptionorgan", value, value.ToString());
				}
				_isChanged |= _receptionorgan != value; _receptionorgan = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.summary in the schema.
		/// </summary>
		public string Summary
		{
			get
			{
				return _summary;
			}
			set
			{
				if( value != null && value.Length > 120)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Summary", value, value.ToString());
				}
				_isChanged |= _summary != value; _summary = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.status in the schema.
		/// </summary>
		public string Status
		{
			get
			{
				return _status;
			}
			set
			{
				if( value != null && value.Length > 20)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Status", value, value.ToString());
				}
				_isChanged |= _status != value; _status = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.createtime in the schema.
		/// </summary>
		public string Createtime
		{
			get
			{
				return _createtime;
			}
			set
			{
				// Createtime is capped at 12 characters, shorter than Scantime's 20.
				if( value != null && value.Length > 12)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Createtime", value, value.ToString());
				}
				_isChanged |= _createtime != value; _createtime = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.scantime in the schema.
		/// </summary>
		public string Scantime
		{
			get
			{
				return _scantime;
			}
			set
			{
				if( value != null && value.Length > 20)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Scantime", value, value.ToString());
				}
				_isChanged |= _scantime != value; _scantime = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.idphoto in the schema.
		/// </summary>
		public byte[] Idphoto
		{
			get
			{
				return _idphoto;
			}
			set
			{
				// Reference comparison, as for Photo: an equal copy of the ID photo still counts
				// as a change.
				_isChanged |= _idphoto != value; _idphoto = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.towhere in the schema.
		/// </summary>
		public string Towhere
		{
			get
			{
				return _towhere;
			}
			set
			{
				if( value != null && value.Length > 13)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Towhere", value, value.ToString());
				}
				_isChanged |= _towhere != value; _towhere = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.fromwhere in the schema.
		/// </summary>
		public string Fromwhere
		{
			get
			{
				return _fromwhere;
			}
			set
			{
				if( value != null && value.Length > 13)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Fromwhere", value, value.ToString());
				}
				_isChanged |= _fromwhere != value; _fromwhere = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.credittype in the schema.
		/// </summary>
		public string Credittype
		{
			get
			{
				return _credittype;
			}
			set
			{
				if( value != null && value.Length > 10)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Credittype", value, value.ToString());
				}
				_isChanged |= _credittype != value; _credittype = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.creditid in the schema.
		/// </summary>
		public string Creditid
		{
			get
			{
				return _creditid;
			}
			set
			{
				// Creditid allows 19 characters, three more than Cardid and Visacode.
				if( value != null && value.Length > 19)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Creditid", value, value.ToString());
				}
				_isChanged |= _creditid != value; _creditid = value;
			}
		}

		/// <summary>
		/// There are no comments for jkguest.ok in the schema.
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
			// Stays true from the first real change or MarkAsDeleted onward; nothing in this class
			// resets it.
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
		public JkGuest() {
			_id = default(int?);
			_guestid = null;
			_guesttype = null;
			_groupid = null;
			_name = null;
			_sex = null;
			_birthday = null;
			_idtype = null;
			_idcode = null;
			_districtid = null;
			_address = null;
			_hotelid = null;
			_roomid = null;
			_ltime = null;
			_lwaiter = null;
			_etime = null;
			_ewaiter = null;
			// Both photo fields start as empty arrays, not null, so a new record reads as having a
			// zero-length photo. Assigning null later counts as a change.
			_photo = new byte[] {};
			_firstname = null;
			_lastname = null;
			_country = null;
			_nation = null;
			_cardtype = null;
			_cardid = null;
			_visatype = null;
			_visacode = null;
			_visadate = null;
			_visaorgan = null;
			_indate = null;
			_inport = null;
			_receptionorgan = null;
			_summary = null;
			_status = null;
			_createtime = null;
			_scantime = null;
			_idphoto = new byte[] {};
			_towhere = null;
			_fromwhere = null;
			_credittype = null;
			_creditid = null;
			_ok = null;
		}

		/// <summary>
		/// Marks the object as deleted.
		/// </summary>
		public void MarkAsDeleted()
		{
			// Deletion only sets flags and clears no data; the record stays readable after it is
			// marked.
			_isDeleted = true;
			// Deletion also counts as a change, so code that only saves changed records still sees
			// the deleted ones.
			_isChanged = true;
		}

		private bool _isChanged;
		private bool _isDeleted;
		private int? _id;
		private string _guestid;
		private string _guesttype;
		private string _groupid;
		private string _name;
		private string _sex;
		private string _birthday;
		private string _idtype;
		private string _idcode;
		private string _districtid;
		private string _address;
		private string _hotelid;
		private string _roomid;
		private string _ltime;
		private string _lwaiter;
		private string _etime;
		private string _ewaiter;
		private byte[] _photo;
		private string _firstname;
		private string _lastname;
		private string _country;
		private string _nation;
		private string _cardtype;
		private string _cardid;
		private string _visatype;
		private string _visacode;
		private string _visadate;
		private string _visaorgan;
		private string _indate;
		private string _inport;
		private string _receptionorgan;
		private string _summary;
		private string _status;
		private string _createtime;
		private string _scantime;
		private byte[] _idphoto;
		private string _towhere;
		private string _fromwhere;
		private string _credittype;
		private string _creditid;
		private string _ok;
	} //class
}
