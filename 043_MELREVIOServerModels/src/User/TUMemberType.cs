/*
 * A serializable view model for one member-type record, made of nullable fields, each wrapped in a
 * property. Every setter follows the same path. It first runs an optional maximum-length check on
 * strings. It then ORs a "value differs" test into the shared `_isChanged` flag, stores the value
 * and raises a property-changed notification through the `BaseViewModel` base. `IsChanged` and
 * `IsDeleted` expose that record state. `MarkAsDeleted` is the only member here that sets the
 * deleted flag.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    /// <summary>
    /// Under `[Serializable]`, runtime serialization copies every instance field not marked
    /// `NonSerialized`, including `_isChanged` and `_isDeleted`, so a deserialized copy keeps its
    /// change and delete state.
    /// </summary>
    [Serializable]
    public class TUMemberType : BaseViewModel
    {
        /// <summary>
        /// The constructor writes the fields directly rather than through the setters. A new
        /// instance therefore starts with `IsChanged` false and raises no notifications while it is
        /// built.
        /// </summary>
        public TUMemberType()
        {


            // Every field starts as null, so an unset property is told apart from one set to zero
            // or an empty string.
            _id = null;
            _type_code = null;
            _type_name = null;
            _level = null;
            _recharge = null;
            _card_cost = null;
            _reserve_time = null;
            _overdraw = null;
            _integral = null;
            _out_time = null;
            _remark = null;
            _hotel_code = null;
            _accrule_code = null;
            _checkin_standard = null;
            _system_default = null;
            _linkcode = null;
            _site_code = null;
            _business_source = null;
            _is_disable = null;

            _name = null;
            _cash_out = null;
            _effective_time = null;
            _un_registrable = null;
        }
        #region CashOut
        private Int16? _cash_out;
        public Int16? CashOut
        {
            get
            {
                return _cash_out;
            }
            set
            {
                // The flag is ORed, never assigned. Setting `CashOut` from null to 5 and back to
                // null still leaves `IsChanged` true. Nothing in this class clears the flag once
                // it is set.
                _isChanged |= _cash_out != value;
                _cash_out = value;
                // The notification fires even when the new value equals the old one, so listeners
                // can get events that come with no change.
                RaisePropertyChanged("CashOut");
            }
        }
        #endregion
        #region Name
        private string _name;
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // String `!=` compares ordinally and is case-sensitive, so replacing "Gold" with
                // "gold" counts as a change. `Name` has no length check, unlike most string
                // properties here.
                _isChanged |= _name != value;
                _name = value;
                RaisePropertyChanged("Name");
            }
        }
        #endregion
        #region IsDisable
        private Int16? _is_disable;
        public Int16? IsDisable
        {
            get
            {
                return _is_disable;
            }
            set
            {
                // For nullable numbers, null and 0 compare as different, so setting `IsDisable`
                // from null to 0 marks the record changed.
                _isChanged |= _is_disable != value;
                _is_disable = value;
                RaisePropertyChanged("IsDisable");
            }
        }
        #endregion
        #region LinkCode
        private string _linkcode;
        public string LinkCode
        {
            get
            {
                return _linkcode;
            }
            set
            {
                // A different value marks the record changed, as in the other setters.
                _isChanged |= _linkcode != value;
                _linkcode = value;
                RaisePropertyChanged("LinkCode");
            }
        }
        #endregion
        #region HotelCode
        private string _hotel_code;
        public string HotelCode
        {
            get
            {
                return _hotel_code;
            }
            set
            {
                // The length check runs before the flag or the field is touched. A 33-character
                // value throws and leaves the old value, the change flag and the listeners
                // untouched. Null and the empty string pass, and exactly 32 characters is
                // accepted.
                if (value != null && value.Length > 32)
                {
                    // The exception carries the rejected string as its actual value, so callers
                    // catching it can see what was refused.
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }
        #endregion
        #region AccruleCode
        private string _accrule_code;
        public string AccruleCode
        {
            get
            {
                return _accrule_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for AccruleCode", value, value.ToString());
                }
                _isChanged |= _accrule_code != value;
                _accrule_code = value;
                RaisePropertyChanged("AccruleCode");
            }
        }
        #endregion
        #region Id
        private long? _id;
        public long? Id
        {
            get
            {
                return _id;
            }
            set
            {
                // `Id` takes part in change tracking like any other property, so assigning it
                // after construction marks the record changed.
                _isChanged |= _id != value;
                _id = value;
                RaisePropertyChanged("Id");
            }
        }
        #endregion
        #region TypeCode
        private string _type_code;
        public string TypeCode
        {
            get
            {
                return _type_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for TypeCode", value, value.ToString());
                }
                _isChanged |= _type_code != value;
                _type_code = value;
                RaisePropertyChanged("TypeCode");
            }
        }
        #endregion
        #region TypeName
        private string _type_name;
        public string TypeName
        {
            get
            {
                return _type_name;
            }
            set
            {
                // `TypeName` allows up to 128 characters, a wider limit than the 32 used by the
                // code-like fields.
                if (value != null && value.Length > 128)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for TypeName", value, value.ToString());
                }
                _isChanged |= _type_name != value;
                _type_name = value;
                RaisePropertyChanged("TypeName");
            }
        }
        #endregion
        #region Level
        private string _level;
        public string Level
        {
            get
            {
                return _level;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Level", value, value.ToString());
                }
                _isChanged |= _level != value;
                _level = value;
                RaisePropertyChanged("Level");
            }
        }
        #endregion
        #region Recharge
        /// <summary>
        /// `Recharge` is an `Int16?` with no range check, so any value from -32768 to 32767, or
        /// null, is stored.
        /// </summary>
        private Int16? _recharge;
        public Int16? Recharge
        {
            get
            {
                return _recharge;
            }
            set
            {
                _isChanged |= _recharge != value;
                _recharge = value;
                RaisePropertyChanged("Recharge");
            }
        }
        #endregion
        #region CardCost
        private decimal? _card_cost;
        public decimal? CardCost
        {
            get
            {
                return _card_cost;
            }
            set
            {
                // The decimal comparison is by numeric value, so replacing 1.0 with 1.00 does not
                // mark the record changed, although the stored scale becomes the new one.
                _isChanged |= _card_cost != value;
                _card_cost = value;
                RaisePropertyChanged("CardCost");
            }
        }
        #endregion
        #region EffectiveTime
        private Int16? _effective_time;
        public Int16? EffectiveTime
        {
            get
            {
                return _effective_time;
            }
            set
            {
                _isChanged |= _effective_time != value;
                _effective_time = value;
                RaisePropertyChanged("EffectiveTime");
            }
        }
        #endregion
        #region ReserveTime
        private string _reserve_time;
        public string ReserveTime
        {
            get
            {
                return _reserve_time;
            }
            set
            {
                // `ReserveTime` is held as text limited to 16 characters, not as a date type, so
                // any string of that length or shorter is stored.
                if (value != null && value.Length > 16)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for ReserveTime", value, value.ToString());
                }
                _isChanged |= _reserve_time != value;
                _reserve_time = value;
                RaisePropertyChanged("ReserveTime");
            }
        }
        #endregion
        #region Overdraw
        private Int16? _overdraw;
        public Int16? Overdraw
        {
            get
            {
                return _overdraw;
            }
            set
            {
                _isChanged |= _overdraw != value;
                _overdraw = value;
                RaisePropertyChanged("Overdraw");
            }
        }
        #endregion
        #region UnRegistrable
        private Int16? _un_registrable;
        public Int16? UnRegistrable
        {
            get
            {
                return _un_registrable;
            }
            set
            {
                _isChanged |= _un_registrable != value;
                _un_registrable = value;
                RaisePropertyChanged("UnRegistrable");
            }
        }
        #endregion
        #region Integral
        private Int16? _integral;
        public Int16? Integral
        {
            get
            {
                return _integral;
            }
            set
            {
                _isChanged |= _integral != value;
                _integral = value;
                RaisePropertyChanged("Integral");
            }
        }
        #endregion
        #region OutTime
        private DateTime? _out_time;
        public DateTime? OutTime
        {
            get
            {
                return _out_time;
            }
            set
            {
                // `DateTime` equality compares ticks only. A value with the same ticks but a
                // different `Kind` is not flagged as a change, yet it still replaces the stored
                // value.
                _isChanged |= _out_time != value;
                _out_time = value;
                RaisePropertyChanged("OutTime");
            }
        }
        #endregion
        #region Remark
        private string _remark;
        public string Remark
        {
            get
            {
                return _remark;
            }
            set
            {
                // `Remark` has the largest limit in the class, 512 characters. A longer string
                // throws before anything is stored.
                if (value != null && value.Length > 512)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }
                _isChanged |= _remark != value;
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }
        #endregion
        /// <summary>
        /// This is the shared dirty flag written by every setter and by `MarkAsDeleted`. It is
        /// read-only from outside, so only this class can change it.
        /// </summary>
        private bool _isChanged;
        public bool IsChanged
        {
            get
            {
                return _isChanged;
            }
        }
        /// <summary>
        /// The deleted flag is set only through `MarkAsDeleted`. No member in this class sets it
        /// back to false.
        /// </summary>
        private bool _isDeleted;
        public bool IsDeleted
        {
            get
            {
                return _isDeleted;
            }
        }


		private string _checkin_standard;
		public  string CheckinStandard
		{
			get
			{
				return _checkin_standard;
			}
			set
			{
                // This uses the same 32-character limit and pre-check order as the other code
                // fields. A rejected value leaves `CheckinStandard` unchanged.
                if (value != null && value.Length > 32)
				{
				throw new ArgumentOutOfRangeException("Invalid value for _checkin_standard", value, value.ToString());
				}
					// The flag update and the assignment sit on one line, but the order is the
					// same as elsewhere: compare first, then store.
					_isChanged |= _checkin_standard != value; _checkin_standard = value;
				RaisePropertyChanged("CheckinStandard");
			}
		}
  
		private string _system_default;
		public  string SystemDefault
		{
			get
			{
				return _system_default;
			}
			set
			{
                // `SystemDefault` is stored as a string of up to 32 characters, with no check on
                // its content.
                if (value != null && value.Length > 32)
				{
				throw new ArgumentOutOfRangeException("Invalid value for _system_default", value, value.ToString());
				}
					_isChanged |= _system_default != value; _system_default = value;
				RaisePropertyChanged("SystemDefault");
			}
		}
  
		private string _site_code;
		public  string SiteCode
		{
			get
			{
				return _site_code;
			}
			set
			{
                // `SiteCode` follows the same rule as `HotelCode`: null or up to 32 characters,
                // otherwise an exception before any state changes.
                if (value != null && value.Length > 32)
				{
				throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString());
				}
					_isChanged |= _site_code != value; _site_code = value;
				RaisePropertyChanged("SiteCode");
			}
		}
  
		private Int16? _business_source;
		public  Int16? BusinessSource
		{
			get
			{
				return _business_source;
			}
			set
			{
					// `BusinessSource` has no range check. The only test is whether it differs
					// from the current value, with null unequal to any number.
					_isChanged |= _business_source != value; _business_source = value;
				RaisePropertyChanged("BusinessSource");
			}
		}
  

		/// <summary>
		/// The method flags the record both as deleted and as changed, so code that looks only at
		/// `IsChanged` still notices it. It raises no property-changed notification, so bound
		/// listeners are not told.
		/// </summary>
		public void MarkAsDeleted()
		{
			_isDeleted = true;
			_isChanged = true;
		}
    }
}
