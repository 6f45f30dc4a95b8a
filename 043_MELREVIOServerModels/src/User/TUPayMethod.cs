/*
 * Holds one pay-method record as a property-based model whose setters do three things in order:
 * reject over-long strings, fold any real change into a sticky dirty flag, and call
 * RaisePropertyChanged with the property's name. Every string property here is capped at 32
 * characters, while the id and the three Int16 fields take any value, including null. IsChanged
 * and IsDeleted are read-only: only the setters and MarkAsDeleted set them, and no member of the
 * class ever clears either flag.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    [Serializable]
    public class TUPayMethod: BaseViewModel
    { 
        /// <summary>
        /// Sticky dirty flag: each setter ORs in whether the new value differs from the old one, so
        /// once true it stays true even if a later set restores the original (PayCode "A" to "B"
        /// and back to "A" leaves it true).
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        private System.Nullable<long> _id;
        private System.String _pay_code;
        private System.String _pay_name;
        private System.String _level;
        private System.String _system_default;
        private System.Nullable<System.Int16> _ischarge;
        private System.Nullable<System.Int16> _isrefund;
        private System.Nullable<System.Int16> _isjf;
        private System.String _hotel_code;
        /// <summary>
        /// Nulls every field explicitly, matching the defaults, and leaves both flags false, so a
        /// fresh instance reports IsChanged false until a setter receives a non-null value.
        /// </summary>
        public TUPayMethod()
        {
            _id = null;
            _pay_code = null;
            _pay_name = null;
            _level = null;
            _system_default = null;
            _ischarge = null;
            _isrefund = null;
            _isjf = null;
            _hotel_code = null;
        }
        public System.Nullable<long> Id
        {
            get
            {
                return _id;
            }
            set
            {
                // Lifted nullable comparison: null to null counts as equal and flags nothing,
                // while null to 5 counts as a change.
                _isChanged |= _id != value;
                _id = value;
                this.RaisePropertyChanged("Id");
            }
        }

        public System.String PayCode{
            get{
                return _pay_code;
            }
            set{
                // Validation runs before assignment, so a rejected value leaves the field, the
                // flag and the notification untouched; null, the empty string and 32 characters
                // pass, but 33 characters throw.
                if( value!=null && value.Length > 32 )
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for PayCode", value, value.ToString());
                }
                _isChanged |= _pay_code != value;
                _pay_code = value;
                // Raised on every successful set, including one that assigns the same value and
                // leaves the flag alone.
                this.RaisePropertyChanged("PayCode");
            }
        }

        public System.String PayName{
            get{
                return _pay_name;
            }
            set{
                if( value!=null && value.Length > 32 )
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for PayName", value, value.ToString());
                }
                _isChanged |= _pay_name != value;
                _pay_name = value;
                this.RaisePropertyChanged("PayName");
            }
        }

        public System.String Level{
            get{
                return _level;
            }
            set{
                if( value!=null && value.Length > 32 )
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Level", value, value.ToString());
                }
                _isChanged |= _level != value;
                _level = value;
                this.RaisePropertyChanged("Level");
            }
        }

        public System.String SystemDefault{
            get{
                return _system_default;
            }
            set{
                if( value!=null && value.Length > 32 )
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for SystemDefault", value, value.ToString());
                }
                _isChanged |= _system_default != value;
                _system_default = value;
                this.RaisePropertyChanged("SystemDefault");
            }
        }

        public System.Nullable<System.Int16> Ischarge
        {
            get
            {
                return _ischarge;
            }
            set
            {
                // The Int16 flags have no range check, so any short value or null is accepted.
                _isChanged |= _ischarge != value;
                _ischarge = value;
                this.RaisePropertyChanged("Ischarge");
            }
        }

        public System.Nullable<System.Int16> Isrefund
        {
            get
            {
                return _isrefund;
            }
            set
            {
                _isChanged |= _isrefund != value;
                _isrefund = value;
                this.RaisePropertyChanged("Isrefund");
            }
        }

        public System.Nullable<System.Int16> Isjf
        {
            get
            {
                return _isjf;
            }
            set
            {
                _isChanged |= _isjf != value;
                _isjf = value;
                this.RaisePropertyChanged("Isjf");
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
        /// Sets both flags and nothing else; calling it twice is harmless, and no member reverses
        /// it.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }


        #endregion

    }

}
