/*
 * Holds one item related to a sales activity, with a code, number, name, type, amount and discount
 * state, as a serializable view model. Each setter ORs whether the value differed into a shared
 * changed flag and calls the base RaisePropertyChanged. MarkAsDeleted sets both the deleted and
 * changed flags, and nothing resets either.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Marketing
{
    [Serializable]
    public sealed class YMSalesRelate : BaseViewModel
    {
        /// <summary>
        /// Stays true once any setter stores a differing value; assigning the old value back does
        /// not clear it.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        private long? _id;
        private string _relate_code;
        private string _relate_no;
        private string _relate_name;
        private short? _relete_type;
        private int? _amount;
        private short? _discount_state;
        /// <summary>
        /// Assigns fields directly, so a new item reports IsChanged and IsDeleted as false.
        /// </summary>
        public YMSalesRelate() {
            _id = null;
            _relate_code = null;
            _relate_no = null;
            _relate_name = null;
            _relete_type = null;
            _amount = null;
            _discount_state = null; 
        }
        public long? Id {
            get { return _id; }
            set { _isChanged |= _id != value; _id = value; RaisePropertyChanged("Id"); }
        }
        public string RelateCode {
            get { return _relate_code; }
            set { 
                // Null passes. More than 32 characters throws before anything is stored, leaving
                // the item unchanged.
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for RelateCode", value, value.ToString());
                _isChanged |= _relate_code != value; _relate_code = value; RaisePropertyChanged("RelateCode");  
            }
        }
        public string RelateNo {
            get { return _relate_no; }
            set { 
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for RelateNo", value, value.ToString());
                _isChanged |= _relate_no != value; _relate_no = value; RaisePropertyChanged("RelateNo");  
            }
        }
        public string RelateName {
            get { return _relate_name; }
            set { 
                // The name allows up to 64 characters, twice the code and number limit.
                if (value != null && value.Length > 64)
                    throw new ArgumentOutOfRangeException("Invalid value for RelateName", value, value.ToString());
                _isChanged |= _relate_name != value; _relate_name = value; RaisePropertyChanged("RelateName");  
            }
        }
        public short? ReleteType {
            get { return _relete_type; }
            set { _isChanged |= _relete_type != value; _relete_type = value; RaisePropertyChanged("ReleteType"); }
        }
        public int? Amount {
            get { return _amount; }
            // Uses lifted comparison, so null to 0 counts as a change. The notification call runs
            // even when the value is the same.
            set { _isChanged |= _amount != value; _amount = value; RaisePropertyChanged("Amount"); }
        }
        public short? DiscountState {
            get { return _discount_state; }
            set { _isChanged |= _discount_state != value; _discount_state = value; RaisePropertyChanged("DiscountState"); }
        }
        public bool IsChanged {
            get { return _isChanged; }
        }
        public bool IsDeleted {
            get { return _isDeleted; }
        }
        /// <summary>
        /// Sets both flags, so an item selected by IsChanged also carries the deletion.
        /// </summary>
        public void MarkAsDeleted() {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
