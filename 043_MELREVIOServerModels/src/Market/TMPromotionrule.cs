/*
 * Models one promotion rule row, with old and new type codes, point and payment amounts, an auto
 * flag, and hotel, site and source codes, plus change tracking for saving. Each string setter
 * first checks a maximum length and throws ArgumentOutOfRangeException before anything changes.
 * Every setter then ORs into _isChanged whether the value differs, stores the value and calls
 * RaisePropertyChanged with the property name. IsChanged and IsDeleted have no setters, and
 * nothing in the class sets either one back to false once it is true.
 */
namespace MELREVIO.Server.Models.Market
{
    using System;
    using System.Xml.Serialization;
    using MELREVIO.Shared.BaseModel;

	/// <summary>
	/// Unlike TMAccrule, this class is not sealed, so a subclass can add members while inheriting
	/// the same tracking.
	/// </summary>
	[Serializable]
    public class TMPromotionrule : BaseViewModel
    {
        /// <summary>
        /// Both flags are left out of the constructor and start as false, so a fresh instance reads
        /// as unchanged.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
		private long? _id;
        private string _oldtypecode;
        private string _newtypecode;
        private int? _needpoint;
        private int? _needpay;
        private int? _deductpoint;
        private int? _deductcardcost;
        private DateTime? _lastmodtime;
        private string _operater;
        private string _remark;
        private string _hotel_code;
        private int? _isauto;
        private string _site_code;
        private short? _business_source;
       
        /// <summary>
        /// Every value field starts as null, so a null amount means "not set", which differs from
        /// zero when compared or summed.
        /// </summary>
        public TMPromotionrule()
        {
            _id = null; 
            _oldtypecode = null; 
            _newtypecode = null; 
            _needpoint = null; 
            _deductpoint = null; 
            _lastmodtime = null; 
            _operater = null; 
            _remark = null; 
            _hotel_code = null;
            _needpay = null;
            _deductcardcost = null;
            _isauto = null;
            _site_code = null;
            _business_source = null;
        }

		

        public long? Id
        {
            get { return _id; }
            set
            {
                // _isChanged only ever gains truth. Setting Id from null to 7 and back to null
                // still leaves it true, while repeating the current value leaves it as it was.
                _isChanged |= _id != value; 
				_id = value;
                RaisePropertyChanged("Id");
            }
        }

		

        public string Oldtypecode
        {
            get { return _oldtypecode; }
            set{
				// The limits differ by field: 30 characters for the type codes and Operater, 256
				// for Remark, and 32 for HotelCode and SiteCode. A 31-character Oldtypecode
				// throws, and the object, its flag and its listeners stay as they were.
				if (value != null && value.Length > 30) {
					throw new ArgumentOutOfRangeException("Invalid value for Oldtypecode", value, value == null ? "null" : value.ToString());
				}
                _isChanged |= _oldtypecode != value;
                _oldtypecode = value;
                RaisePropertyChanged("Oldtypecode");
            }
        }

		
        public string Newtypecode
        {
            get { return _newtypecode; }
            set{
				if (value != null && value.Length > 30) {
					throw new ArgumentOutOfRangeException("Invalid value for Newtypecode", value, value == null ? "null" : value.ToString());
				}
                _isChanged |= _newtypecode != value;
                _newtypecode = value;
                RaisePropertyChanged("Newtypecode");
            }
        }

		

        /// <summary>
        /// Needpoint, Needpay, Deductpoint and Deductcardcost are plain ints, and nothing checks
        /// their sign or compares them with each other.
        /// </summary>
        public int? Needpoint
        {
            get { return _needpoint; }
            set
            {
                _isChanged |= _needpoint != value; 
				_needpoint = value;
                RaisePropertyChanged("Needpoint");
            }
        }

		

        public int? Needpay
        {
            get { return _needpay; }
            set
            {
                _isChanged |= _needpay != value;
                _needpay = value;
                RaisePropertyChanged("Needpay");
            }
        }

		

        public int? Deductpoint
        {
            get { return _deductpoint; }
            set
            {
                _isChanged |= _deductpoint != value; 
				_deductpoint = value;
                RaisePropertyChanged("Deductpoint");
            }
        }

		

        public int? Deductcardcost
        {
            get { return _deductcardcost; }
            set
            {
                _isChanged |= _deductcardcost != value;
                _deductcardcost = value;
                RaisePropertyChanged("Deductcardcost");
            }
        }

        /// <summary>
        /// IsAuto is an int?, not a bool, so any integer or null is stored as given.
        /// </summary>
        public int? IsAuto
        {
            get { return _isauto; }
            set
            {
                _isChanged |= _isauto != value; 
				_isauto = value;
                RaisePropertyChanged("IsAuto");
            }
        }

        /// <summary>
        /// LastmodTime is set only by callers, and no other setter updates it when a value changes.
        /// </summary>
        public DateTime? LastmodTime
        {
            get { return _lastmodtime; }
            set
            {
                _isChanged |= _lastmodtime != value; 
				_lastmodtime = value;
                RaisePropertyChanged("LastmodTime");
            }
        }

		

        public string Operater
        {
            get { return _operater; }
            set{
				if (value != null && value.Length > 30) {
					throw new ArgumentOutOfRangeException("Invalid value for Operater", value, value == null ? "null" : value.ToString());
				}
                _isChanged |= _operater != value;
                _operater = value;
                RaisePropertyChanged("Operater");
            }
        }

		

        public string Remark
        {
            get { return _remark; }
            set{
				if (value != null && value.Length > 256) {
					throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value == null ? "null" : value.ToString());
				}
                _isChanged |= _remark != value;
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }
		
		
        public bool IsChanged
        {
            get { return _isChanged; }
        }

		public bool IsDeleted
		{
			get { return _isDeleted; }
		}

        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value == null ? "null" : value.ToString());
                }
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        public string SiteCode
        {
            get { return _site_code; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value == null ? "null" : value.ToString());
                }
                _isChanged |= _site_code != value;
                _site_code = value;
                RaisePropertyChanged("SiteCode");
            }
        }
        /// <summary>
        /// BusinessSource is a short?, so a value outside -32768 to 32767 cannot be assigned
        /// without an explicit cast from a wider type.
        /// </summary>
        public short? BusinessSource
        {
            get { return _business_source; }
            set
            {
                _isChanged |= _business_source != value; 
				_business_source = value;
                RaisePropertyChanged("BusinessSource");
            }
        }

        /// <summary>
        /// Flags the row as deleted and as changed together, so a save pass that filters on
        /// IsChanged still meets deleted rows. The values stay in place.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
