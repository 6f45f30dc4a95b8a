/*
 * Holds one member-type record for binding, deriving from `BaseViewModel` and using its
 * `RaisePropertyChanged` for two of its properties. Most setters follow one pattern: check a
 * length or range limit, throw before storing if it fails, OR a not-equal test into the sticky
 * `_isChanged` flag, then store. `IsChecked` and `IsDisabled` sit outside that pattern and never
 * affect `IsChanged`. Deletion is a separate flag set by `MarkAsDeleted`, which also forces the
 * record to count as changed.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Member
{
    [Serializable]
    public sealed class MemberTypeModel : BaseViewModel
    {
        /// <summary>
        /// Sticky dirty flag: only ORed into by setters and set by `MarkAsDeleted`, never cleared
        /// here, so restoring an original value does not undo it.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        private long? _id;
        private string _type_code;
        private string _type_name;
        private string _level;
        private short? _recharge;
        private decimal? _card_cost;
        private string _reserve_time;
        private short? _overdraw;
        private short? _integral;
        private DateTime? _out_time;
        private string _remark;
        private string _hotel_code;
        private string _accrule_code;
        private string _checkin_standard;
        private string _system_default;
        private string _link_code;
        private short? _business_source;
        private string _site_code;
        private short? _cash_out;
        private short? _effective_time;
        private short? _un_registrable;
        

        /// <summary>
        /// Direct field assignment keeps `IsChanged` false for a fresh instance. `_is_Checked` is
        /// reset to false here as well as at its declaration.
        /// </summary>
        public MemberTypeModel()
        {
            _id = null;
           _type_code  = null;
           _type_name  = null;
           _level  = null;
           _recharge  = null;
           _card_cost  = null;
           _reserve_time  = null;
           _overdraw  = null;
           _integral  = null;
           _out_time  = null;
           _remark  = null;
           _hotel_code  = null;
           _accrule_code  = null;
           _checkin_standard  = null;
           _system_default  = null;
           _link_code  = null;
           _business_source = null;
           _site_code = null;
           _is_Checked = false;
           _cash_out = null;
           _effective_time = null;
           _un_registrable = null;
        }
        
		
        /// <summary>
        /// Auto-property: assigning it neither marks the record changed nor raises a
        /// property-changed notification.
        /// </summary>
        public short? IsDisabled { get; set; }

        public short? CashOut
        {
            get { return _cash_out; }
            set { _isChanged |= _cash_out != value; _cash_out = value; }
        }
        public short? BusinessSource
        {
            get { return _business_source; }
            set { _isChanged |= _business_source != value; _business_source = value; }
        }
        
        public string SiteCode
        {
            get { return _site_code; }
            // Null passes; up to 32 characters is accepted. A longer value throws
            // `ArgumentOutOfRangeException` before either the field or the dirty flag changes.
            set { if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString()); _isChanged |= _site_code != value; _site_code = value; }
        }

        public long? Id
        {
            get { return _id; }
            set { _isChanged |= _id != value; _id = value; }
        }

        public string TypeCode
        {
            get { return _type_code; }
            set { if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for TypeCode", value, value.ToString()); _isChanged |= _type_code != value; _type_code = value; }
        }

        public string TypeName
        {
            get { return _type_name; }
            // Type names allow up to 128 characters, wider than the 32 used for code fields.
            set { if (value != null && value.Length > 128) throw new ArgumentOutOfRangeException("Invalid value for TypeName", value, value.ToString()); _isChanged |= _type_name != value; _type_name = value; }
        }

        public string Level
        {
            get { return _level; }
            set { if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for Level", value, value.ToString()); _isChanged |= _level != value; _level = value; }
        }

        public short? Recharge
        {
            get { return _recharge; }
            set { _isChanged |= _recharge != value; _recharge = value; }
        }

        public decimal? CardCost
        {
            get { return _card_cost; }
            set { _isChanged |= _card_cost != value; _card_cost = value; }
        }

        public string ReserveTime
        {
            get { return _reserve_time; }
            // Stored as text limited to 16 characters; the setter does no parsing or format check.
            set { if (value != null && value.Length > 16) throw new ArgumentOutOfRangeException("Invalid value for ReserveTime", value, value.ToString()); _isChanged |= _reserve_time != value; _reserve_time = value; }
        }

        public short? Overdraw
        {
            get { return _overdraw; }
            set { _isChanged |= _overdraw != value; _overdraw = value; }
        }

        public short? Integral
        {
            get { return _integral; }
            set { _isChanged |= _integral != value; _integral = value; }
        }

        public DateTime? OutTime
        {
            get { return _out_time; }
            set { _isChanged |= _out_time != value; _out_time = value; }
        }

        public string Remark
        {
            get { return _remark; }
            // Up to 512 characters; 513 throws.
            set { if (value != null && value.Length > 512) throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString()); _isChanged |= _remark != value; _remark = value; }
        }

        public string HotelCode
        {
            get { return _hotel_code; }
            set { if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString()); _isChanged |= _hotel_code != value; _hotel_code = value; }
        }

        public string AccruleCode
        {
            get { return _accrule_code; }
            set { if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for AccruleCode", value, value.ToString()); _isChanged |= _accrule_code != value; _accrule_code = value; }
        }

        public string CheckinStandard
        {
            get { return _checkin_standard; }
            set { if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for CheckinStandard", value, value.ToString()); _isChanged |= _checkin_standard != value; _checkin_standard = value; }
        }




        public string SystemDefault
        {
            get { return _system_default; }
            set { if (value != null && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for SystemDefault", value, value.ToString()); _isChanged |= _system_default != value; _system_default = value; }
        }

        public string LinkCode
        {
            get { return _link_code; }
            // Allows up to 64 characters, double the code-field limit.
            set { if (value != null && value.Length > 64) throw new ArgumentOutOfRangeException("Invalid value for LinkCode", value, value.ToString()); _isChanged |= _link_code != value; _link_code = value; }
        }


        /// <summary>
        /// Nullable, so besides true and false it can hold null, which the setter accepts.
        /// </summary>
        private bool? _is_Checked = false;

        public bool? IsChecked
        {
            get { return _is_Checked; }
            // Selection state only: it raises `IsChecked` through the base class but deliberately
            // leaves `_isChanged` alone, so ticking a row does not make the record dirty.
            set { _is_Checked = value; RaisePropertyChanged("IsChecked"); }
        }

        public short? EffectiveTime
        {
            get { return _effective_time; }
            // Negative values throw, while 0 through 32767 are stored. Null passes, because a
            // lifted comparison with null is false, so `EffectiveTime = null` is accepted.
            set { if (value < 0 || value > Int16.MaxValue) { throw new ArgumentOutOfRangeException("Invalid value for EffectiveTime", value, value.ToString()); } _isChanged |= _effective_time != value; _effective_time = value; }
        }

        public short? UnRegistrable
        {
            get { return _un_registrable; }
            // Unlike the other tracked properties, this one both marks the record changed and
            // raises `UnRegistrable`. The notification fires even when the value is unchanged.
            set { _isChanged |= _un_registrable != value; _un_registrable = value; RaisePropertyChanged("UnRegistrable"); }
        }

        public bool IsChanged
        {
            get { return _isChanged; }
        }

        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        /// <summary>
        /// After this call both `IsDeleted` and `IsChanged` read true, and neither can be reset
        /// through this class.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
