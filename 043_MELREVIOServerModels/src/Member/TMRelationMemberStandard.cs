/*
 * Models one row that links a customer code to a standard code within a hotel, together with a
 * customer type, and tracks whether the row was edited or marked deleted. String setters throw
 * ArgumentOutOfRangeException for values over their limit before anything changes. Every setter
 * then ORs into _isChanged whether the value differs, stores the value and calls
 * RaisePropertyChanged.
 */
namespace MELREVIO.Server.Models.Member
{
    using System;
    using MELREVIO.Shared.BaseModel;

    /// <summary>
    /// Unlike the other tracked models beside it, this sealed class carries no [Serializable]
    /// attribute.
    /// </summary>
    public sealed class TMRelationMemberStandard : BaseViewModel
    {
        /// <summary>
        /// Neither flag is set in the constructor, so both start as false. Only the setters or
        /// MarkAsDeleted make them true, and nothing turns them back to false.
        /// </summary>
        private bool _isDeleted;
        private bool _isChanged;
        
        private long? _id;
        private string _customer_code;
        private string _hotel_code;
        private string _standard_code;
        private string _customer_type;

        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        public bool IsChanged
        {
            get { return _isChanged; }
        }

        public long? Id
        {
            get { return _id; }
            set
            {
                _isChanged |= _id != value; 
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        public string CustomerCode
        {
            get { return _customer_code; }
            set{
				// CustomerCode, StandardCode and CustomerType allow 80 characters, and HotelCode
				// allows 32. An 81-character code throws, while null and empty strings pass.
				if (value != null && value.Length > 80) {
					throw new ArgumentOutOfRangeException("Invalid value for CustomerCode", value, value == null ? "null" : value.ToString());
				}
                _isChanged |= _customer_code != value;
                _customer_code = value;
                RaisePropertyChanged("CustomerCode");
            }
        }

        public string HotelCode
        {
            get { return _hotel_code; }
            set{
				if (value != null && value.Length > 32) {
					throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value == null ? "null" : value.ToString());
				}
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        public string StandardCode
        {
            get { return _standard_code; }
            set{
				if (value != null && value.Length > 80) {
					throw new ArgumentOutOfRangeException("Invalid value for StandardCode", value, value == null ? "null" : value.ToString());
				}
                _isChanged |= _standard_code != value;
                _standard_code = value;
                RaisePropertyChanged("StandardCode");
            }
        }

        public string CustomerType
        {
            get { return _customer_type; }
            set{
				if (value != null && value.Length > 80) {
					throw new ArgumentOutOfRangeException("Invalid value for CustomerType", value, value == null ? "null" : value.ToString());
				}
                _isChanged |= _customer_type != value;
                _customer_type = value;
                RaisePropertyChanged("CustomerType");
            }
        }
        /// <summary>
        /// Sets every value field to null explicitly. No setter runs here, so building an instance
        /// raises no notifications and leaves IsChanged false.
        /// </summary>
        public TMRelationMemberStandard()
        {
            _id = null; 
            _customer_code = null; 
            _hotel_code = null; 
            _standard_code = null; 
            _customer_type = null; 
        }

        /// <summary>
        /// Sets IsDeleted and IsChanged together, so saving changed rows also picks up deletions.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
