/*
 * Stores a byte array together with a creation time, two bounded strings and a nullable Id. Its
 * setters track changes into a sticky flag and raise property notifications. Equality and hashing
 * depend only on Id.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    [Serializable]
    public sealed class THBlob : BaseViewModel
    {
        bool _isChanged;
        bool _isDeleted;
        private Int64? _id;
        private byte[] _big_blob;
        private DateTime _create_time;
        private String _cert_no;
        private String _name;
 
        #region Constructors
        public THBlob()
        {
            this._id = null;
            // The array starts empty rather than null, so readers of a fresh instance get a
            // zero-length array.
            this._big_blob = new Byte[] { };
            // new DateTime() is DateTime.MinValue. Because CreateTime is not nullable, "never set"
            // shows up as that value.
            this._create_time = new DateTime();
            this._cert_no = null;
            this._name = null;
        }
        #endregion
        public Int64? Id
        {
            set
            {
                _isChanged |= _id != value;
                _id = value;

                RaisePropertyChanged("Id");
            }

            get
            {
                return _id;
            }
        }
        public byte[] BigBlob
        {
            set
            {
                // Arrays compare by reference here. Assigning a new array with identical bytes
                // sets the flag. Editing bytes inside the current array neither sets the flag nor
                // raises a notification. Null is accepted.
                _isChanged |= _big_blob != value;
                _big_blob = value;

                RaisePropertyChanged("BigBlob");
            }

            get
            {
                return _big_blob;
            }
        }
        public DateTime CreateTime
        {
            set
            {
                _isChanged |= _create_time != value;
                _create_time = value;

                RaisePropertyChanged("CreateTime");
            }

            get
            {
                return _create_time;
            }
        }
        public String Name
        {
            set
            {
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for Name", value, value.ToString());
                _isChanged |= _name != value;
                _name = value;

                RaisePropertyChanged("Name");
            }

            get
            {
                return _name;
            }
        }
        public String CertNo
        {
            set
            {
				// CertNo allows up to 64 characters. Longer values throw before any state changes.
				if (value != null && value.Length > 64)
					throw new ArgumentOutOfRangeException("Invalid value for CertNo", value, value.ToString());
                _isChanged |= _cert_no != value;
                _cert_no = value;

                RaisePropertyChanged("CertNo");
            }

            get
            {
                return _cert_no;
            }
        }        public bool IsChanged
        {
            get { return _isChanged; }

        }
        public bool IsDeleted
        {
            get { return _isDeleted; }

        }
		
        /// <summary>
        /// Sets both flags without raising a notification or clearing the data.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
			
        }
        #region Object overrides
        /// <summary>
        /// Matches only when the other object has exactly this runtime type and an equal Id, so two
        /// instances with null Ids are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            if (obj == null || obj.GetType() != this.GetType()) return false;
            THBlob other = (THBlob) obj;
            if (other != null)
            {
                return this._id == other.Id;
            }
            return false;
        }
        public override int GetHashCode()
        {
            int hash = 57;
            // Id 5 gives 27 * 57 * 5 = 7695, and a null Id gives 0.
            hash = 27 * hash * _id.GetHashCode();
            return hash;
        }
        #endregion
 
    }
}
