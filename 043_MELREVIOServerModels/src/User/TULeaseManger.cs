/*
 * Holds one record made of a nullable Id, Title, Spell, two nullable decimal prices, Remark,
 * HotelCode and ItemsCode, as a data-contract model. Each string setter rejects a value over its
 * length limit with ArgumentOutOfRangeException. Every setter then ORs the private _isChanged flag
 * with whether the new value differs, stores the value and passes the property name to
 * RaisePropertyChanged. IsChanged and IsDeleted expose the two flags read-only. MarkAsDeleted
 * raises both flags, and no code in the class lowers either flag again.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    /// <summary>
    /// With [DataContract], the data-contract serializer writes only members marked [DataMember].
    /// It also creates instances without running the constructor, so the null assignments below
    /// apply only to objects built with new.
    /// </summary>
    [DataContract]   
    
    [Serializable]
    public class TULeaseManger : BaseViewModel
    {
        /// <summary>
        /// Starts every data field as null. The two bool flags are not assigned, so they begin
        /// false and a fresh instance reports no change and no deletion.
        /// </summary>
        public TULeaseManger()
        {
            _id = null;
            _title = null;
            _spell = null;
            _lease_price = null;
            _inde_price = null;
            _remark = null;
            _hotel_code = null;
            _items_code = null;
        }
        private bool _isChanged;
        /// <summary>
        /// The private setter serves only the data-contract serializer, so in code it can only become
        /// true through the property setters or MarkAsDeleted on this instance.
        /// </summary>
        [DataMember]
        public bool IsChanged 
        { 
            get { return _isChanged; } 
            private set { _isChanged = value; }
        }
        
        private bool _isDeleted;

        [DataMember]
        public bool IsDeleted
        {
            get { return _isDeleted; }
            private set { _isDeleted = value; }
        }

        /// <summary>
        /// Sets the deleted flag and the changed flag together, so a caller that checks only
        /// IsChanged still sees the pending deletion. Calling it twice leaves both flags true.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
        
        private Int64? _id;
        /// <summary>
        /// Id
        /// </summary>
        [DataMember]
        public Int64? Id
        {
            get { return _id; }
            set
            {
                // The OR makes the flag sticky: setting Id from null to 5 turns it true, and
                // setting it back to null afterwards leaves it true. Assigning the same value
                // leaves the flag as it was, yet RaisePropertyChanged below is still called.
                _isChanged |= _id != value;
                _id = value;
                RaisePropertyChanged("Id");
            }
        }


        private String _title;
        /// <summary>
        /// Title
        /// </summary>
		[DataMember]
        public String Title
        {
            get { return _title; }
            set
            {
                 // Null skips the check and is stored. A 128-character title is accepted, while
                 // 129 characters throws before any field or flag is touched.
                 if (value != null && value.Length > 128)
                {
                     throw new ArgumentOutOfRangeException("Invalid value for Title", value, value.ToString());
                }
                _isChanged |= _title != value;
                _title = value;
                RaisePropertyChanged("Title");
            }
        }


        private String _spell;
        /// <summary>
        /// Spell
        /// </summary>
		[DataMember]
        public String Spell
        {
            get { return _spell; }
            set
            {
                 if (value != null && value.Length > 128)
                {
                     throw new ArgumentOutOfRangeException("Invalid value for Spell", value, value.ToString());
                }
                _isChanged |= _spell != value;
                _spell = value;
                RaisePropertyChanged("Spell");
            }
        }


        private Decimal? _lease_price;
        /// <summary>
        /// LeasePrice
        /// </summary>
        [DataMember]
        public Decimal? LeasePrice
        {
            get { return _lease_price; }
            set
            {
                // Decimal comparison is by numeric value, so replacing 1.0 with 1.00 is not
                // counted as a change even though the stored scale differs.
                _isChanged |= _lease_price != value;
                _lease_price = value;
                RaisePropertyChanged("LeasePrice");
            }
        }


        private Decimal? _inde_price;
        /// <summary>
        /// IndePrice
        /// </summary>
        [DataMember]
        public Decimal? IndePrice
        {
            get { return _inde_price; }
            set
            {
                _isChanged |= _inde_price != value;
                _inde_price = value;
                RaisePropertyChanged("IndePrice");
            }
        }


        private String _remark;
        /// <summary>
        /// Remark
        /// </summary>
		[DataMember]
        public String Remark
        {
            get { return _remark; }
            set
            {
                 // Remark allows up to 512 characters, four times the Title and Spell limit.
                 // Length is counted in UTF-16 code units.
                 if (value != null && value.Length > 512)
                {
                     throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }
                _isChanged |= _remark != value;
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }


        private String _hotel_code;
        /// <summary>
        /// HotelCode
        /// </summary>
		[DataMember]
        public String HotelCode
        {
            get { return _hotel_code; }
            set
            {
                 if (value != null && value.Length > 32)
                {
                     throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }


        private String _items_code;
        /// <summary>
        /// ItemsCode
        /// </summary>
        [DataMember]
        public String ItemsCode
        {
            get { return _items_code; }
            set
            {
                 if (value != null && value.Length > 32)
                {
                     throw new ArgumentOutOfRangeException("Invalid value for ItemsCode", value, value.ToString());
                }
                _isChanged |= _items_code != value;
                _items_code = value;
                RaisePropertyChanged("ItemsCode");
            }
        }


    }
}
