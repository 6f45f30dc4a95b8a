/*
 * Holds a set of length-limited string values plus a few unchecked strings, and tracks whether any
 * limited value changed or the object was marked deleted. The setters for Nm, Hz, Py, Sj, Jh, Jx
 * and Wb reject too-long strings by throwing, then fold "old differs from new" into a changed flag
 * and call RaisePropertyChanged with the property name. Tablename, Hotelcode, Hotelcodetype and
 * HotelcodeClomn store any value without a check and leave the flag alone. Neither flag is cleared
 * anywhere in this class, so both stay true once set.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
	[Serializable] public sealed class THSysHz : BaseViewModel 
	{
		/// <summary>
		/// Sticky flag: it is only ever OR-ed or set to true, so one differing assignment keeps it
		/// true even if the old value is restored later.
		/// </summary>
		bool _isChanged;
		bool _isDeleted;

		string _nm;
		string _hz;
		string _py;
		string _sj;
		string _jh;
		string _jx;
		string _wb;
		string _tablename;
		string _hotelcode;
		string _hotelcodetype;
		string _hotelcodeClomn;
		public THSysHz()
		{
		            _nm = null;
            _hz = null;
            _py = null;
            _sj = null;
            _jh = null;
            _jx = null;
            _wb = null;
             _hotelcode =null;
			_hotelcodetype = null;
			_tablename = null;
		}

		public string HotelcodeClomn
		{
			set { _hotelcodeClomn = value; RaisePropertyChanged("HotelcodeClomn"); }
			get { return _hotelcodeClomn; }
		}
		public string Hotelcode
		{
			set { _hotelcode = value; RaisePropertyChanged("Hotelcode"); }
			get { return _hotelcode; }
		}
		public string Hotelcodetype
		{
			set { _hotelcodetype = value; RaisePropertyChanged("Hotelcodetype"); }
			get { return _hotelcodetype; }
		}
		public string Nm { 
			set { 
					if( value != null )
						{
						// A null value skips the check and is always accepted; the limit counts
						// chars, so "ABCDEF" (6) is stored while "ABCDEFG" (7) throws.
						if( value.Length > 6 )
						{
							throw ( new ArgumentOutOfRangeException("Invalid value for Nm", value, value.ToString()));
						}
					}
							// The throw happens before any field is touched, so a rejected value
							// leaves both the old value and the flag unchanged; string != compares
							// text, so reassigning equal text does not mark the object changed.
							_isChanged |= (_nm != value ); _nm = value; RaisePropertyChanged("Nm"); }
			get { return _nm; }
		}

		public string Hz { 
			set { 
					if( value != null )
						{
						// Hz allows at most 4 chars, tighter than the 8-char limit on Py, Sj, Jh,
						// Jx and Wb.
						if( value.Length > 4 )
						{
							throw ( new ArgumentOutOfRangeException("Invalid value for Hz", value, value.ToString()));
						}
					}
							_isChanged |= (_hz != value ); _hz = value; RaisePropertyChanged("Hz"); }
			get { return _hz; }
		}

		public string Py { 
			set { 
					if( value != null )
						{
						if( value.Length > 8 )
						{
							throw ( new ArgumentOutOfRangeException("Invalid value for Py", value, value.ToString()));
						}
					}
							_isChanged |= (_py != value ); _py = value; RaisePropertyChanged("Py"); }
			get { return _py; }
		}

		public string Sj { 
			set { 
					if( value != null )
						{
						if( value.Length > 8 )
						{
							throw ( new ArgumentOutOfRangeException("Invalid value for Sj", value, value.ToString()));
						}
					}
							_isChanged |= (_sj != value ); _sj = value; RaisePropertyChanged("Sj"); }
			get { return _sj; }
		}

		public string Jh { 
			set { 
					if( value != null )
						{
						if( value.Length > 8 )
						{
							throw ( new ArgumentOutOfRangeException("Invalid value for Jh", value, value.ToString()));
						}
					}
							_isChanged |= (_jh != value ); _jh = value; RaisePropertyChanged("Jh"); }
			get { return _jh; }
		}

		public string Jx { 
			set { 
					if( value != null )
						{
						if( value.Length > 8 )
						{
							throw ( new ArgumentOutOfRangeException("Invalid value for Jx", value, value.ToString()));
						}
					}
							_isChanged |= (_jx != value ); _jx = value; RaisePropertyChanged("Jx"); }
			get { return _jx; }
		}
		public string Tablename
		{
			// No length check and no change tracking here, unlike the limited properties.
			set { _tablename = value; RaisePropertyChanged("Tablename"); }
			get { return _tablename; }
		}


		public string Wb { 
			set { 
					if( value != null )
						{
						if( value.Length > 8 )
						{
							throw ( new ArgumentOutOfRangeException("Invalid value for Wb", value, value.ToString()));
						}
					}
							_isChanged |= (_wb != value ); _wb = value; RaisePropertyChanged("Wb"); }
			get { return _wb; }
		}


		public bool IsChanged
		{
			get { return _isChanged; }
		}

		public bool IsDeleted
		{
			get { return _isDeleted; }
		}

		/// <summary>
		/// Deletion also counts as a change, so IsChanged reads true afterwards even when no
		/// property was assigned.
		/// </summary>
		public void MarkAsDeleted()
		{
			_isDeleted = true;
			_isChanged = true;
		}
	}
}
