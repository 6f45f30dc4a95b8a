/*
 * Holds one member-interest record as nullable fields behind properties, and keeps a dirty flag so
 * callers can tell whether anything has changed since construction. Each setter first checks any
 * length limit, then ORs a not-equal test into `_isChanged`, then stores the value. A rejected
 * value throws before the field or flag is touched. Deletion is recorded separately through
 * `MarkAsDeleted`, which also forces the record to count as changed.
 */
using System;
namespace ALMERO.SvcModel.Member {
    [Serializable]
    public sealed class MemberInterestModel {
        /// <summary>
        /// Sticky dirty flag: setters only OR into it and nothing shown clears it. Setting a
        /// property back to its earlier value therefore still leaves it true.
        /// </summary>
        private bool _isChanged;
        /// <summary>
        /// Set only by `MarkAsDeleted`; there is no setter, so once true it stays true for the life
        /// of the instance.
        /// </summary>
        private bool _isDeleted;
        private long? _id;
        private string _interest_code;
        private string _type_code;
        private short? _preferential_way;
        private short? _is_dishes_discount;
        private int? _discount;
        private short? _is_recharge_integral;
        private int? _recharge_integral;
        private short? _is_discount_integral;
        private int? _discount_integral;
        /// <summary>
        /// Backs the `IsDelete` data property, which is independent of `_isDeleted`: setting
        /// `IsDelete` marks the record changed but does not make `IsDeleted` true.
        /// </summary>
        private short? _is_delete;
        private DateTime? _delete_time;
        private string _site_code;
        private string _hotel_code;
        private string _system_default;

        /// <summary>
        /// Fields are assigned directly rather than through the setters, so a new instance reports
        /// `IsChanged` as false until a setter receives a differing value.
        /// </summary>
        public MemberInterestModel() {
            _id = null;
            _interest_code = null;
            _type_code = null;
            _preferential_way = null;
            _is_dishes_discount = null;
            _discount = null;
            _is_recharge_integral = null;
            _recharge_integral = null;
            _is_discount_integral = null;
            _discount_integral = null;
            _is_delete = null;
            _delete_time = null;
            _site_code = null;
            _hotel_code = null;
            _system_default = null;
        }

        public long? Id {
            get { return _id; }
            // The lifted comparison treats two nulls as equal, so assigning null to a null `Id`
            // leaves the flag alone. Null to 5, or 5 to 6, sets it.
            set { _isChanged |= _id != value; _id = value; }
        }

        public string InterestCode {
            get { return _interest_code; }
            // Null is allowed and skips the check; a 32-character code is accepted and 33 throws.
            // The exception carries the rejected string as its actual value, and the throw happens
            // before the flag or field changes.
            set { if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for InterestCode", value, value.ToString()); _isChanged |= _interest_code != value; _interest_code = value; }
        }

        public string TypeCode {
            get { return _type_code; }
            set { if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for TypeCode", value, value.ToString()); _isChanged |= _type_code != value; _type_code = value; }
        }

        public short? PreferentialWay {
            get { return _preferential_way; }
            set { _isChanged |= _preferential_way != value; _preferential_way = value; }
        }

        public short? IsDishesDiscount {
            get { return _is_dishes_discount; }
            set { _isChanged |= _is_dishes_discount != value; _is_dishes_discount = value; }
        }

        public int? Discount {
            get { return _discount; }
            set { _isChanged |= _discount != value; _discount = value; }
        }

        public short? IsRechargeIntegral {
            get { return _is_recharge_integral; }
            set { _isChanged |= _is_recharge_integral != value; _is_recharge_integral = value; }
        }

        public int? RechargeIntegral {
            get { return _recharge_integral; }
            set { _isChanged |= _recharge_integral != value; _recharge_integral = value; }
        }

        public short? IsDiscountIntegral {
            get { return _is_discount_integral; }
            set { _isChanged |= _is_discount_integral != value; _is_discount_integral = value; }
        }

        public int? DiscountIntegral {
            get { return _discount_integral; }
            set { _isChanged |= _discount_integral != value; _discount_integral = value; }
        }

        /// <summary>
        /// A short stored as-is; this class puts no range on it and gives it no link to
        /// `DeleteTime`.
        /// </summary>
        public short? IsDelete {
            get { return _is_delete; }
            set { _isChanged |= _is_delete != value; _is_delete = value; }
        }

        public DateTime? DeleteTime {
            get { return _delete_time; }
            set { _isChanged |= _delete_time != value; _delete_time = value; }
        }

        public string SiteCode {
            get { return _site_code; }
            set { if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString()); _isChanged |= _site_code != value; _site_code = value; }
        }

        public string HotelCode {
            get { return _hotel_code; }
            set { if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString()); _isChanged |= _hotel_code != value; _hotel_code = value; }
        }

        public string SystemDefault {
            get { return _system_default; }
            set { if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for SystemDefault", value, value.ToString()); _isChanged |= _system_default != value; _system_default = value; }
        }

        /// <summary>
        /// True after any setter changed a value or after `MarkAsDeleted`.
        /// </summary>
        public bool IsChanged {
            get { return _isChanged; }
        }

        public bool IsDeleted {
            get { return _isDeleted; }
        }

        /// <summary>
        /// Also sets `_isChanged`, so a deleted record is reported as changed even if no property
        /// was ever assigned.
        /// </summary>
        public void MarkAsDeleted() {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
