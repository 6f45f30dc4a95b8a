/*
 * Holds one protocol-price record: an archive number, room type and hotel code, a set of nullable
 * decimal amounts, a remark and a last-modified timestamp. Setters validate string length first
 * (32 characters for the codes, 512 for Remark), then fold any real change into the sticky
 * IsChanged flag, then call RaisePropertyChanged with the property name. Decimal and timestamp
 * properties accept any value or null, negatives included, and nothing here relates one amount to
 * another. MarkAsDeleted is the only member that sets IsDeleted.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    [Serializable]
    public class TUProtocolPrice: BaseViewModel
    { 
        private bool _isChanged;
        private bool _isDeleted;
        private System.Nullable<long> _id;
        private System.String _archives_no;
        private System.Nullable<decimal> _price;
        private System.String _room_type_code;
        private System.String _hotel_code;
        private System.String _remark;
        private System.Nullable<decimal> _first_deposit;
        private System.Nullable<decimal> _start_price;
        private System.Nullable<decimal> _add_unit_time_price;
        private System.Nullable<decimal> _add_top_money;
        private System.Nullable<System.DateTime> _last_mod_time;
        /// <summary>
        /// All eleven data fields start null and both flags start false, so an empty record is not
        /// considered changed.
        /// </summary>
        public TUProtocolPrice()
        {
            _id = null;
            _archives_no = null;
            _price = null;
            _room_type_code = null;
            _hotel_code = null;
            _remark = null;
            _first_deposit = null;
            _start_price = null;
            _add_unit_time_price = null;
            _add_top_money = null;
            _last_mod_time = null;
        }
        public System.Nullable<decimal> StartPrice
        {
            get
            {
                return _start_price;
            }
            set
            {
                // Decimal comparison ignores scale: going from 10.0m to 10.00m counts as equal and
                // leaves IsChanged as it was, though the stored value takes the new scale and the
                // notification still fires.
                _isChanged |= _start_price != value;
                _start_price = value;
                this.RaisePropertyChanged("StartPrice");
            }
        }

        public System.Nullable<decimal> AddUnitTimePrice
        {
            get
            {
                return _add_unit_time_price;
            }
            set
            {
                _isChanged |= _add_unit_time_price != value;
                _add_unit_time_price = value;
                this.RaisePropertyChanged("AddUnitTimePrice");
            }
        }

        public System.Nullable<decimal> AddTopMoney
        {
            get
            {
                return _add_top_money;
            }
            set
            {
                _isChanged |= _add_top_money != value;
                _add_top_money = value;
                this.RaisePropertyChanged("AddTopMoney");
            }
        }

        public System.Nullable<System.DateTime> LastModTime
        {
            get
            {
                return _last_mod_time;
            }
            set
            {
                // DateTime equality compares tick counts only, so replacing a time with one of the
                // same ticks but a different Kind does not count as a change.
                _isChanged |= _last_mod_time != value;
                _last_mod_time = value;
                this.RaisePropertyChanged("LastModTime");
            }
        }

        public System.Nullable<long> Id
        {
            get
            {
                return _id;
            }
            set
            {
                _isChanged |= _id != value;
                _id = value;
                this.RaisePropertyChanged("Id");
            }
        }

        public System.String ArchivesNo{
            get{
                return _archives_no;
            }
            set{
                // ArchivesNo, RoomTypeCode and HotelCode share the 32-character limit; a
                // 33-character value throws before the field or the flag is touched.
                if( value!=null && value.Length > 32 )
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for ArchivesNo", value, value.ToString());
                }
                _isChanged |= _archives_no != value;
                _archives_no = value;
                this.RaisePropertyChanged("ArchivesNo");
            }
        }

        /// <summary>
        /// This uses the same lifted comparison as the other amounts: null to 0m counts as a
        /// change, because null and zero are distinct.
        /// </summary>
        public System.Nullable<decimal> Price
        {
            get
            {
                return _price;
            }
            set
            {
                _isChanged |= _price != value;
                _price = value;
                this.RaisePropertyChanged("Price");
            }
        }

        public System.String RoomTypeCode{
            get{
                return _room_type_code;
            }
            set{
                if( value!=null && value.Length > 32 )
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for RoomTypeCode", value, value.ToString());
                }
                _isChanged |= _room_type_code != value;
                _room_type_code = value;
                this.RaisePropertyChanged("RoomTypeCode");
            }
        }

        public System.String HotelCode{
            get{
                return _hotel_code;
            }
            set{
                if( value!=null && value.Length > 32 )
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
                this.RaisePropertyChanged("HotelCode");
            }
        }

        public System.String Remark{
            get{
                return _remark;
            }
            set{
                // Only Remark allows up to 512 characters; 513 characters throw, while null and
                // empty strings pass.
                if( value!=null && value.Length > 512 )
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }
                _isChanged |= _remark != value;
                _remark = value;
                this.RaisePropertyChanged("Remark");
            }
        }

        public System.Nullable<decimal> FirstDeposit
        {
            get
            {
                return _first_deposit;
            }
            set
            {
                _isChanged |= _first_deposit != value;
                _first_deposit = value;
                this.RaisePropertyChanged("FirstDeposit");
            }
        }

        /// <summary>
        /// True after any set that changed a value or after MarkAsDeleted, and no member of this
        /// class resets it.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return _isChanged;
            }
        }

        public bool IsDeleted
        {
            get
            {
                return _isDeleted;
            }
        }

        #region ICoreHotelEntity Members

        /// <summary>
        /// Marks the record as deleted and changed together, so a deleted record reports IsChanged
        /// true even if no property was ever set.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }


        #endregion

    }

}
