/*
 * Holds one shift's figures as a serializable view model: an Id, a No, start and end times, a
 * hotel code, a Whether value, a creator, and a long run of float amounts under the prefixes acc,
 * cash, handin, y, s and memberpay, plus PreAuthorization. Every setter does three things in
 * order: it ORs "old value differs from new" into one shared _isChanged flag, stores the value,
 * and calls the base class's RaisePropertyChanged with the property's name. The three string
 * setters first reject values longer than 32 characters. Nothing in the class clears _isChanged.
 * MarkAsDeleted sets it together with _isDeleted, and the read-only IsChanged and IsDeleted expose
 * both flags.
 */
using System;
using MELREVIO.Shared.BaseModel;
namespace ALMERO.SvcModel.Hotel
{

    /// <summary>
    /// 数据传输类。
    /// </summary>
    [Serializable]
    public sealed class ShiftModel : BaseViewModel
    {
        /// <summary>
        /// 构造方法。
        /// </summary>
        public ShiftModel()
        {
            // The constructor writes every backing field directly instead of going through the
            // setters. A new instance therefore raises no property-changed notifications and
            // starts with _isChanged and _isDeleted both false. Each value written here equals the
            // field's C# default. A new field that needs a different starting value belongs in
            // this list, because setting it through its property would mark a brand-new model as
            // changed.
            this._id = 0;
            // No, Hotelcode and Creator start as null, not as empty strings. Because the setters
            // use string inequality, assigning "" to a fresh model counts as a change, while
            // assigning null does not.
            this._no = null;
            // DateTime.MinValue has zero ticks and is the same value as default(DateTime). A later
            // assignment of default(DateTime) to Starttime or Endtime therefore compares equal and
            // leaves _isChanged untouched.
            this._starttime = DateTime.MinValue;
            this._endtime = DateTime.MinValue;
            this._hotelcode = null;
            // Whether is an Int16 that starts at 0. No setter restricts it to particular codes, so
            // any value from -32768 to 32767 is stored as given.
            this._whether = 0;
            this._creator = null;
            // All amount fields start at 0f. As single-precision floats they cannot represent
            // every whole number above 16,777,216. For example, assigning 16777217 stores
            // 16777216, and a following assignment of 16777216 then compares equal and does not
            // mark the model changed.
            this._acc_cash_coll = 0f;
            this._acc_cash_out = 0f;
            this._acc_bank_coll = 0f;
            this._acc_bank_out = 0f;
            this._acc_member = 0f;
            this._acc_unit = 0f;
            this._acc_medi = 0f;
            this._acc_paid = 0f;
            this._acc_free = 0f;
            this._acc_other = 0f;
            this._acc_cash_sum = 0f;
            this._acc_bank_sum = 0f;
            this._acc_gua_sum = 0f;
            this._acc_room_sum = 0f;
            this._acc_shop_sum = 0f;
            this._acc_member_pay = 0f;
            this._acc_full = 0f;
            this._acc_half = 0f;
            this._acc_hour = 0f;
            this._acc_bed = 0f;
            this._acc_discount = 0f;
            this._acc_shop = 0f;
            this._acc_compensation = 0f;
            this._acc_meet = 0f;
            this._acc_phone = 0f;
            this._acc_kl = 0f;
            this._acc_consump_other = 0f;
            this._cash_cash_coll = 0f;
            this._cash_cash_out = 0f;
            this._cash_bank_coll = 0f;
            this._cash_bank_out = 0f;
            this._cash_member = 0f;
            this._cash_unit = 0f;
            this._cash_medi = 0f;
            this._cash_paid = 0f;
            this._cash_free = 0f;
            this._cash_other = 0f;
            this._cash_cash_sum = 0f;
            this._cash_bank_sum = 0f;
            this._cash_gua_sum = 0f;
            this._cash_room_sum = 0f;
            this._cash_shop_sum = 0f;
            this._cash_member_pay = 0f;
            this._cash_full = 0f;
            this._cash_half = 0f;
            this._cash_hour = 0f;
            this._cash_bed = 0f;
            this._cash_discount = 0f;
            this._cash_shop = 0f;
            this._cash_compensation = 0f;
            this._cash_meet = 0f;
            this._cash_phone = 0f;
            this._cash_kl = 0f;
            this._cash_consump_other = 0f;
            // No initialiser in this list reads another field, so the order of these assignments
            // carries no meaning and a new field's line can go anywhere in it.
            this._handin_cash = 0f;
            this._handin_bank = 0f;
            this._y_onshift_cash = 0f;
            this._y_onshift_bank = 0f;
            this._y_shift_cash = 0f;
            this._y_shift_bank = 0f;
            this._y_nextshift_cash = 0f;
            this._y_nextshift_bank = 0f;
            this._s_onshift_cash = 0f;
            this._s_onshift_bank = 0f;
            this._s_shift_cash = 0f;
            this._s_shift_bank = 0f;
            this._s_nextshift_cash = 0f;
            this._s_nextshift_bank = 0f;
            this._cash_securities = 0f;
            this._acc_securities = 0f;
            this._cash_check = 0f;
            this._cash_cy = 0f;
            this._acc_check = 0f;
            this._acc_cy = 0f;
            this._acc_group = 0f;
            this._acc_third_party = 0f;
            this._cash_group = 0f;
            this._cash_third_party = 0f;
            this._memberpay_cash = 0f;
            this._memberpay_bank = 0f;
            this._memberpay_present = 0f;
            this._pre_authorization = 0f;
            this._cash_alipay = 0f;
            this._cash_wxinpay = 0f;
            this._acc_alipay = 0f;
            this._acc_wxinpay = 0f;
            this._memberpay_ali = 0f;
            this._memberpay_wxin = 0f;
            this._memberpay_others = 0f;
        }


        /// <summary>
        /// _isChanged is the one change flag shared by every setter and by MarkAsDeleted, and
        /// inside this class it only ever moves from false to true. It records that some setter
        /// once saw a different value, not that the current values differ from the starting ones.
        /// For example, setting AccFree from 0 to 5 and back to 0 leaves IsChanged true.
        /// </summary>
        private bool _isChanged;
        /// <summary>
        /// _isDeleted is written only by MarkAsDeleted and read only by IsDeleted. No setter looks
        /// at it, so a model marked deleted can still have its properties assigned, and those
        /// assignments still raise notifications.
        /// </summary>
        private bool _isDeleted;
        /// <summary>
        /// Because the type is marked [Serializable], runtime serialization copies these private
        /// fields, the two flags included, without running any setter. A copy keeps its IsChanged
        /// and IsDeleted state and raises no notifications while it is filled.
        /// </summary>
        private Int64 _id;
        /// <summary>
        /// _no, _hotelcode and _creator are held to 32 characters only by their setters. Direct
        /// field writes, such as the constructor's null or field-based deserialization, do not pass
        /// through that check.
        /// </summary>
        private String _no;
        private DateTime _starttime;
        private DateTime _endtime;
        private String _hotelcode;
        private Int16 _whether;
        private String _creator;
        /// <summary>
        /// The acc-prefixed fields down to _acc_consump_other have cash-prefixed partners with the
        /// same suffixes, declared right after them. The two groups are separate storage, and no
        /// code in the class copies, sums or compares one group against the other.
        /// </summary>
        private float _acc_cash_coll;
        private float _acc_cash_out;
        private float _acc_bank_coll;
        private float _acc_bank_out;
        private float _acc_member;
        private float _acc_unit;
        private float _acc_medi;
        private float _acc_paid;
        private float _acc_free;
        private float _acc_other;
        /// <summary>
        /// _acc_cash_sum and the other fields ending in _sum are stored values like the rest. The
        /// class never computes them from the detailed amounts, so keeping a sum consistent with
        /// its parts is the job of whoever assigns them.
        /// </summary>
        private float _acc_cash_sum;
        private float _acc_bank_sum;
        private float _acc_gua_sum;
        private float _acc_room_sum;
        private float _acc_shop_sum;
        private float _acc_member_pay;
        private float _acc_full;
        private float _acc_half;
        private float _acc_hour;
        private float _acc_bed;
        private float _acc_discount;
        private float _acc_shop;
        private float _acc_compensation;
        private float _acc_meet;
        private float _acc_phone;
        private float _acc_kl;
        private float _acc_consump_other;
        private float _cash_cash_coll;
        private float _cash_cash_out;
        private float _cash_bank_coll;
        private float _cash_bank_out;
        private float _cash_member;
        private float _cash_unit;
        private float _cash_medi;
        private float _cash_paid;
        private float _cash_free;
        private float _cash_other;
        private float _cash_cash_sum;
        private float _cash_bank_sum;
        private float _cash_gua_sum;
        private float _cash_room_sum;
        private float _cash_shop_sum;
        private float _cash_member_pay;
        private float _cash_full;
        private float _cash_half;
        private float _cash_hour;
        private float _cash_bed;
        private float _cash_discount;
        private float _cash_shop;
        private float _cash_compensation;
        private float _cash_meet;
        private float _cash_phone;
        private float _cash_kl;
        private float _cash_consump_other;
        /// <summary>
        /// _handin_cash and _handin_bank are plain stored amounts with no link in this class to the
        /// cash or bank sums declared above.
        /// </summary>
        private float _handin_cash;
        private float _handin_bank;
        /// <summary>
        /// The y-prefixed and s-prefixed fields form two parallel sets of onshift, shift and
        /// nextshift amounts, each split into cash and bank. The class treats all twelve as
        /// independent values and derives none from another.
        /// </summary>
        private float _y_onshift_cash;
        private float _y_onshift_bank;
        private float _y_shift_cash;
        private float _y_shift_bank;
        private float _y_nextshift_cash;
        private float _y_nextshift_bank;
        private float _s_onshift_cash;
        private float _s_onshift_bank;
        private float _s_shift_cash;
        private float _s_shift_bank;
        private float _s_nextshift_cash;
        private float _s_nextshift_bank;
        /// <summary>
        /// From here on the declarations interleave cash and acc names instead of keeping the two
        /// groups apart. The constructor initialises them in this same order.
        /// </summary>
        private float _cash_securities;
        private float _acc_securities;
        private float _cash_check;
        private float _cash_cy;
        private float _acc_check;
        private float _acc_cy;
        private float _acc_group;
        private float _acc_third_party;
        private float _cash_group;
        private float _cash_third_party;
        private float _memberpay_cash;
        private float _memberpay_bank;
        private float _memberpay_present;
        /// <summary>
        /// _pre_authorization sits between the memberpay fields and has no acc or cash partner. It
        /// is a plain float like every other amount.
        /// </summary>
        private float _pre_authorization;
        private float _cash_alipay;
        private float _cash_wxinpay;
        private float _acc_alipay;
        private float _acc_wxinpay;
        private float _memberpay_ali;
        private float _memberpay_wxin;
        private float _memberpay_others;

        /// <summary>
        /// Each public property below wraps one backing field in the same three steps: flag a
        /// change, store the value, notify. The flag must be computed before the store because it
        /// needs the old value. Swapping those two lines would compare the new value with itself,
        /// and the model would never be marked changed.
        /// </summary>
        public Int64 Id
        {
            get { return this._id; }
            set
            {
                // For an Int64, false == (x == y) is the same test as x != y. The result is OR-ed
                // into the flag, so an assignment of an equal value can never clear an earlier
                // change.
                this._isChanged |= false == (this._id == value);
                this._id = value;
                // The notification fires on every assignment, including one that leaves the value
                // the same, so a listener cannot treat an event as proof that the value moved. The
                // property name is passed as a string literal that nothing checks, so it must
                // match the property's name exactly.
                base.RaisePropertyChanged("Id");
                }

        }

        public String No
        {
            get { return this._no; }
            set
            {
                // A null value skips the length check and is stored as given, so No can be set
                // back to null at any time.
                if (value != null)
                {
                    // The limit is inclusive: a 32-character string is accepted and a 33-character
                    // one throws. The throw happens before the flag, the field or the notification
                    // is touched, so a rejected value leaves the model exactly as it was.
                    if (value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for No", value, value.ToString());
                }
                // String inequality compares content ordinally. Assigning a different string
                // instance with the same characters is not a change, while null and "" are
                // different values and do count as one.
                this._isChanged |= this._no != value;
                this._no = value;
                // The notification is raised after the field is stored, so a handler that reads No
                // during the event sees the new value.
                base.RaisePropertyChanged("No");
                }

        }

        public DateTime Starttime
        {
            get { return this._starttime; }
            set
            {
                // DateTime inequality compares ticks only and ignores Kind. Assigning the same
                // instant with a different Kind leaves _isChanged false, even though the next line
                // still stores the new Kind.
                this._isChanged |= this._starttime != value;
                this._starttime = value;
                base.RaisePropertyChanged("Starttime");
                }

        }

        /// <summary>
        /// Endtime is set independently of Starttime, and neither setter compares the two. An end
        /// earlier than the start is stored as given, and the two may be assigned in either order.
        /// </summary>
        public DateTime Endtime
        {
            get { return this._endtime; }
            set
            {
                this._isChanged |= this._endtime != value;
                this._endtime = value;
                base.RaisePropertyChanged("Endtime");
                }

        }

        /// <summary>
        /// Hotelcode has the same 32-character bound as No. The check uses Length, which counts
        /// UTF-16 code units, so each character outside the Basic Multilingual Plane uses two of
        /// the 32.
        /// </summary>
        public String Hotelcode
        {
            get { return this._hotelcode; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for Hotelcode", value, value.ToString());
                }
                this._isChanged |= this._hotelcode != value;
                this._hotelcode = value;
                base.RaisePropertyChanged("Hotelcode");
                }

        }

        public Int16 Whether
        {
            get { return this._whether; }
            set
            {
                this._isChanged |= false == (this._whether == value);
                this._whether = value;
                base.RaisePropertyChanged("Whether");
                }

        }

        public String Creator
        {
            get { return this._creator; }
            set
            {
                if (value != null)
                {
                    // Calling ToString on a string returns that same string. The exception's
                    // message text is therefore the rejected value itself, while its
                    // parameter-name slot holds the "Invalid value for Creator" text.
                    if (value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for Creator", value, value.ToString());
                }
                this._isChanged |= this._creator != value;
                this._creator = value;
                base.RaisePropertyChanged("Creator");
                }

        }

        /// <summary>
        /// The float setters use exact equality, and IEEE rules create two edge cases. Assigning
        /// float.NaN always marks the model changed, even when the field already holds NaN, because
        /// NaN never equals itself. Also, 0f and -0f compare equal, so switching between them
        /// stores the new sign without marking a change.
        /// </summary>
        public float AccCashColl
        {
            get { return this._acc_cash_coll; }
            set
            {
                this._isChanged |= false == (this._acc_cash_coll == value);
                this._acc_cash_coll = value;
                base.RaisePropertyChanged("AccCashColl");
                }

        }

        public float AccCashOut
        {
            get { return this._acc_cash_out; }
            set
            {
                this._isChanged |= false == (this._acc_cash_out == value);
                this._acc_cash_out = value;
                base.RaisePropertyChanged("AccCashOut");
                }

        }

        public float AccBankColl
        {
            get { return this._acc_bank_coll; }
            set
            {
                this._isChanged |= false == (this._acc_bank_coll == value);
                this._acc_bank_coll = value;
                base.RaisePropertyChanged("AccBankColl");
                }

        }

        public float AccBankOut
        {
            get { return this._acc_bank_out; }
            set
            {
                this._isChanged |= false == (this._acc_bank_out == value);
                this._acc_bank_out = value;
                base.RaisePropertyChanged("AccBankOut");
                }

        }

        public float AccMember
        {
            get { return this._acc_member; }
            set
            {
                this._isChanged |= false == (this._acc_member == value);
                this._acc_member = value;
                base.RaisePropertyChanged("AccMember");
                }

        }

        public float AccUnit
        {
            get { return this._acc_unit; }
            set
            {
                this._isChanged |= false == (this._acc_unit == value);
                this._acc_unit = value;
                base.RaisePropertyChanged("AccUnit");
                }

        }

        public float AccMedi
        {
            get { return this._acc_medi; }
            set
            {
                this._isChanged |= false == (this._acc_medi == value);
                this._acc_medi = value;
                base.RaisePropertyChanged("AccMedi");
                }

        }

        public float AccPaid
        {
            get { return this._acc_paid; }
            set
            {
                this._isChanged |= false == (this._acc_paid == value);
                this._acc_paid = value;
                base.RaisePropertyChanged("AccPaid");
                }

        }

        public float AccFree
        {
            get { return this._acc_free; }
            set
            {
                this._isChanged |= false == (this._acc_free == value);
                this._acc_free = value;
                base.RaisePropertyChanged("AccFree");
                }

        }

        public float AccOther
        {
            get { return this._acc_other; }
            set
            {
                this._isChanged |= false == (this._acc_other == value);
                this._acc_other = value;
                base.RaisePropertyChanged("AccOther");
                }

        }

        /// <summary>
        /// Setting AccCashSum notifies only its own name. A view bound to AccCashSum sees no event
        /// when AccCashColl or any other detail amount changes, and this setter raises no event for
        /// those.
        /// </summary>
        public float AccCashSum
        {
            get { return this._acc_cash_sum; }
            set
            {
                this._isChanged |= false == (this._acc_cash_sum == value);
                this._acc_cash_sum = value;
                base.RaisePropertyChanged("AccCashSum");
                }

        }

        public float AccBankSum
        {
            get { return this._acc_bank_sum; }
            set
            {
                this._isChanged |= false == (this._acc_bank_sum == value);
                this._acc_bank_sum = value;
                base.RaisePropertyChanged("AccBankSum");
                }

        }

        public float AccGuaSum
        {
            get { return this._acc_gua_sum; }
            set
            {
                this._isChanged |= false == (this._acc_gua_sum == value);
                this._acc_gua_sum = value;
                base.RaisePropertyChanged("AccGuaSum");
                }

        }

        public float AccRoomSum
        {
            get { return this._acc_room_sum; }
            set
            {
                this._isChanged |= false == (this._acc_room_sum == value);
                this._acc_room_sum = value;
                base.RaisePropertyChanged("AccRoomSum");
                }

        }

        public float AccShopSum
        {
            get { return this._acc_shop_sum; }
            set
            {
                this._isChanged |= false == (this._acc_shop_sum == value);
                this._acc_shop_sum = value;
                base.RaisePropertyChanged("AccShopSum");
                }

        }

        /// <summary>
        /// AccMemberPay is a separate value from the Memberpay-prefixed properties further down.
        /// None of them is derived from another in this class.
        /// </summary>
        public float AccMemberPay
        {
            get { return this._acc_member_pay; }
            set
            {
                this._isChanged |= false == (this._acc_member_pay == value);
                this._acc_member_pay = value;
                base.RaisePropertyChanged("AccMemberPay");
                }

        }

        public float AccFull
        {
            get { return this._acc_full; }
            set
            {
                this._isChanged |= false == (this._acc_full == value);
                this._acc_full = value;
                base.RaisePropertyChanged("AccFull");
                }

        }

        public float AccHalf
        {
            get { return this._acc_half; }
            set
            {
                this._isChanged |= false == (this._acc_half == value);
                this._acc_half = value;
                base.RaisePropertyChanged("AccHalf");
                }

        }

        public float AccHour
        {
            get { return this._acc_hour; }
            set
            {
                this._isChanged |= false == (this._acc_hour == value);
                this._acc_hour = value;
                base.RaisePropertyChanged("AccHour");
                }

        }

        public float AccBed
        {
            get { return this._acc_bed; }
            set
            {
                this._isChanged |= false == (this._acc_bed == value);
                this._acc_bed = value;
                base.RaisePropertyChanged("AccBed");
                }

        }

        public float AccDiscount
        {
            get { return this._acc_discount; }
            set
            {
                this._isChanged |= false == (this._acc_discount == value);
                this._acc_discount = value;
                base.RaisePropertyChanged("AccDiscount");
                }

        }

        public float AccShop
        {
            get { return this._acc_shop; }
            set
            {
                this._isChanged |= false == (this._acc_shop == value);
                this._acc_shop = value;
                base.RaisePropertyChanged("AccShop");
                }

        }

        public float AccCompensation
        {
            get { return this._acc_compensation; }
            set
            {
                this._isChanged |= false == (this._acc_compensation == value);
                this._acc_compensation = value;
                base.RaisePropertyChanged("AccCompensation");
                }

        }

        public float AccMeet
        {
            get { return this._acc_meet; }
            set
            {
                this._isChanged |= false == (this._acc_meet == value);
                this._acc_meet = value;
                base.RaisePropertyChanged("AccMeet");
                }

        }

        public float AccPhone
        {
            get { return this._acc_phone; }
            set
            {
                this._isChanged |= false == (this._acc_phone == value);
                this._acc_phone = value;
                base.RaisePropertyChanged("AccPhone");
                }

        }

        public float AccKl
        {
            get { return this._acc_kl; }
            set
            {
                this._isChanged |= false == (this._acc_kl == value);
                this._acc_kl = value;
                base.RaisePropertyChanged("AccKl");
                }

        }

        public float AccConsumpOther
        {
            get { return this._acc_consump_other; }
            set
            {
                this._isChanged |= false == (this._acc_consump_other == value);
                this._acc_consump_other = value;
                base.RaisePropertyChanged("AccConsumpOther");
                }

        }

        /// <summary>
        /// The Cash-prefixed properties repeat the Acc-prefixed ones suffix for suffix. Each stores
        /// only its own field and notifies its own Cash-prefixed name.
        /// </summary>
        public float CashCashColl
        {
            get { return this._cash_cash_coll; }
            set
            {
                this._isChanged |= false == (this._cash_cash_coll == value);
                this._cash_cash_coll = value;
                base.RaisePropertyChanged("CashCashColl");
                }

        }

        public float CashCashOut
        {
            get { return this._cash_cash_out; }
            set
            {
                this._isChanged |= false == (this._cash_cash_out == value);
                this._cash_cash_out = value;
                base.RaisePropertyChanged("CashCashOut");
                }

        }

        public float CashBankColl
        {
            get { return this._cash_bank_coll; }
            set
            {
                this._isChanged |= false == (this._cash_bank_coll == value);
                this._cash_bank_coll = value;
                base.RaisePropertyChanged("CashBankColl");
                }

        }

        public float CashBankOut
        {
            get { return this._cash_bank_out; }
            set
            {
                this._isChanged |= false == (this._cash_bank_out == value);
                this._cash_bank_out = value;
                base.RaisePropertyChanged("CashBankOut");
                }

        }

        public float CashMember
        {
            get { return this._cash_member; }
            set
            {
                this._isChanged |= false == (this._cash_member == value);
                this._cash_member = value;
                base.RaisePropertyChanged("CashMember");
                }

        }

        public float CashUnit
        {
            get { return this._cash_unit; }
            set
            {
                this._isChanged |= false == (this._cash_unit == value);
                this._cash_unit = value;
                base.RaisePropertyChanged("CashUnit");
                }

        }

        public float CashMedi
        {
            get { return this._cash_medi; }
            set
            {
                this._isChanged |= false == (this._cash_medi == value);
                this._cash_medi = value;
                base.RaisePropertyChanged("CashMedi");
                }

        }

        public float CashPaid
        {
            get { return this._cash_paid; }
            set
            {
                this._isChanged |= false == (this._cash_paid == value);
                this._cash_paid = value;
                base.RaisePropertyChanged("CashPaid");
                }

        }

        public float CashFree
        {
            get { return this._cash_free; }
            set
            {
                this._isChanged |= false == (this._cash_free == value);
                this._cash_free = value;
                base.RaisePropertyChanged("CashFree");
                }

        }

        public float CashOther
        {
            get { return this._cash_other; }
            set
            {
                this._isChanged |= false == (this._cash_other == value);
                this._cash_other = value;
                base.RaisePropertyChanged("CashOther");
                }

        }

        public float CashCashSum
        {
            get { return this._cash_cash_sum; }
            set
            {
                this._isChanged |= false == (this._cash_cash_sum == value);
                this._cash_cash_sum = value;
                base.RaisePropertyChanged("CashCashSum");
                }

        }

        public float CashBankSum
        {
            get { return this._cash_bank_sum; }
            set
            {
                this._isChanged |= false == (this._cash_bank_sum == value);
                this._cash_bank_sum = value;
                base.RaisePropertyChanged("CashBankSum");
                }

        }

        public float CashGuaSum
        {
            get { return this._cash_gua_sum; }
            set
            {
                this._isChanged |= false == (this._cash_gua_sum == value);
                this._cash_gua_sum = value;
                base.RaisePropertyChanged("CashGuaSum");
                }

        }

        public float CashRoomSum
        {
            get { return this._cash_room_sum; }
            set
            {
                this._isChanged |= false == (this._cash_room_sum == value);
                this._cash_room_sum = value;
                base.RaisePropertyChanged("CashRoomSum");
                }

        }

        public float CashShopSum
        {
            get { return this._cash_shop_sum; }
            set
            {
                this._isChanged |= false == (this._cash_shop_sum == value);
                this._cash_shop_sum = value;
                base.RaisePropertyChanged("CashShopSum");
                }

        }

        public float CashMemberPay
        {
            get { return this._cash_member_pay; }
            set
            {
                this._isChanged |= false == (this._cash_member_pay == value);
                this._cash_member_pay = value;
                base.RaisePropertyChanged("CashMemberPay");
                }

        }

        public float CashFull
        {
            get { return this._cash_full; }
            set
            {
                this._isChanged |= false == (this._cash_full == value);
                this._cash_full = value;
                base.RaisePropertyChanged("CashFull");
                }

        }

        public float CashHalf
        {
            get { return this._cash_half; }
            set
            {
                this._isChanged |= false == (this._cash_half == value);
                this._cash_half = value;
                base.RaisePropertyChanged("CashHalf");
                }

        }

        public float CashHour
        {
            get { return this._cash_hour; }
            set
            {
                this._isChanged |= false == (this._cash_hour == value);
                this._cash_hour = value;
                base.RaisePropertyChanged("CashHour");
                }

        }

        public float CashBed
        {
            get { return this._cash_bed; }
            set
            {
                this._isChanged |= false == (this._cash_bed == value);
                this._cash_bed = value;
                base.RaisePropertyChanged("CashBed");
                }

        }

        public float CashDiscount
        {
            get { return this._cash_discount; }
            set
            {
                this._isChanged |= false == (this._cash_discount == value);
                this._cash_discount = value;
                base.RaisePropertyChanged("CashDiscount");
                }

        }

        public float CashShop
        {
            get { return this._cash_shop; }
            set
            {
                this._isChanged |= false == (this._cash_shop == value);
                this._cash_shop = value;
                base.RaisePropertyChanged("CashShop");
                }

        }

        public float CashCompensation
        {
            get { return this._cash_compensation; }
            set
            {
                this._isChanged |= false == (this._cash_compensation == value);
                this._cash_compensation = value;
                base.RaisePropertyChanged("CashCompensation");
                }

        }

        public float CashMeet
        {
            get { return this._cash_meet; }
            set
            {
                this._isChanged |= false == (this._cash_meet == value);
                this._cash_meet = value;
                base.RaisePropertyChanged("CashMeet");
                }

        }

        public float CashPhone
        {
            get { return this._cash_phone; }
            set
            {
                this._isChanged |= false == (this._cash_phone == value);
                this._cash_phone = value;
                base.RaisePropertyChanged("CashPhone");
                }

        }

        public float CashKl
        {
            get { return this._cash_kl; }
            set
            {
                this._isChanged |= false == (this._cash_kl == value);
                this._cash_kl = value;
                base.RaisePropertyChanged("CashKl");
                }

        }

        public float CashConsumpOther
        {
            get { return this._cash_consump_other; }
            set
            {
                this._isChanged |= false == (this._cash_consump_other == value);
                this._cash_consump_other = value;
                base.RaisePropertyChanged("CashConsumpOther");
                }

        }

        /// <summary>
        /// HandinCash and HandinBank accept any float, including negative values. No amount setter
        /// in the class checks sign or range.
        /// </summary>
        public float HandinCash
        {
            get { return this._handin_cash; }
            set
            {
                this._isChanged |= false == (this._handin_cash == value);
                this._handin_cash = value;
                base.RaisePropertyChanged("HandinCash");
                }

        }

        public float HandinBank
        {
            get { return this._handin_bank; }
            set
            {
                this._isChanged |= false == (this._handin_bank == value);
                this._handin_bank = value;
                base.RaisePropertyChanged("HandinBank");
                }

        }

        /// <summary>
        /// No setter reads another field, so assigning the Y and S properties in any order gives
        /// the same final state. Only the order of the notifications differs.
        /// </summary>
        public float YOnshiftCash
        {
            get { return this._y_onshift_cash; }
            set
            {
                this._isChanged |= false == (this._y_onshift_cash == value);
                this._y_onshift_cash = value;
                base.RaisePropertyChanged("YOnshiftCash");
                }

        }

        public float YOnshiftBank
        {
            get { return this._y_onshift_bank; }
            set
            {
                this._isChanged |= false == (this._y_onshift_bank == value);
                this._y_onshift_bank = value;
                base.RaisePropertyChanged("YOnshiftBank");
                }

        }

        public float YShiftCash
        {
            get { return this._y_shift_cash; }
            set
            {
                this._isChanged |= false == (this._y_shift_cash == value);
                this._y_shift_cash = value;
                base.RaisePropertyChanged("YShiftCash");
                }

        }

        public float YShiftBank
        {
            get { return this._y_shift_bank; }
            set
            {
                this._isChanged |= false == (this._y_shift_bank == value);
                this._y_shift_bank = value;
                base.RaisePropertyChanged("YShiftBank");
                }

        }

        public float YNextshiftCash
        {
            get { return this._y_nextshift_cash; }
            set
            {
                this._isChanged |= false == (this._y_nextshift_cash == value);
                this._y_nextshift_cash = value;
                base.RaisePropertyChanged("YNextshiftCash");
                }

        }

        public float YNextshiftBank
        {
            get { return this._y_nextshift_bank; }
            set
            {
                this._isChanged |= false == (this._y_nextshift_bank == value);
                this._y_nextshift_bank = value;
                base.RaisePropertyChanged("YNextshiftBank");
                }

        }

        public float SOnshiftCash
        {
            get { return this._s_onshift_cash; }
            set
            {
                this._isChanged |= false == (this._s_onshift_cash == value);
                this._s_onshift_cash = value;
                base.RaisePropertyChanged("SOnshiftCash");
                }

        }

        public float SOnshiftBank
        {
            get { return this._s_onshift_bank; }
            set
            {
                this._isChanged |= false == (this._s_onshift_bank == value);
                this._s_onshift_bank = value;
                base.RaisePropertyChanged("SOnshiftBank");
                }

        }

        public float SShiftCash
        {
            get { return this._s_shift_cash; }
            set
            {
                this._isChanged |= false == (this._s_shift_cash == value);
                this._s_shift_cash = value;
                base.RaisePropertyChanged("SShiftCash");
                }

        }

        public float SShiftBank
        {
            get { return this._s_shift_bank; }
            set
            {
                this._isChanged |= false == (this._s_shift_bank == value);
                this._s_shift_bank = value;
                base.RaisePropertyChanged("SShiftBank");
                }

        }

        public float SNextshiftCash
        {
            get { return this._s_nextshift_cash; }
            set
            {
                this._isChanged |= false == (this._s_nextshift_cash == value);
                this._s_nextshift_cash = value;
                base.RaisePropertyChanged("SNextshiftCash");
                }

        }

        public float SNextshiftBank
        {
            get { return this._s_nextshift_bank; }
            set
            {
                this._isChanged |= false == (this._s_nextshift_bank == value);
                this._s_nextshift_bank = value;
                base.RaisePropertyChanged("SNextshiftBank");
                }

        }

        /// <summary>
        /// To add an amount, add a field, a line in the constructor and a property built like this
        /// one, with the flag line placed before the store. The name passed to RaisePropertyChanged
        /// must be written to match the new property.
        /// </summary>
        public float CashSecurities
        {
            get { return this._cash_securities; }
            set
            {
                this._isChanged |= false == (this._cash_securities == value);
                this._cash_securities = value;
                base.RaisePropertyChanged("CashSecurities");
                }

        }

        public float AccSecurities
        {
            get { return this._acc_securities; }
            set
            {
                this._isChanged |= false == (this._acc_securities == value);
                this._acc_securities = value;
                base.RaisePropertyChanged("AccSecurities");
                }

        }

        public float CashCheck
        {
            get { return this._cash_check; }
            set
            {
                this._isChanged |= false == (this._cash_check == value);
                this._cash_check = value;
                base.RaisePropertyChanged("CashCheck");
                }

        }

        public float CashCy
        {
            get { return this._cash_cy; }
            set
            {
                this._isChanged |= false == (this._cash_cy == value);
                this._cash_cy = value;
                base.RaisePropertyChanged("CashCy");
                }

        }

        public float AccCheck
        {
            get { return this._acc_check; }
            set
            {
                this._isChanged |= false == (this._acc_check == value);
                this._acc_check = value;
                base.RaisePropertyChanged("AccCheck");
                }

        }

        public float AccCy
        {
            get { return this._acc_cy; }
            set
            {
                this._isChanged |= false == (this._acc_cy == value);
                this._acc_cy = value;
                base.RaisePropertyChanged("AccCy");
                }

        }

        public float AccGroup
        {
            get { return this._acc_group; }
            set
            {
                this._isChanged |= false == (this._acc_group == value);
                this._acc_group = value;
                base.RaisePropertyChanged("AccGroup");
                }

        }

        public float AccThirdParty
        {
            get { return this._acc_third_party; }
            set
            {
                this._isChanged |= false == (this._acc_third_party == value);
                this._acc_third_party = value;
                base.RaisePropertyChanged("AccThirdParty");
                }

        }

        public float CashGroup
        {
            get { return this._cash_group; }
            set
            {
                this._isChanged |= false == (this._cash_group == value);
                this._cash_group = value;
                base.RaisePropertyChanged("CashGroup");
                }

        }

        public float CashThirdParty
        {
            get { return this._cash_third_party; }
            set
            {
                this._isChanged |= false == (this._cash_third_party == value);
                this._cash_third_party = value;
                base.RaisePropertyChanged("CashThirdParty");
                }

        }

        public float MemberpayCash
        {
            get { return this._memberpay_cash; }
            set
            {
                // MemberpayCash, MemberpayBank and MemberpayPresent, together with MemberpayAli,
                // MemberpayWxin and MemberpayOthers further down, are six independent amounts. The
                // class keeps no total of them and no link to AccMemberPay or CashMemberPay.
                this._isChanged |= false == (this._memberpay_cash == value);
                this._memberpay_cash = value;
                base.RaisePropertyChanged("MemberpayCash");
                }

        }

        public float MemberpayBank
        {
            get { return this._memberpay_bank; }
            set
            {
                this._isChanged |= false == (this._memberpay_bank == value);
                this._memberpay_bank = value;
                base.RaisePropertyChanged("MemberpayBank");
                }

        }

        public float MemberpayPresent
        {
            get { return this._memberpay_present; }
            set
            {
                this._isChanged |= false == (this._memberpay_present == value);
                this._memberpay_present = value;
                base.RaisePropertyChanged("MemberpayPresent");
                }

        }

        /// <summary>
        /// PreAuthorization follows the same flag, store and notify steps as the other amounts. Its
        /// value is never added into, or checked against, any other field here.
        /// </summary>
        public float PreAuthorization
        {
            get { return this._pre_authorization; }
            set
            {
                this._isChanged |= false == (this._pre_authorization == value);
                this._pre_authorization = value;
                base.RaisePropertyChanged("PreAuthorization");
                }

        }

        public float CashAlipay
        {
            get { return this._cash_alipay; }
            set
            {
                this._isChanged |= false == (this._cash_alipay == value);
                this._cash_alipay = value;
                base.RaisePropertyChanged("CashAlipay");
                }

        }

        public float CashWxinpay
        {
            get { return this._cash_wxinpay; }
            set
            {
                this._isChanged |= false == (this._cash_wxinpay == value);
                this._cash_wxinpay = value;
                base.RaisePropertyChanged("CashWxinpay");
                }

        }

        public float AccAlipay
        {
            get { return this._acc_alipay; }
            set
            {
                this._isChanged |= false == (this._acc_alipay == value);
                this._acc_alipay = value;
                base.RaisePropertyChanged("AccAlipay");
                }

        }

        public float AccWxinpay
        {
            get { return this._acc_wxinpay; }
            set
            {
                this._isChanged |= false == (this._acc_wxinpay == value);
                this._acc_wxinpay = value;
                base.RaisePropertyChanged("AccWxinpay");
                }

        }

        public float MemberpayAli
        {
            get { return this._memberpay_ali; }
            set
            {
                this._isChanged |= false == (this._memberpay_ali == value);
                this._memberpay_ali = value;
                base.RaisePropertyChanged("MemberpayAli");
                }

        }

        public float MemberpayWxin
        {
            get { return this._memberpay_wxin; }
            set
            {
                this._isChanged |= false == (this._memberpay_wxin == value);
                this._memberpay_wxin = value;
                base.RaisePropertyChanged("MemberpayWxin");
                }

        }

        /// <summary>
        /// MemberpayOthers is the last stored amount. After it come only the read-only flag
        /// properties and MarkAsDeleted, which work on _isChanged and _isDeleted rather than on any
        /// amount.
        /// </summary>
        public float MemberpayOthers
        {
            get { return this._memberpay_others; }
            set
            {
                this._isChanged |= false == (this._memberpay_others == value);
                this._memberpay_others = value;
                base.RaisePropertyChanged("MemberpayOthers");
                }

        }


        /// <summary>
        /// 获取模型是否修改。
        /// </summary>
        public bool IsChanged { get { return this._isChanged; } }

        /// <summary>
        /// 获取模型是否已被删除。
        /// </summary>
        public bool IsDeleted { get { return this._isDeleted; } }

        /// <summary>
        /// 删除模型。
        /// </summary>
        public void MarkAsDeleted()
        {
            // MarkAsDeleted writes the flags directly and raises no property-changed notification,
            // so listeners bound to IsDeleted or IsChanged are not told. Calling it twice has the
            // same effect as calling it once, and no member of the class sets _isDeleted back to
            // false.
            this._isDeleted = true;
            // _isChanged is forced true as well, so a model that was never edited still reports
            // IsChanged after deletion. Code that checks only IsChanged will see deleted models
            // among the changed ones and must read IsDeleted to tell them apart.
            this._isChanged = true;
        }


    }
}
