/*
 * Links a user id to a hotel code, with a nullable 64-bit Id as the object's identity. Every
 * setter folds "old differs from new" into a sticky changed flag, and HotelCode and UserId also
 * reject strings over 32 chars before storing anything. Equals and GetHashCode look at _id alone,
 * so two instances with the same Id count as equal whatever their other values are.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
	[Serializable] public sealed class THUserHotel : BaseViewModel 
	{
		bool _isChanged;
		bool _isDeleted;

		private Int64? _id;
		private String _hotel_code;
		private String _user_id;
	    private Int16? _isdefault;
	    private Int16? _source;

		public THUserHotel()
		{
		    _id = null;
            _hotel_code = null;
            _user_id = null;
		    _isdefault = null;
		    _source = null;
		}
        #region Properties

        public Int64? Id 
        {
            set
            {
                // Nullable comparison: null against 5 differs and sets the flag, while null
                // against null or 5 against 5 leaves it as it was.
                _isChanged |= _id != value; _id = value; RaisePropertyChanged("Id");
            }
            get { return _id; }
        }

        public Int16? Isdefault
        {
            set
            {
                _isChanged |= _isdefault != value; _isdefault = value; RaisePropertyChanged("Isdefault");
            }
            get { return _isdefault; }
        }

        public Int16? Source
        {
            set
            {
                // Unlike the other setters, this one calls no RaisePropertyChanged, though it
                // still updates the changed flag.
                _isChanged |= _source != value; _source = value;
            }
            get { return _source; }
        }

        public string HotelCode 
        {
			set { 
					if( value != null )
						{
						// The 32-char limit applies only to non-null values; null is always
						// stored.
						if( value.Length > 32 )
						{
							throw ( new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString()));
						}
					}
							_isChanged |= (_hotel_code != value ); _hotel_code = value; RaisePropertyChanged("HotelCode"); }
			get { return _hotel_code; }
		}
		
		public string UserId
		{
			set { 
					if( value != null )
						{
						if( value.Length > 32 )
						{
							throw ( new ArgumentOutOfRangeException("Invalid value for UserId", value, value.ToString()));
						}
					}
							_isChanged |= (_user_id != value ); _user_id = value; RaisePropertyChanged("UserId"); }
			get { return _user_id; }
		}


		public bool IsChanged
		{
			get { return _isChanged; }
		}

		public bool IsDeleted
		{
			get { return _isDeleted; }
		}

		public void MarkAsDeleted()
		{
			_isDeleted = true;
			_isChanged = true;
		}

        #endregion
       
	public override bool Equals(object obj)
	{
	  if (ReferenceEquals(this, obj)) 
	  {
	      return true;
	  }
	  // Compares exact runtime types; since the class is sealed, this amounts to requiring a
	  // THUserHotel.
	  if (obj == null || obj.GetType() != this.GetType())
	  {
	      return false;
	  }
		THUserHotel other = (THUserHotel)obj;
			// Only Id is compared: two objects that both have a null Id are equal, since
			// object.Equals(null, null) is true.
			if (!object.Equals(_id, other.Id))
			{
			    return false;
		    }
			return true;
	}
	public override int GetHashCode()
	{
	    unchecked
	    {
	        int hashCode = 57;
			// For Id 1 the Int64 hash is 1, giving 57*27*1 = 1539; a null Id hashes to 0, so the
			// result is 0; unchecked lets large products wrap instead of throwing.
			hashCode = hashCode * 27 * this._id.GetHashCode();
	        return hashCode;
		}
	}
    }
}
