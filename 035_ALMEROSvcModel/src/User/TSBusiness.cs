/*
 * Holds one serializable record of business-day figures for a hotel code and a site code: dates,
 * money amounts, counts and two text codes, all exposed as properties. Every setter follows one
 * path: optionally validate length, OR whether the value differs into the shared _isChanged flag,
 * store the value, then call RaisePropertyChanged from BaseViewModel with the property's own name.
 * Nothing in the class clears _isChanged, so it records whether any property was set to a
 * different value, or the record was marked deleted, since construction. MarkAsDeleted is the only
 * way to set the deletion flag, and it also sets the change flag.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// Fields here, including both state flags, form the serialized state under a formatter that
    /// honours this attribute, so a copy carries its changed and deleted status with it.
    /// </summary>
    [Serializable]
    public sealed class TSBusiness : BaseViewModel
    {
        /// <summary>
        /// Shared by every setter and MarkAsDeleted; it only moves from false to true within this
        /// class, and is read through IsChanged.
        /// </summary>
        private bool _isChanged;
        /// <summary>
        /// Set only by MarkAsDeleted and never reset here; read through IsDeleted.
        /// </summary>
        private bool _isDeleted;
        /// <summary>
        /// Null until a value is assigned, because the constructor sets it to null explicitly.
        /// </summary>
        private long? _id;
        private DateTime? _business_date;
        private DateTime? _business_begin_date;
        private DateTime? _business_end_date;
        private string _hotel_code;
        private string _site_code;
        /// <summary>
        /// Like every decimal? field below, this starts at 0M rather than null, so a new instance
        /// reports zero amounts until a caller sets otherwise.
        /// </summary>
        private decimal? _s_cash;
        private decimal? _s_bank_card;
        private decimal? _s_member_card;
        private decimal? _s_alipay;
        private decimal? _s_wechat;
        private decimal? _s_wipe_zero;
        private decimal? _s_gua_account;
        private decimal? _s_gua_room_account;
        private decimal? _s_free_single;
        private decimal? _s_cash_coupon;
        private decimal? _s_check;
        private decimal? _s_other;
        private decimal? _s_total_money;
        private decimal? _y_consume_number;
        private decimal? _y_average_consume;
        private decimal? _y_consume_peopel;
        private decimal? _y_per_capita_consume;
        private decimal? _y_dish_consume;
        private decimal? _y_service_charge;
        private decimal? _y_balance_min_charge;
        private decimal? _y_discount_total;
        private decimal? _y_giving_money;
        private decimal? _y_discount_money;
        private decimal? _y_system_discount;
        private decimal? _y_receivable_total;
        private decimal? _member_recharge_money;
        private decimal? _member_recharge_cash;
        private decimal? _member_recharge_bankcard;
        private decimal? _member_recharge_wechat;
        private decimal? _member_recharge_alipay;
        private decimal? _member_giving_money;
        /// <summary>
        /// The only nullable int field; starts at 0, not null.
        /// </summary>
        private int? _member_card_number;
        private decimal? _unit_pre_receivable;
        private decimal? _unit_cash;
        private decimal? _unit_bank_card;
        private decimal? _unit_wechat;
        private decimal? _unit_alipay;
        private decimal? _unit_check;
        private decimal? _receivable_back;
        private decimal? _r_cash;
        private decimal? _r_bank_card;
        private decimal? _r_other;
        private decimal? _y_box_fee;
        private decimal? _y_group_dish_bucha;
        private string _third_site_name;
        private decimal? _y_third_other;
        private decimal? _member_recharge_other;
        private decimal? _unit_other;
        /// <summary>
        /// Not nullable and not assigned in the constructor, so it starts at the default 0 and can
        /// never hold null, unlike the other numeric fields.
        /// </summary>
        private int _s_type_source; 

		/// <summary>
		/// Writes the fields directly rather than through the properties, so construction raises no
		/// property-changed notifications and leaves _isChanged false. Identity, dates, codes and
		/// the third text value start null; all amounts start at zero.
		/// </summary>
		public TSBusiness()
		{
			_id = null;
			_business_date = null;
			_business_begin_date = null;
			_business_end_date = null;
			_hotel_code = null;
			_site_code = null;
			_s_cash = 0M;
			_s_bank_card = 0M;
			_s_member_card = 0M;
			_s_alipay = 0M;
			_s_wechat = 0M;
			_s_wipe_zero = 0M;
			_s_gua_account = 0M;
			_s_gua_room_account = 0M;
			_s_free_single = 0M;
			_s_cash_coupon = 0M;
			_s_check = 0M;
			_s_other = 0M;
			_s_total_money = 0M;
			_y_consume_number = 0M;
			_y_average_consume = 0M;
			_y_consume_peopel = 0M;
			_y_per_capita_consume = 0M;
			_y_dish_consume = 0M;
			_y_service_charge = 0M;
			_y_balance_min_charge = 0M;
			_y_discount_total = 0M;
			_y_giving_money = 0M;
			_y_discount_money = 0M;
			_y_system_discount = 0M;
			_y_receivable_total = 0M;
			_member_recharge_money = 0M;
			_member_recharge_cash = 0M;
			_member_recharge_bankcard = 0M;
			_member_recharge_wechat = 0M;
			_member_recharge_alipay = 0M;
			_member_giving_money = 0M;
			_member_card_number = 0;
			_unit_pre_receivable = 0M;
			_unit_cash = 0M;
			_unit_bank_card = 0M;
			_unit_wechat = 0M;
			_unit_alipay = 0M;
			_unit_check = 0M;
			_receivable_back = 0M;
			_r_cash = 0M;
			_r_bank_card = 0M;
			_r_other = 0M;
			_y_box_fee = 0M;
			_y_group_dish_bucha = 0M;
			_third_site_name = null;
			_y_third_other = 0M;
			_member_recharge_other = 0M;
			// _s_type_source is left out here; it keeps its default of 0.
			_unit_other = 0M;
		}

        #region 字段
        /// <summary>
        /// Accepts null or any string of up to 256 characters; the limit is checked before any
        /// state is touched.
        /// </summary>
        public string ThirdSiteName
        {
            get { return _third_site_name; }
            set
            {
                // Example: a 256-character string passes, while a 257-character string throws. On
                // a throw the field, the change flag and the notification are all left untouched.
                if (value != null && value.Length > 256)
                {
                    // The rejected string is passed as the exception's ActualValue, so a handler
                    // can read what was refused.
                    throw new ArgumentOutOfRangeException("Invalid value for ThirdSiteName", value, value.ToString());
                }
                // The compound OR keeps the flag true once any earlier assignment changed
                // something. String != compares contents, so assigning "A" over an equal "A" adds
                // false and leaves the flag as it was.
                _isChanged |= _third_site_name != value;
                _third_site_name = value;
                // Raised on every assignment, including one that stores an equal value, so
                // listeners can be notified without the record having changed.
                RaisePropertyChanged("ThirdSiteName");
            }
        }


        public decimal? YThirdOther
        {
            get { return _y_third_other; }
            set
            {
                // The lifted decimal comparison treats null and 0M as different, so setting null
                // on a new instance marks the record changed. Decimal equality ignores scale:
                // assigning 1.00M over 1.0M adds false to the flag, but the new scale is still
                // stored.
                _isChanged |= _y_third_other != value;
                _y_third_other = value;
                RaisePropertyChanged("YThirdOther");
            }
        }


        public decimal? MemberRechargeOther
        {
            get { return _member_recharge_other; }
            set
            {
                _isChanged |= _member_recharge_other != value;
                _member_recharge_other = value;
                RaisePropertyChanged("MemberRechargeOther");
            }
        }


        public decimal? UnitOther
        {
            get { return _unit_other; }
            set
            {
                _isChanged |= _unit_other != value;
                _unit_other = value;
                RaisePropertyChanged("UnitOther");
            }
        }
        
        /// <summary>
        /// Same change-tracking pattern as the amounts; assigning null over null or an equal number
        /// leaves the flag alone.
        /// </summary>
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
        
        /// <summary>
        /// DateTime equality compares ticks only, so assigning a value with the same ticks but a
        /// different Kind does not mark the record changed, although the new value is still stored.
        /// </summary>
        public DateTime? BusinessDate
        {
            get { return _business_date; }
            set
            {
                _isChanged |= _business_date != value;
                _business_date = value;
                RaisePropertyChanged("BusinessDate");
            }
        }
        
        /// <summary>
        /// Nothing here checks this date against BusinessEndDate or BusinessDate; any combination
        /// is accepted.
        /// </summary>
        public DateTime? BusinessBeginDate
        {
            get { return _business_begin_date; }
            set
            {
                _isChanged |= _business_begin_date != value;
                _business_begin_date = value;
                RaisePropertyChanged("BusinessBeginDate");
            }
        }
        
        public DateTime? BusinessEndDate
        {
            get { return _business_end_date; }
            set
            {
                _isChanged |= _business_end_date != value;
                _business_end_date = value;
                RaisePropertyChanged("BusinessEndDate");
            }
        }
        
        /// <summary>
        /// Same guard as ThirdSiteName but with a 32-character limit: null or up to 32 characters
        /// is accepted, and 33 throws before anything changes.
        /// </summary>
        public string HotelCode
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
        
        /// <summary>
        /// Also limited to 32 characters; it is validated independently of HotelCode, with no rule
        /// linking the two values.
        /// </summary>
        public string SiteCode
        {
            get { return _site_code; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString());
                }
                _isChanged |= _site_code != value;
                _site_code = value;
                RaisePropertyChanged("SiteCode");
            }
        }
        
        /// <summary>
        /// The amount properties that follow have no range checks, so negative values and null are
        /// stored as given.
        /// </summary>
        public decimal? SCash
        {
            get { return _s_cash; }
            set
            {
                _isChanged |= _s_cash != value;
                _s_cash = value;
                RaisePropertyChanged("SCash");
            }
        }
        
        public decimal? SBankCard
        {
            get { return _s_bank_card; }
            set
            {
                _isChanged |= _s_bank_card != value;
                _s_bank_card = value;
                RaisePropertyChanged("SBankCard");
            }
        }
        
        public decimal? SMemberCard
        {
            get { return _s_member_card; }
            set
            {
                _isChanged |= _s_member_card != value;
                _s_member_card = value;
                RaisePropertyChanged("SMemberCard");
            }
        }
        
        public decimal? SAlipay
        {
            get { return _s_alipay; }
            set
            {
                _isChanged |= _s_alipay != value;
                _s_alipay = value;
                RaisePropertyChanged("SAlipay");
            }
        }
        
        public decimal? SWechat
        {
            get { return _s_wechat; }
            set
            {
                _isChanged |= _s_wechat != value;
                _s_wechat = value;
                RaisePropertyChanged("SWechat");
            }
        }
        
        public decimal? SWipeZero
        {
            get { return _s_wipe_zero; }
            set
            {
                _isChanged |= _s_wipe_zero != value;
                _s_wipe_zero = value;
                RaisePropertyChanged("SWipeZero");
            }
        }
        
        public decimal? SGuaAccount
        {
            get { return _s_gua_account; }
            set
            {
                _isChanged |= _s_gua_account != value;
                _s_gua_account = value;
                RaisePropertyChanged("SGuaAccount");
            }
        }
        
        public decimal? SGuaRoomAccount
        {
            get { return _s_gua_room_account; }
            set
            {
                _isChanged |= _s_gua_room_account != value;
                _s_gua_room_account = value;
                RaisePropertyChanged("SGuaRoomAccount");
            }
        }
        
        public decimal? SFreeSingle
        {
            get { return _s_free_single; }
            set
            {
                _isChanged |= _s_free_single != value;
                _s_free_single = value;
                RaisePropertyChanged("SFreeSingle");
            }
        }
        
        public decimal? SCashCoupon
        {
            get { return _s_cash_coupon; }
            set
            {
                _isChanged |= _s_cash_coupon != value;
                _s_cash_coupon = value;
                RaisePropertyChanged("SCashCoupon");
            }
        }
        
        public decimal? SCheck
        {
            get { return _s_check; }
            set
            {
                _isChanged |= _s_check != value;
                _s_check = value;
                RaisePropertyChanged("SCheck");
            }
        }
        
        public decimal? SOther
        {
            get { return _s_other; }
            set
            {
                _isChanged |= _s_other != value;
                _s_other = value;
                RaisePropertyChanged("SOther");
            }
        }
        
        /// <summary>
        /// Stored as given like the other amounts; no code here sums the individual payment amounts
        /// into it, so keeping them consistent is the caller's job.
        /// </summary>
        public decimal? STotalMoney
        {
            get { return _s_total_money; }
            set
            {
                _isChanged |= _s_total_money != value;
                _s_total_money = value;
                RaisePropertyChanged("STotalMoney");
            }
        }
        
        /// <summary>
        /// A decimal?, so fractional counts are accepted; nothing here rounds the value.
        /// </summary>
        public decimal? YConsumeNumber
        {
            get { return _y_consume_number; }
            set
            {
                _isChanged |= _y_consume_number != value;
                _y_consume_number = value;
                RaisePropertyChanged("YConsumeNumber");
            }
        }
        
        public decimal? YAverageConsume
        {
            get { return _y_average_consume; }
            set
            {
                _isChanged |= _y_average_consume != value;
                _y_average_consume = value;
                RaisePropertyChanged("YAverageConsume");
            }
        }
        
        public decimal? YConsumePeopel
        {
            get { return _y_consume_peopel; }
            set
            {
                _isChanged |= _y_consume_peopel != value;
                _y_consume_peopel = value;
                RaisePropertyChanged("YConsumePeopel");
            }
        }
        
        /// <summary>
        /// Not derived from any other property; the class never divides or recomputes one value
        /// from another.
        /// </summary>
        public decimal? YPerCapitaConsume
        {
            get { return _y_per_capita_consume; }
            set
            {
                _isChanged |= _y_per_capita_consume != value;
                _y_per_capita_consume = value;
                RaisePropertyChanged("YPerCapitaConsume");
            }
        }
        
        public decimal? YDishConsume
        {
            get { return _y_dish_consume; }
            set
            {
                _isChanged |= _y_dish_consume != value;
                _y_dish_consume = value;
                RaisePropertyChanged("YDishConsume");
            }
        }
        
        public decimal? YServiceCharge
        {
            get { return _y_service_charge; }
            set
            {
                _isChanged |= _y_service_charge != value;
                _y_service_charge = value;
                RaisePropertyChanged("YServiceCharge");
            }
        }
        
        public decimal? YBalanceMinCharge
        {
            get { return _y_balance_min_charge; }
            set
            {
                _isChanged |= _y_balance_min_charge != value;
                _y_balance_min_charge = value;
                RaisePropertyChanged("YBalanceMinCharge");
            }
        }
        
        public decimal? YDiscountTotal
        {
            get { return _y_discount_total; }
            set
            {
                _isChanged |= _y_discount_total != value;
                _y_discount_total = value;
                RaisePropertyChanged("YDiscountTotal");
            }
        }
        
        public decimal? YGivingMoney
        {
            get { return _y_giving_money; }
            set
            {
                _isChanged |= _y_giving_money != value;
                _y_giving_money = value;
                RaisePropertyChanged("YGivingMoney");
            }
        }
        
        public decimal? YDiscountMoney
        {
            get { return _y_discount_money; }
            set
            {
                _isChanged |= _y_discount_money != value;
                _y_discount_money = value;
                RaisePropertyChanged("YDiscountMoney");
            }
        }
        
        public decimal? YSystemDiscount
        {
            get { return _y_system_discount; }
            set
            {
                _isChanged |= _y_system_discount != value;
                _y_system_discount = value;
                RaisePropertyChanged("YSystemDiscount");
            }
        }
        
        public decimal? YReceivableTotal
        {
            get { return _y_receivable_total; }
            set
            {
                _isChanged |= _y_receivable_total != value;
                _y_receivable_total = value;
                RaisePropertyChanged("YReceivableTotal");
            }
        }
        
        /// <summary>
        /// No setter here compares this value with the individual amounts that follow it; each is
        /// tracked separately.
        /// </summary>
        public decimal? MemberRechargeMoney
        {
            get { return _member_recharge_money; }
            set
            {
                _isChanged |= _member_recharge_money != value;
                _member_recharge_money = value;
                RaisePropertyChanged("MemberRechargeMoney");
            }
        }
        
        public decimal? MemberRechargeCash
        {
            get { return _member_recharge_cash; }
            set
            {
                _isChanged |= _member_recharge_cash != value;
                _member_recharge_cash = value;
                RaisePropertyChanged("MemberRechargeCash");
            }
        }
        
        public decimal? MemberRechargeBankcard
        {
            get { return _member_recharge_bankcard; }
            set
            {
                _isChanged |= _member_recharge_bankcard != value;
                _member_recharge_bankcard = value;
                RaisePropertyChanged("MemberRechargeBankcard");
            }
        }
        
        public decimal? MemberRechargeWechat
        {
            get { return _member_recharge_wechat; }
            set
            {
                _isChanged |= _member_recharge_wechat != value;
                _member_recharge_wechat = value;
                RaisePropertyChanged("MemberRechargeWechat");
            }
        }
        
        public decimal? MemberRechargeAlipay
        {
            get { return _member_recharge_alipay; }
            set
            {
                _isChanged |= _member_recharge_alipay != value;
                _member_recharge_alipay = value;
                RaisePropertyChanged("MemberRechargeAlipay");
            }
        }
        
        public decimal? MemberGivingMoney
        {
            get { return _member_giving_money; }
            set
            {
                _isChanged |= _member_giving_money != value;
                _member_giving_money = value;
                RaisePropertyChanged("MemberGivingMoney");
            }
        }
        
        /// <summary>
        /// The lifted int comparison makes null and 0 different, so on a new instance assigning
        /// null marks the record changed while assigning 0 does not.
        /// </summary>
        public int? MemberCardNumber
        {
            get { return _member_card_number; }
            set
            {
                _isChanged |= _member_card_number != value;
                _member_card_number = value;
                RaisePropertyChanged("MemberCardNumber");
            }
        }
        
        public decimal? UnitPreReceivable
        {
            get { return _unit_pre_receivable; }
            set
            {
                _isChanged |= _unit_pre_receivable != value;
                _unit_pre_receivable = value;
                RaisePropertyChanged("UnitPreReceivable");
            }
        }
        
        public decimal? UnitCash
        {
            get { return _unit_cash; }
            set
            {
                _isChanged |= _unit_cash != value;
                _unit_cash = value;
                RaisePropertyChanged("UnitCash");
            }
        }
        
        public decimal? UnitBankCard
        {
            get { return _unit_bank_card; }
            set
            {
                _isChanged |= _unit_bank_card != value;
                _unit_bank_card = value;
                RaisePropertyChanged("UnitBankCard");
            }
        }
        
        public decimal? UnitWechat
        {
            get { return _unit_wechat; }
            set
            {
                _isChanged |= _unit_wechat != value;
                _unit_wechat = value;
                RaisePropertyChanged("UnitWechat");
            }
        }
        
        public decimal? UnitAlipay
        {
            get { return _unit_alipay; }
            set
            {
                _isChanged |= _unit_alipay != value;
                _unit_alipay = value;
                RaisePropertyChanged("UnitAlipay");
            }
        }
        
        public decimal? UnitCheck
        {
            get { return _unit_check; }
            set
            {
                _isChanged |= _unit_check != value;
                _unit_check = value;
                RaisePropertyChanged("UnitCheck");
            }
        }
        
        /// <summary>
        /// Same pattern: value differences feed the shared flag and a notification follows every
        /// assignment.
        /// </summary>
        public decimal? ReceivableBack
        {
            get { return _receivable_back; }
            set
            {
                _isChanged |= _receivable_back != value;
                _receivable_back = value;
                RaisePropertyChanged("ReceivableBack");
            }
        }
        
        public decimal? RCash
        {
            get { return _r_cash; }
            set
            {
                _isChanged |= _r_cash != value;
                _r_cash = value;
                RaisePropertyChanged("RCash");
            }
        }
        
        public decimal? RBankCard
        {
            get { return _r_bank_card; }
            set
            {
                _isChanged |= _r_bank_card != value;
                _r_bank_card = value;
                RaisePropertyChanged("RBankCard");
            }
        }
        
        public decimal? ROther
        {
            get { return _r_other; }
            set
            {
                _isChanged |= _r_other != value;
                _r_other = value;
                RaisePropertyChanged("ROther");
            }
        }
        
        public decimal? YBoxFee
        {
            get { return _y_box_fee; }
            set
            {
                _isChanged |= _y_box_fee != value;
                _y_box_fee = value;
                RaisePropertyChanged("YBoxFee");
            }
        }
        
        /// <summary>
        /// The notification name differs in case from the field name; it matches the property name,
        /// which is the string listeners receive.
        /// </summary>
        public decimal? YGroupDishBuCha
        {
            get { return _y_group_dish_bucha; }
            set
            {
                _isChanged |= _y_group_dish_bucha != value;
                _y_group_dish_bucha = value;
                RaisePropertyChanged("YGroupDishBuCha");
            }
        }


        /// <summary>
        /// Because the field is a plain int, assigning 0 to a new instance adds false to the change
        /// flag but still raises the notification.
        /// </summary>
        public int STypeSource
        {
            get { return _s_type_source; }
            set
            {
                _isChanged |= _s_type_source != value;
                _s_type_source = value;
                RaisePropertyChanged("STypeSource");
            }
        }


        #endregion
        #region 状态

        /// <summary>
        /// Has no setter and the class has no reset method, so once true it stays true for this
        /// instance. A caller that wants fresh tracking must use a new instance.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }

        /// <summary>
        /// Read-only view of _isDeleted; it becomes true only through MarkAsDeleted.
        /// </summary>
        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        /// <summary>
        /// Sets both flags without clearing any values and without raising a property-changed
        /// notification, so bound listeners are not told. Calling it again leaves both flags true
        /// with no further effect.
        /// </summary>
        public void MarkAsDeleted()
        {
            // The deleted flag is set together with the change flag, so IsChanged is always true
            // whenever IsDeleted is.
            _isDeleted = true;
            _isChanged = true;
        }

        #endregion
    }
}
