/*
 * Holds one shift record as a bindable object: a key, a number, start and end times, a creator, a
 * hotel code and a long run of nullable decimal amounts, plus filter-style values named Where*,
 * Model and WhereRangeNo. Every settable property wraps one private field: its setter stores the
 * new value and then calls RaisePropertyChanged, inherited from BaseViewModel, with the property's
 * own name. Most setters also fold an inequality test into a private _isChanged flag, so IsChanged
 * turns true on the first differing write and stays true; MarkAsDeleted sets it too, along with
 * IsDeleted. Three string properties reject values longer than 32 characters before touching any
 * state. No setter reads any field but its own, so properties can be set in any order.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    #region THShift
    /// <summary>
    /// Sealed, so no subclass can alter these setters' change-tracking rules. The [Serializable]
    /// mark lets field-based serializers copy the whole state, including _isChanged and _isDeleted,
    /// which have no [NonSerialized] mark.
    /// </summary>
    [global::System.Serializable]
    public sealed class THShift : BaseViewModel {
    	
    	/// <summary>
    	/// Starts false and only ever moves from false to true: tracked setters OR their comparison
    	/// into it and MarkAsDeleted sets it, but no code here sets it back to false. Example: Id
    	/// null → 7 makes it true, and a later Id 7 → null leaves it true even though the value is
    	/// back where it began.
    	/// </summary>
    	private bool _isChanged = false; 
        /// <summary>
        /// Soft-delete mark, set only by MarkAsDeleted; the data fields are left as they were, so
        /// deletion shows only through IsDeleted and never through the stored amounts or times.
        /// </summary>
        private bool _isDeleted = false;
        /// <summary>
        /// Starts as null, not 0. The setter's lifted != treats null vs null as equal and null vs
        /// any number as different, so assigning 0 to a fresh object counts as a change.
        /// </summary>
        private System.Nullable<long> _id;
    	/// <summary>
    	/// Limited to 32 characters by the No setter; null and the empty string are both accepted.
    	/// </summary>
    	private string _no;
    	private System.Nullable<System.DateTime> _starttime;
    	private System.Nullable<System.DateTime> _endtime;
    	/// <summary>
    	/// A nullable short whose setter has no range check, so any short value or null is stored
    	/// as given.
    	/// </summary>
    	private System.Nullable<short> _whether;
    	private string _creator;
    	/// <summary>
    	/// The _acc_* fields here and the _cash_* block below mirror each other name for name, with
    	/// one extra on the _cash_ side. Each is a nullable decimal that starts as null, and no
    	/// setter checks sign or range, so negative amounts are stored unchanged.
    	/// </summary>
    	private System.Nullable<decimal> _acc_cash_coll;
    	private System.Nullable<decimal> _acc_cash_out;
    	private System.Nullable<decimal> _acc_bank_coll;
    	private System.Nullable<decimal> _acc_bank_out;
    	private System.Nullable<decimal> _acc_member;
    	private System.Nullable<decimal> _acc_unit;
    	private System.Nullable<decimal> _acc_medi;
    	private System.Nullable<decimal> _acc_paid;
    	private System.Nullable<decimal> _acc_group;
    	private System.Nullable<decimal> _acc_free;
    	private System.Nullable<decimal> _acc_other;
    	private System.Nullable<decimal> _acc_third_party;
    	/// <summary>
    	/// The *_sum fields are stored values like any other; nothing in this class adds the
    	/// individual amounts into them, so keeping a sum consistent with its parts is up to
    	/// whoever sets it.
    	/// </summary>
    	private System.Nullable<decimal> _acc_cash_sum;
    	private System.Nullable<decimal> _acc_bank_sum;
    	private System.Nullable<decimal> _acc_gua_sum;
    	private System.Nullable<decimal> _acc_room_sum;
    	private System.Nullable<decimal> _acc_shop_sum;
    	private System.Nullable<decimal> _acc_member_pay;
    	private System.Nullable<decimal> _acc_full;
    	private System.Nullable<decimal> _acc_half;
    	private System.Nullable<decimal> _acc_hour;
    	private System.Nullable<decimal> _acc_bed;
        private System.Nullable<decimal> _acc_discount;
    	private System.Nullable<decimal> _acc_shop;
    	private System.Nullable<decimal> _acc_compensation;
    	private System.Nullable<decimal> _acc_meet;
    	private System.Nullable<decimal> _acc_phone;
    	private System.Nullable<decimal> _acc_kl;
    	private System.Nullable<decimal> _acc_consump_other;
    	/// <summary>
    	/// The _cash_* counterparts of the _acc_* fields above, following the same order from
    	/// _cash_cash_coll to _cash_consump_other.
    	/// </summary>
    	private System.Nullable<decimal> _cash_cash_coll;
    	private System.Nullable<decimal> _cash_cash_out;
    	private System.Nullable<decimal> _cash_bank_coll;
    	private System.Nullable<decimal> _cash_bank_out;
    	private System.Nullable<decimal> _cash_member;
    	private System.Nullable<decimal> _cash_unit;
    	private System.Nullable<decimal> _cash_medi;
    	private System.Nullable<decimal> _cash_paid;
    	private System.Nullable<decimal> _cash_group;
    	private System.Nullable<decimal> _cash_free;
    	private System.Nullable<decimal> _cash_other;
    	private System.Nullable<decimal> _cash_third_party;
    	private System.Nullable<decimal> _cash_cash_sum;
    	private System.Nullable<decimal> _cash_bank_sum;
    	private System.Nullable<decimal> _cash_gua_sum;
    	private System.Nullable<decimal> _cash_room_sum;
    	private System.Nullable<decimal> _cash_shop_sum;
    	private System.Nullable<decimal> _cash_member_pay;
    	/// <summary>
    	/// The only field in the _cash_* run with no _acc_* counterpart.
    	/// </summary>
    	private System.Nullable<decimal> _cash_member_pay_others;
    	private System.Nullable<decimal> _cash_full;
    	private System.Nullable<decimal> _cash_half;
    	private System.Nullable<decimal> _cash_hour;
    	private System.Nullable<decimal> _cash_bed;
        private System.Nullable<decimal> _cash_discount;
    	private System.Nullable<decimal> _cash_shop;
    	private System.Nullable<decimal> _cash_compensation;
    	private System.Nullable<decimal> _cash_meet;
    	private System.Nullable<decimal> _cash_phone;
    	private System.Nullable<decimal> _cash_kl;
        private System.Nullable<decimal> _cash_consump_other;
    	/// <summary>
    	/// Four independent _handin_* amounts split by cash, bank, ali and wxin; no property in
    	/// this class totals them.
    	/// </summary>
    	private System.Nullable<decimal> _handin_cash;
    	private System.Nullable<decimal> _handin_bank;
    	private System.Nullable<decimal> _handin_ali;
    	private System.Nullable<decimal> _handin_wxin;
    	private System.Nullable<decimal> _imprest_retain;
    	private System.Nullable<decimal> _imprest_nextshift;
    	/// <summary>
    	/// The _y_* and _s_* groups have the same eight members each: onshift, shift and nextshift
    	/// for cash and bank, plus a total and a deduction. The *_shift_total fields are stored,
    	/// not computed from the cash and bank fields beside them.
    	/// </summary>
    	private System.Nullable<decimal> _y_onshift_cash;
    	private System.Nullable<decimal> _y_onshift_bank;
    	private System.Nullable<decimal> _y_shift_cash;
    	private System.Nullable<decimal> _y_shift_bank;
    	private System.Nullable<decimal> _y_shift_total;
    	private System.Nullable<decimal> _y_shift_deduction;
    	private System.Nullable<decimal> _y_nextshift_cash;
    	private System.Nullable<decimal> _y_nextshift_bank;
    	private System.Nullable<decimal> _s_onshift_cash;
    	private System.Nullable<decimal> _s_onshift_bank;
    	private System.Nullable<decimal> _s_shift_cash;
    	private System.Nullable<decimal> _s_shift_bank;
    	private System.Nullable<decimal> _s_shift_total;
    	private System.Nullable<decimal> _s_shift_deduction;
    	private System.Nullable<decimal> _s_nextshift_cash;
    	private System.Nullable<decimal> _s_nextshift_bank;
    	/// <summary>
    	/// Six _memberpay_* amounts, each set and tracked on its own with no derived total.
    	/// </summary>
    	private System.Nullable<decimal> _memberpay_cash;
    	private System.Nullable<decimal> _memberpay_bank;
    	private System.Nullable<decimal> _memberpay_ali;
    	private System.Nullable<decimal> _memberpay_wxin;
    	private System.Nullable<decimal> _memberpay_others;
    	private System.Nullable<decimal> _memberpay_present;
    	private System.Nullable<decimal> _pre_authorization;
    	/// <summary>
    	/// Declared among the amounts but holds a string; its setter enforces the same 32-character
    	/// limit as No and Creator.
    	/// </summary>
    	private string _hotelcode;
        /// <summary>
        /// Six more amounts in three _acc_/_cash_ pairs (securities, check, cy), declared after the
        /// main blocks but tracked in exactly the same way.
        /// </summary>
        private System.Nullable<decimal> _acc_securities;
        private System.Nullable<decimal> _cash_securities;
        private System.Nullable<decimal> _cash_check;
        private System.Nullable<decimal> _cash_cy;
        private System.Nullable<decimal> _acc_check;
        private System.Nullable<decimal> _acc_cy;
        /// <summary>
        /// The explicit null initialisers match the default a nullable field would get anyway.
        /// Unlike WhereRangeNo, the setters for these two mark the object changed.
        /// </summary>
        private System.Nullable<DateTime> _WhereBeginTime = null;
        private System.Nullable<DateTime> _WhereEndTime = null;
        private System.Nullable<decimal> _cash_alipay;
        private System.Nullable<decimal> _acc_alipay;
        /// <summary>
        /// default(decimal) is 0m, so this pair starts at 0 rather than null, unlike _cash_alipay
        /// and _acc_alipay just above. Reading a fresh object gives 0 here; setting 0 leaves
        /// IsChanged false, while setting null makes it true.
        /// </summary>
        private System.Nullable<decimal> _cash_wxinpay = default(decimal);
        private System.Nullable<decimal> _acc_wxinpay = default(decimal);
        /// <summary>
        /// Its setter never touches _isChanged, so writing Model alone leaves IsChanged false on a
        /// fresh object.
        /// </summary>
        private string _model;
        /// <summary>
        /// No length limit applies to these strings, unlike No; any length is stored.
        /// </summary>
        private string _WhereBeginNo = null;
        private string _WhereEndNo = null;
        private string _WhereRangeNo = null;
        /// <summary>
        /// One of two setters, with Model, that skip the change flag: a write stores the value and
        /// raises the notification, but IsChanged keeps whatever value it had.
        /// </summary>
        public string WhereRangeNo
        {
            get { return _WhereRangeNo; }
            set { _WhereRangeNo = value; RaisePropertyChanged("WhereRangeNo");  }
        }
        /// <summary>
        /// Same untracked pattern as WhereRangeNo.
        /// </summary>
        public string Model
        {
            get { return _model; }
            set { _model = value; RaisePropertyChanged("Model"); }
        }
        	
        /// <summary>
        /// Like every tracked setter here, the flag update runs before the field is overwritten
        /// because the comparison needs the old value; if the two statements were swapped, the
        /// field would be compared with itself and no change would ever be recorded.
        /// </summary>
        public System.Nullable<long> Id {
            get { return _id; }
            // RaisePropertyChanged is called on every write, including writes of a value equal to
            // the current one; only _isChanged tells real changes apart from repeated writes.
            set { _isChanged |= _id != value; _id = value; RaisePropertyChanged("Id"); }
        }
        public string No {
            get { return _no; }
            // The length check runs first, so a rejected value leaves _no, _isChanged and the
            // notification untouched. Example: a 33-character string throws, exactly 32 is stored,
            // and null skips the check. This ArgumentOutOfRangeException constructor takes
            // parameter name, actual value and message in that order, so ParamName holds the
            // "Invalid value for No" text and the message is the rejected string itself.
            set { if (value != null && value.Length > 32) {  throw new ArgumentOutOfRangeException("Invalid value for No", value, value.ToString()); }
                _isChanged |= _no != value; _no = value; RaisePropertyChanged("No"); }
        }
        /// <summary>
        /// Tracked like the data fields, so setting it on a fresh object, even with no other
        /// change, makes IsChanged true.
        /// </summary>
        public System.Nullable<DateTime> WhereBeginTime
        {
            get { return _WhereBeginTime; }
            set { _isChanged |= _WhereBeginTime != value; _WhereBeginTime = value; RaisePropertyChanged("WhereBeginTime"); }
        }
        public System.Nullable<DateTime> WhereEndTime
        {
            get { return _WhereEndTime; }
            set { _isChanged |= _WhereEndTime != value; _WhereEndTime = value; RaisePropertyChanged("WhereEndTime"); }
        }
        public string Hotelcode {
            get { return _hotelcode; }
            // Same rule as No: only lengths above 32 are refused, so the empty string passes.
            // String.Length counts UTF-16 code units, so the limit is 32 units rather than 32
            // visible characters.
            set { if (value != null && value.Length > 32) {  throw new ArgumentOutOfRangeException("Invalid value for Hotelcode", value, value.ToString()); }
                _isChanged |= _hotelcode != value; _hotelcode = value; RaisePropertyChanged("Hotelcode"); }
        }
        	
        /// <summary>
        /// Nothing ties Starttime to Endtime; an Endtime earlier than Starttime, or one set without
        /// any Starttime, is stored as given.
        /// </summary>
        public System.Nullable<DateTime> Starttime {
            get { return _starttime; }
            set { _isChanged |= _starttime != value; _starttime = value; RaisePropertyChanged("Starttime"); }
        }
        	
        public System.Nullable<DateTime> Endtime {
            get { return _endtime; }
            set { _isChanged |= _endtime != value; _endtime = value; RaisePropertyChanged("Endtime"); }
        }
        	
        public System.Nullable<short> Whether {
            get { return _whether; }
            set { _isChanged |= _whether != value; _whether = value; RaisePropertyChanged("Whether"); }
        }
        public string Creator {
            get { return _creator; }
            // Same 32-unit limit and order of steps as No: the value is validated, then compared,
            // then stored, then announced.
            set { if (value != null && value.Length > 32) {  throw new ArgumentOutOfRangeException("Invalid value for Creator", value, value.ToString()); }
                _isChanged |= _creator != value; _creator = value; RaisePropertyChanged("Creator"); }
        }
        	
        /// <summary>
        /// Decimal equality ignores trailing zeros, so changing 10.5m to 10.50m does not mark the
        /// object changed, yet the field still takes the new value with its new scale.
        /// </summary>
        public System.Nullable<decimal> AccCashColl {
            get { return _acc_cash_coll; }
            set { _isChanged |= _acc_cash_coll != value; _acc_cash_coll = value; RaisePropertyChanged("AccCashColl"); }
        }
        	
        public System.Nullable<decimal> AccCashOut {
            get { return _acc_cash_out; }
            set { _isChanged |= _acc_cash_out != value; _acc_cash_out = value; RaisePropertyChanged("AccCashOut"); }
        }

        /// <summary>
        /// Declared among the Acc* properties but backed by a _cash_* field; where a property sits
        /// in the class has no effect on behaviour.
        /// </summary>
        public System.Nullable<decimal> CashCheck
        {
            get { return _cash_check; }
            set { _isChanged |= _cash_check != value; _cash_check = value; RaisePropertyChanged("CashCheck"); }
        }

        public System.Nullable<decimal> CashCy
        {
            get { return _cash_cy; }
            set { _isChanged |= _cash_cy != value; _cash_cy = value; RaisePropertyChanged("CashCy"); }
        }

        public System.Nullable<decimal> AccCheck
        {
            get { return _acc_check; }
            set { _isChanged |= _acc_check != value; _acc_check = value; RaisePropertyChanged("AccCheck"); }
        }

        public System.Nullable<decimal> AccCy
        {
            get { return _acc_cy; }
            set { _isChanged |= _acc_cy != value; _acc_cy = value; RaisePropertyChanged("AccCy"); }
        }

        public System.Nullable<decimal> AccBankColl {
            get { return _acc_bank_coll; }
            set { _isChanged |= _acc_bank_coll != value; _acc_bank_coll = value; RaisePropertyChanged("AccBankColl"); }
        }
        	
         public System.Nullable<decimal> AccBankOut {
            get { return _acc_bank_out; }
            set { _isChanged |= _acc_bank_out != value; _acc_bank_out = value; RaisePropertyChanged("AccBankOut"); }
        }

         /// <summary>
         /// Backing field starts as null, so the first assignment of any number, 0 included, counts
         /// as a change.
         /// </summary>
         public System.Nullable<decimal> AccAliPay
         {
             get { return _acc_alipay; }
             set { _isChanged |= _acc_alipay != value; _acc_alipay = value; RaisePropertyChanged("AccAliPay"); }
         }

         public System.Nullable<decimal> CashAliPay
         {
             get { return _cash_alipay; }
             set { _isChanged |= _cash_alipay != value; _cash_alipay = value; RaisePropertyChanged("CashAliPay"); }
         }

         /// <summary>
         /// Because its field starts at 0, a fresh object reports 0 here while CashAliPay reports
         /// null; code that sums these properties should treat null and 0 alike or check HasValue.
         /// </summary>
         public System.Nullable<decimal> CashWxinPay
         {
             get { return _cash_wxinpay; }
             set { _isChanged |= _cash_wxinpay != value; _cash_wxinpay = value; RaisePropertyChanged("CashWxinPay"); }
         }

         public System.Nullable<decimal> AccWxinPay
         {
             get { return _acc_wxinpay; }
             set { _isChanged |= _acc_wxinpay != value; _acc_wxinpay = value; RaisePropertyChanged("AccWxinPay"); }
         }

        public System.Nullable<decimal> AccMember {
            get { return _acc_member; }
            set { _isChanged |= _acc_member != value; _acc_member = value; RaisePropertyChanged("AccMember"); }
        }
        	
        public System.Nullable<decimal> AccUnit {
            get { return _acc_unit; }
            set { _isChanged |= _acc_unit != value; _acc_unit = value; RaisePropertyChanged("AccUnit"); }
        }
        	
        public System.Nullable<decimal> AccMedi {
            get { return _acc_medi; }
            set { _isChanged |= _acc_medi != value; _acc_medi = value; RaisePropertyChanged("AccMedi"); }
        }
        	
        public System.Nullable<decimal> AccPaid {
            get { return _acc_paid; }
            set { _isChanged |= _acc_paid != value; _acc_paid = value; RaisePropertyChanged("AccPaid"); }
        }
        	
        public System.Nullable<decimal> AccGroup {
            get { return _acc_group; }
            set { _isChanged |= _acc_group != value; _acc_group = value; RaisePropertyChanged("AccGroup"); }
        }
        	
        public System.Nullable<decimal> AccFree {
            get { return _acc_free; }
            set { _isChanged |= _acc_free != value; _acc_free = value; RaisePropertyChanged("AccFree"); }
        }
        	
        public System.Nullable<decimal> AccOther {
            get { return _acc_other; }
            set { _isChanged |= _acc_other != value; _acc_other = value; RaisePropertyChanged("AccOther"); }
        }
        	
        public System.Nullable<decimal> AccThirdParty {
            get { return _acc_third_party; }
            set { _isChanged |= _acc_third_party != value; _acc_third_party = value; RaisePropertyChanged("AccThirdParty"); }
        }
        	
        /// <summary>
        /// A stored total only; assigning the individual Acc* amounts does not update it.
        /// </summary>
        public System.Nullable<decimal> AccCashSum {
            get { return _acc_cash_sum; }
            set { _isChanged |= _acc_cash_sum != value; _acc_cash_sum = value; RaisePropertyChanged("AccCashSum"); }
        }

        public System.Nullable<decimal> AccSecurities {
            get { return _acc_securities; }
            set { _isChanged |= _acc_securities != value; _acc_securities = value; RaisePropertyChanged("AccSecurities"); }
        }

        public System.Nullable<decimal> CashSecurities {
            get { return _cash_securities; }
            set { _isChanged |= _cash_securities != value; _cash_securities = value; RaisePropertyChanged("CashSecurities"); }
        }
        	
        public System.Nullable<decimal> AccBankSum {
            get { return _acc_bank_sum; }
            set { _isChanged |= _acc_bank_sum != value; _acc_bank_sum = value; RaisePropertyChanged("AccBankSum"); }
        }
        	
        public System.Nullable<decimal> AccGuaSum {
            get { return _acc_gua_sum; }
            set { _isChanged |= _acc_gua_sum != value; _acc_gua_sum = value; RaisePropertyChanged("AccGuaSum"); }
        }
        	
        public System.Nullable<decimal> AccRoomSum {
            get { return _acc_room_sum; }
            set { _isChanged |= _acc_room_sum != value; _acc_room_sum = value; RaisePropertyChanged("AccRoomSum"); }
        }
        	
        public System.Nullable<decimal> AccShopSum {
            get { return _acc_shop_sum; }
            set { _isChanged |= _acc_shop_sum != value; _acc_shop_sum = value; RaisePropertyChanged("AccShopSum"); }
        }
        	
        public System.Nullable<decimal> AccMemberPay {
            get { return _acc_member_pay; }
            set { _isChanged |= _acc_member_pay != value; _acc_member_pay = value; RaisePropertyChanged("AccMemberPay"); }
        }
        	
        public System.Nullable<decimal> AccFull {
            get { return _acc_full; }
            set { _isChanged |= _acc_full != value; _acc_full = value; RaisePropertyChanged("AccFull"); }
        }
        	
        public System.Nullable<decimal> AccHalf {
            get { return _acc_half; }
            set { _isChanged |= _acc_half != value; _acc_half = value; RaisePropertyChanged("AccHalf"); }
        }
        	
        public System.Nullable<decimal> AccHour {
            get { return _acc_hour; }
            set { _isChanged |= _acc_hour != value; _acc_hour = value; RaisePropertyChanged("AccHour"); }
        }
        	
        public System.Nullable<decimal> AccBed {
            get { return _acc_bed; }
            set { _isChanged |= _acc_bed != value; _acc_bed = value; RaisePropertyChanged("AccBed"); }
        }
        /// <summary>
        /// Same tracked pattern as the other amounts; a discount is stored with whatever sign the
        /// caller supplies, as no setter checks sign.
        /// </summary>
        public System.Nullable<decimal> AccDiscount
        {
            get { return _acc_discount; }
            set { _isChanged |= _acc_discount != value; _acc_discount = value; RaisePropertyChanged("AccDiscount"); }
        }    	
        public System.Nullable<decimal> AccShop {
            get { return _acc_shop; }
            set { _isChanged |= _acc_shop != value; _acc_shop = value; RaisePropertyChanged("AccShop"); }
        }
        	
        public System.Nullable<decimal> AccCompensation {
            get { return _acc_compensation; }
            set { _isChanged |= _acc_compensation != value; _acc_compensation = value; RaisePropertyChanged("AccCompensation"); }
        }
        	
        public System.Nullable<decimal> AccMeet {
            get { return _acc_meet; }
            set { _isChanged |= _acc_meet != value; _acc_meet = value; RaisePropertyChanged("AccMeet"); }
        }
        	
        public System.Nullable<decimal> AccPhone {
            get { return _acc_phone; }
            set { _isChanged |= _acc_phone != value; _acc_phone = value; RaisePropertyChanged("AccPhone"); }
        }
        	
        public System.Nullable<decimal> AccKl {
            get { return _acc_kl; }
            set { _isChanged |= _acc_kl != value; _acc_kl = value; RaisePropertyChanged("AccKl"); }
        }
        	
        public System.Nullable<decimal> AccConsumpOther {
            get { return _acc_consump_other; }
            set { _isChanged |= _acc_consump_other != value; _acc_consump_other = value; RaisePropertyChanged("AccConsumpOther"); }
        }
        	
        /// <summary>
        /// Start of the Cash* properties, which repeat the Acc* ones above with the same tracking
        /// and no cross-checks between the two sets.
        /// </summary>
        public System.Nullable<decimal> CashCashColl {
            get { return _cash_cash_coll; }
            set { _isChanged |= _cash_cash_coll != value; _cash_cash_coll = value; RaisePropertyChanged("CashCashColl"); }
        }
        	
        public System.Nullable<decimal> CashCashOut {
            get { return _cash_cash_out; }
            set { _isChanged |= _cash_cash_out != value; _cash_cash_out = value; RaisePropertyChanged("CashCashOut"); }
        }
        	
        public System.Nullable<decimal> CashBankColl {
            get { return _cash_bank_coll; }
            set { _isChanged |= _cash_bank_coll != value; _cash_bank_coll = value; RaisePropertyChanged("CashBankColl"); }
        }
        	
        public System.Nullable<decimal> CashBankOut {
            get { return _cash_bank_out; }
            set { _isChanged |= _cash_bank_out != value; _cash_bank_out = value; RaisePropertyChanged("CashBankOut"); }
        }
        	
        public System.Nullable<decimal> CashMember {
            get { return _cash_member; }
            set { _isChanged |= _cash_member != value; _cash_member = value; RaisePropertyChanged("CashMember"); }
        }
        	
        public System.Nullable<decimal> CashUnit {
            get { return _cash_unit; }
            set { _isChanged |= _cash_unit != value; _cash_unit = value; RaisePropertyChanged("CashUnit"); }
        }
        	
        public System.Nullable<decimal> CashMedi {
            get { return _cash_medi; }
            set { _isChanged |= _cash_medi != value; _cash_medi = value; RaisePropertyChanged("CashMedi"); }
        }
        	
        public System.Nullable<decimal> CashPaid {
            get { return _cash_paid; }
            set { _isChanged |= _cash_paid != value; _cash_paid = value; RaisePropertyChanged("CashPaid"); }
        }
        	
        public System.Nullable<decimal> CashGroup {
            get { return _cash_group; }
            set { _isChanged |= _cash_group != value; _cash_group = value; RaisePropertyChanged("CashGroup"); }
        }
        	
        public System.Nullable<decimal> CashFree {
            get { return _cash_free; }
            set { _isChanged |= _cash_free != value; _cash_free = value; RaisePropertyChanged("CashFree"); }
        }
        	
        public System.Nullable<decimal> CashOther {
            get { return _cash_other; }
            set { _isChanged |= _cash_other != value; _cash_other = value; RaisePropertyChanged("CashOther"); }
        }
        	
        public System.Nullable<decimal> CashThirdParty {
            get { return _cash_third_party; }
            set { _isChanged |= _cash_third_party != value; _cash_third_party = value; RaisePropertyChanged("CashThirdParty"); }
        }
        	
        /// <summary>
        /// Like AccCashSum, a stored figure that no setter in this class recomputes.
        /// </summary>
        public System.Nullable<decimal> CashCashSum {
            get { return _cash_cash_sum; }
            set { _isChanged |= _cash_cash_sum != value; _cash_cash_sum = value; RaisePropertyChanged("CashCashSum"); }
        }
        	
        public System.Nullable<decimal> CashBankSum {
            get { return _cash_bank_sum; }
            set { _isChanged |= _cash_bank_sum != value; _cash_bank_sum = value; RaisePropertyChanged("CashBankSum"); }
        }
        	
        public System.Nullable<decimal> CashGuaSum {
            get { return _cash_gua_sum; }
            set { _isChanged |= _cash_gua_sum != value; _cash_gua_sum = value; RaisePropertyChanged("CashGuaSum"); }
        }
        	
        public System.Nullable<decimal> CashRoomSum {
            get { return _cash_room_sum; }
            set { _isChanged |= _cash_room_sum != value; _cash_room_sum = value; RaisePropertyChanged("CashRoomSum"); }
        }
        	
        public System.Nullable<decimal> CashShopSum {
            get { return _cash_shop_sum; }
            set { _isChanged |= _cash_shop_sum != value; _cash_shop_sum = value; RaisePropertyChanged("CashShopSum"); }
        }
        	
        public System.Nullable<decimal> CashMemberPay {
            get { return _cash_member_pay; }
            set { _isChanged |= _cash_member_pay != value; _cash_member_pay = value; RaisePropertyChanged("CashMemberPay"); }
        }
        	
        /// <summary>
        /// The extra Cash* member with no Acc* twin; it is tracked and announced like the rest.
        /// </summary>
        public System.Nullable<decimal> CashMemberPayOthers {
            get { return _cash_member_pay_others; }
            set { _isChanged |= _cash_member_pay_others != value; _cash_member_pay_others = value; RaisePropertyChanged("CashMemberPayOthers"); }
        }
        	
        public System.Nullable<decimal> CashFull {
            get { return _cash_full; }
            set { _isChanged |= _cash_full != value; _cash_full = value; RaisePropertyChanged("CashFull"); }
        }
        	
        public System.Nullable<decimal> CashHalf {
            get { return _cash_half; }
            set { _isChanged |= _cash_half != value; _cash_half = value; RaisePropertyChanged("CashHalf"); }
        }
        	
        public System.Nullable<decimal> CashHour {
            get { return _cash_hour; }
            set { _isChanged |= _cash_hour != value; _cash_hour = value; RaisePropertyChanged("CashHour"); }
        }
        	
        public System.Nullable<decimal> CashBed {
            get { return _cash_bed; }
            set { _isChanged |= _cash_bed != value; _cash_bed = value; RaisePropertyChanged("CashBed"); }
        }
        public System.Nullable<decimal> CashDiscount
        {
            get { return _cash_discount; }
            set { _isChanged |= _cash_discount != value; _cash_discount = value; RaisePropertyChanged("CashDiscount"); }
        }    	
        public System.Nullable<decimal> CashShop {
            get { return _cash_shop; }
            set { _isChanged |= _cash_shop != value; _cash_shop = value; RaisePropertyChanged("CashShop"); }
        }
        	
        public System.Nullable<decimal> CashCompensation {
            get { return _cash_compensation; }
            set { _isChanged |= _cash_compensation != value; _cash_compensation = value; RaisePropertyChanged("CashCompensation"); }
        }
        	
        public System.Nullable<decimal> CashMeet {
            get { return _cash_meet; }
            set { _isChanged |= _cash_meet != value; _cash_meet = value; RaisePropertyChanged("CashMeet"); }
        }
        	
        public System.Nullable<decimal> CashPhone {
            get { return _cash_phone; }
            set { _isChanged |= _cash_phone != value; _cash_phone = value; RaisePropertyChanged("CashPhone"); }
        }
        	
        public System.Nullable<decimal> CashKl {
            get { return _cash_kl; }
            set { _isChanged |= _cash_kl != value; _cash_kl = value; RaisePropertyChanged("CashKl"); }
        }
        	
        public System.Nullable<decimal> CashConsumpOther {
            get { return _cash_consump_other; }
            set { _isChanged |= _cash_consump_other != value; _cash_consump_other = value; RaisePropertyChanged("CashConsumpOther"); }
        }
        	
        public System.Nullable<decimal> HandinCash {
            get { return _handin_cash; }
            set { _isChanged |= _handin_cash != value; _handin_cash = value; RaisePropertyChanged("HandinCash"); }
        }
        	
        public System.Nullable<decimal> HandinAli {
            get { return _handin_ali; }
            set { _isChanged |= _handin_ali != value; _handin_ali = value; RaisePropertyChanged("HandinAli"); }
        }
        	
        public System.Nullable<decimal> HandinWXin {
            get { return _handin_wxin; }
            set { _isChanged |= _handin_wxin != value; _handin_wxin = value; RaisePropertyChanged("HandinWXin"); }
        }
        	
        public System.Nullable<decimal> HandinBank {
            get { return _handin_bank; }
            set { _isChanged |= _handin_bank != value; _handin_bank = value; RaisePropertyChanged("HandinBank"); }
        }
        	
        /// <summary>
        /// ImprestRetain and ImprestNextshift are separate stored values; neither setter reads or
        /// adjusts the other.
        /// </summary>
        public System.Nullable<decimal> ImprestRetain {
            get { return _imprest_retain; }
            set { _isChanged |= _imprest_retain != value; _imprest_retain = value; RaisePropertyChanged("ImprestRetain"); }
        }
        	
        public System.Nullable<decimal> ImprestNextshift {
            get { return _imprest_nextshift; }
            set { _isChanged |= _imprest_nextshift != value; _imprest_nextshift = value; RaisePropertyChanged("ImprestNextshift"); }
        }
        	
        /// <summary>
        /// Start of the Y* properties, which follow the same tracked pattern as the S* group
        /// further down.
        /// </summary>
        public System.Nullable<decimal> YOnshiftCash {
            get { return _y_onshift_cash; }
            set { _isChanged |= _y_onshift_cash != value; _y_onshift_cash = value; RaisePropertyChanged("YOnshiftCash"); }
        }
        	
        public System.Nullable<decimal> YOnshiftBank {
            get { return _y_onshift_bank; }
            set { _isChanged |= _y_onshift_bank != value; _y_onshift_bank = value; RaisePropertyChanged("YOnshiftBank"); }
        }
        	
        public System.Nullable<decimal> YShiftCash {
            get { return _y_shift_cash; }
            set { _isChanged |= _y_shift_cash != value; _y_shift_cash = value; RaisePropertyChanged("YShiftCash"); }
        }
        	
        public System.Nullable<decimal> YShiftBank {
            get { return _y_shift_bank; }
            set { _isChanged |= _y_shift_bank != value; _y_shift_bank = value; RaisePropertyChanged("YShiftBank"); }
        }
        	
        public System.Nullable<decimal> YShiftDeduction {
            get { return _y_shift_deduction; }
            set { _isChanged |= _y_shift_deduction != value; _y_shift_deduction = value; RaisePropertyChanged("YShiftDeduction"); }
        }
        	
        /// <summary>
        /// A stored total: setting YShiftCash or YShiftBank does not change it, and setting it does
        /// not change them.
        /// </summary>
        public System.Nullable<decimal> YShiftTotal {
            get { return _y_shift_total; }
            set { _isChanged |= _y_shift_total != value; _y_shift_total = value; RaisePropertyChanged("YShiftTotal"); }
        }
        	
        public System.Nullable<decimal> YNextshiftCash {
            get { return _y_nextshift_cash; }
            set { _isChanged |= _y_nextshift_cash != value; _y_nextshift_cash = value; RaisePropertyChanged("YNextshiftCash"); }
        }
        	
        public System.Nullable<decimal> YNextshiftBank {
            get { return _y_nextshift_bank; }
            set { _isChanged |= _y_nextshift_bank != value; _y_nextshift_bank = value; RaisePropertyChanged("YNextshiftBank"); }
        }
        	
        public System.Nullable<decimal> SOnshiftCash {
            get { return _s_onshift_cash; }
            set { _isChanged |= _s_onshift_cash != value; _s_onshift_cash = value; RaisePropertyChanged("SOnshiftCash"); }
        }
        	
        public System.Nullable<decimal> SOnshiftBank {
            get { return _s_onshift_bank; }
            set { _isChanged |= _s_onshift_bank != value; _s_onshift_bank = value; RaisePropertyChanged("SOnshiftBank"); }
        }
        	
        public System.Nullable<decimal> SShiftCash {
            get { return _s_shift_cash; }
            set { _isChanged |= _s_shift_cash != value; _s_shift_cash = value; RaisePropertyChanged("SShiftCash"); }
        }
        	
        public System.Nullable<decimal> SShiftBank {
            get { return _s_shift_bank; }
            set { _isChanged |= _s_shift_bank != value; _s_shift_bank = value; RaisePropertyChanged("SShiftBank"); }
        }
        	
        public System.Nullable<decimal> SShiftDeduction {
            get { return _s_shift_deduction; }
            set { _isChanged |= _s_shift_deduction != value; _s_shift_deduction = value; RaisePropertyChanged("SShiftDeduction"); }
        }
        	
        /// <summary>
        /// Likewise stored, independent of SShiftCash, SShiftBank and SShiftDeduction.
        /// </summary>
        public System.Nullable<decimal> SShiftTotal {
            get { return _s_shift_total; }
            set { _isChanged |= _s_shift_total != value; _s_shift_total = value; RaisePropertyChanged("SShiftTotal"); }
        }
        	
        public System.Nullable<decimal> SNextshiftCash {
            get { return _s_nextshift_cash; }
            set { _isChanged |= _s_nextshift_cash != value; _s_nextshift_cash = value; RaisePropertyChanged("SNextshiftCash"); }
        }
        	
        public System.Nullable<decimal> SNextshiftBank {
            get { return _s_nextshift_bank; }
            set { _isChanged |= _s_nextshift_bank != value; _s_nextshift_bank = value; RaisePropertyChanged("SNextshiftBank"); }
        }
        	
        /// <summary>
        /// Start of the six Memberpay* amounts, each tracked on its own.
        /// </summary>
        public System.Nullable<decimal> MemberpayCash {
            get { return _memberpay_cash; }
            set { _isChanged |= _memberpay_cash != value; _memberpay_cash = value; RaisePropertyChanged("MemberpayCash"); }
        }
        	
        public System.Nullable<decimal> MemberpayBank {
            get { return _memberpay_bank; }
            set { _isChanged |= _memberpay_bank != value; _memberpay_bank = value; RaisePropertyChanged("MemberpayBank"); }
        }
        	
        public System.Nullable<decimal> MemberpayAli {
            get { return _memberpay_ali; }
            set { _isChanged |= _memberpay_ali != value; _memberpay_ali = value; RaisePropertyChanged("MemberpayAli"); }
        }
        	
        public System.Nullable<decimal> MemberpayWXin {
            get { return _memberpay_wxin; }
            set { _isChanged |= _memberpay_wxin != value; _memberpay_wxin = value; RaisePropertyChanged("MemberpayWXin"); }
        }
        	
        public System.Nullable<decimal> MemberpayOthers {
            get { return _memberpay_others; }
            set { _isChanged |= _memberpay_others != value; _memberpay_others = value; RaisePropertyChanged("MemberpayOthers"); }
        }
        	
        public System.Nullable<decimal> MemberpayPresent {
            get { return _memberpay_present; }
            set { _isChanged |= _memberpay_present != value; _memberpay_present = value; RaisePropertyChanged("MemberpayPresent"); }
        }
        	
        /// <summary>
        /// Last of the tracked amounts; like all of them it starts as null, and the first assigned
        /// number counts as a change.
        /// </summary>
        public System.Nullable<decimal> PreAuthorization {
            get { return _pre_authorization; }
            set { _isChanged |= _pre_authorization != value; _pre_authorization = value; RaisePropertyChanged("PreAuthorization"); }
        }
        /// <summary>
        /// Tracked, unlike WhereRangeNo, and with no length check, unlike No.
        /// </summary>
        public string WhereBeginNo
        {
            get { return _WhereBeginNo; }
            set { _isChanged |= _WhereBeginNo != value; _WhereBeginNo = value; RaisePropertyChanged("WhereBeginNo"); }
        }

        public string WhereEndNo
        {
            get { return _WhereEndNo; }
            set { _isChanged |= _WhereEndNo != value; _WhereEndNo = value; RaisePropertyChanged("WhereEndNo"); }
        }



        /// <summary>
        /// Read-only view of the flag. _isChanged is private and only ever set to true, so once an
        /// instance has been changed or marked deleted it keeps reporting true.
        /// </summary>
        public bool IsChanged { get { return _isChanged; } }

        /// <summary>
        /// Becomes true only through MarkAsDeleted; no member clears it.
        /// </summary>
        public bool IsDeleted { get { return _isDeleted; } }

        /// <summary>
        /// Sets both flags directly, without calling RaisePropertyChanged as the setters do.
        /// Repeated calls have the same effect as one, and no member reverses deletion.
        /// </summary>
        public void MarkAsDeleted() { _isDeleted = true; _isChanged = true; }
        
    }
    
    #endregion
}
