/*
 * Holds one deposit record as a bindable data object. Every value is nullable and starts as null,
 * and each one is exposed through a property. Each setter first checks the length of a string
 * value, then merges whether the value differs into a shared change flag, stores the value and
 * raises a property-changed notification through the base view model. Nothing in this class clears
 * the change flag or the deletion flag, so IsChanged reports whether any setter saw a differing
 * value or MarkAsDeleted ran since construction. The class is marked serializable, so both flags
 * are serialized along with the field values.
 */
using System;
using System.Security.Cryptography;

using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User {
    [Serializable]
    public class TUDeposit : MELREVIO.Shared.BaseModel.BaseViewModel {
        

        /// <summary>
        /// Sticky dirty flag. Each setter ORs its own comparison into it, so it stays true even if
        /// a later set restores the first value. For example, OrderNo going from "A" to "B" and
        /// back to "A" leaves IsChanged true.
        /// </summary>
        bool _isChanged;

        /// <summary>
        /// Only MarkAsDeleted assigns this, and only to true, so deletion cannot be undone through
        /// this class.
        /// </summary>
        bool _isDeleted;

        System.Nullable<long> _id;

        string _order_no;

        string _name;

        System.Nullable<System.DateTime> _create_time;

        string _depo_creater;

        string _depo_content;

        string _voucher_no;

        System.Nullable<System.DateTime> _receive_time;

        string _receive_creater;

        /// <summary>
        /// Nullable short with no range check in its setter: any short value or null is accepted.
        /// </summary>
        System.Nullable<short> _state;

        string _remark;

        string _hotel_code;
        
        /// <summary>
        /// Default Constructor
        /// </summary>
        public TUDeposit () {
            // Nulls every value field explicitly and leaves both flags at their default of false,
            // so a new instance reports IsChanged false until a setter or MarkAsDeleted runs.
            _id = null;
            _order_no = null;
            _name = null;
            _create_time = null;
            _depo_creater = null;
            _depo_content = null;
            _voucher_no = null;
            _receive_time = null;
            _receive_creater = null;
            _state = null;
            _remark = null;
            _hotel_code = null;
        }

        public System.Nullable<long> Id {
            get {
                return _id;
            }
            set {
                // The lifted != on long? treats null and null as equal, so setting null over null
                // is not a change, while going from null to 5 is.
                _isChanged = _isChanged || _id != value;
                _id = value;
                RaisePropertyChanged("Id");
            }
        }
        
        public string OrderNo {
            get {
                return _order_no;
            }
            set {
                // The length check runs before any state changes, so a rejected value leaves the
                // field, the flag and the listeners untouched. A value of 32 characters passes and
                // one of 33 throws. Null skips the check.
                if ((value != null) &&
                    (value.Length > 32)) {
                    // With this ArgumentOutOfRangeException overload, the first argument becomes
                    // ParamName, the value becomes ActualValue, and the value text becomes the
                    // Message.
                    throw new System.ArgumentOutOfRangeException("Invalid value for OrderNo", value, value.ToString());
                }
                // String != compares content ordinally, so assigning an equal string is not a
                // change. Null and the empty string do count as different.
                _isChanged = _isChanged || _order_no != value;
                _order_no = value;
                // The notification fires on every successful set, even when the new value equals
                // the old one.
                RaisePropertyChanged("OrderNo");
            }
        }
        
        public string Name {
            get {
                return _name;
            }
            set {
                if ((value != null) &&
                    (value.Length > 32)) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Name", value, value.ToString());
                }
                _isChanged = _isChanged || _name != value;
                _name = value;
                RaisePropertyChanged("Name");
            }
        }
        
        public System.Nullable<System.DateTime> CreateTime {
            get {
                return _create_time;
            }
            set {
                // Unlike the other setters, null on either side counts as a change, so assigning
                // null to a CreateTime that is already null still sets the flag. Only two non-null
                // values with equal ticks are treated as unchanged, because DateTime inequality
                // ignores Kind.
                _isChanged = _isChanged || (_create_time == null || value == null ||_create_time.Value != value.Value);
                _create_time = value;
                RaisePropertyChanged("CreateTime");
            }
        }
        
        public string DepoCreater {
            get {
                return _depo_creater;
            }
            set {
                if ((value != null) &&
                    (value.Length > 32)) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for DepoCreater", value, value.ToString());
                }
                _isChanged = _isChanged || _depo_creater != value;
                _depo_creater = value;
                RaisePropertyChanged("DepoCreater");
            }
        }
        
        public string DepoContent {
            get {
                return _depo_content;
            }
            set {
                // DepoContent allows up to 256 characters, longer than the 32-character identifier
                // and name fields.
                if ((value != null) &&
                    (value.Length > 256)) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for DepoContent", value, value.ToString());
                }
                _isChanged = _isChanged || _depo_content != value;
                _depo_content = value;
                RaisePropertyChanged("DepoContent");
            }
        }
        
        public string VoucherNo {
            get {
                return _voucher_no;
            }
            set {
                if ((value != null) &&
                    (value.Length > 32)) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for VoucherNo", value, value.ToString());
                }
                _isChanged = _isChanged || _voucher_no != value;
                _voucher_no = value;
                RaisePropertyChanged("VoucherNo");
            }
        }
        
        public System.Nullable<System.DateTime> ReceiveTime {
            get {
                return _receive_time;
            }
            set {
                // Uses the same null-means-changed rule as CreateTime.
                _isChanged = _isChanged || (_receive_time == null || value == null ||_receive_time.Value != value.Value);
                _receive_time = value;
                RaisePropertyChanged("ReceiveTime");
            }
        }
        
        public string ReceiveCreater {
            get {
                return _receive_creater;
            }
            set {
                if ((value != null) &&
                    (value.Length > 32)) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for ReceiveCreater", value, value.ToString());
                }
                _isChanged = _isChanged || _receive_creater != value;
                _receive_creater = value;
                RaisePropertyChanged("ReceiveCreater");
            }
        }
        
        public System.Nullable<short> State {
            get {
                return _state;
            }
            set {
                _isChanged = _isChanged || _state != value;
                _state = value;
                RaisePropertyChanged("State");
            }
        }
        
        public string Remark {
            get {
                return _remark;
            }
            set {
                // Remark has the widest limit in this class, at 512 characters.
                if ((value != null) &&
                    (value.Length > 512)) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }
                _isChanged = _isChanged || _remark != value;
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }
        
        public string HotelCode {
            get {
                return _hotel_code;
            }
            set {
                if ((value != null) &&
                    (value.Length > 32)) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                _isChanged = _isChanged || _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }
        
        public bool IsChanged {
            get { return _isChanged; }
        }
        
        public bool IsDeleted {
            get { return _isDeleted; }
        }
        
        public void MarkAsDeleted () {
            // Also sets the change flag, so a deleted record reads as changed even when no
            // property was modified.
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
