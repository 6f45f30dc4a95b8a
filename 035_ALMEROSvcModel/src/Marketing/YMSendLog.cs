/*
 * Holds one row of a coupon and discount send log as a mutable model whose fields are all nullable
 * or reference types. Each setter compares the incoming value with the stored one and ORs the
 * result into a dirty flag before storing it. Most setters then raise a change notification by
 * property name through the base class. Most string setters first reject values longer than 32 or
 * 64 characters. IsChanged and IsDeleted expose the two flags, and MarkAsDeleted sets both; no
 * member of this class clears either flag, so once set they stay set for the life of the instance.
 */
using System;
using System.Collections.Generic;

namespace ALMERO.SvcModel.Marketing
{
    /// <summary>
    /// 优免列表;b_m_yw_send_list(优免发送日志表)
    /// 数据访问模型
    /// </summary>
    [Serializable]
	public sealed class YMSendLog:MELREVIO.Shared.BaseModel.BaseViewModel
    {
        /// <summary>
        /// Dirty flag that becomes true the first time a setter receives a value different from the
        /// stored one, or on MarkAsDeleted, and nothing here resets it; for example, setting Money
        /// from null to 100 and back to null still leaves it true.
        /// </summary>
        bool _isChanged;
        /// <summary>
        /// Set only by MarkAsDeleted and read through IsDeleted.
        /// </summary>
        bool _isDeleted;
                private long? _id;
        private string _coupon_name;
	    /// <summary>
	    /// 优免现金:1,优惠券:3,消费通知:5,存会员:6,返红包:7
	    /// </summary>
        private short? _coupon_type;
	    /// <summary>
	    /// 发送批次号
	    /// </summary>
        private string _coupon_batch_no;
        private string _coupon_no;
	    /// <summary>
	    /// 面值
	    /// </summary>
        private int? _money;
	    /// <summary>
	    /// 发送数量
	    /// </summary>
        private int? _amount;
        private DateTime? _effective_begin_date;
        private DateTime? _effective_end_date;
	    /// <summary>
	    /// 客人来源
	    /// </summary>
        private short? _guest_source;
        private string _member_name;
        private string _member_card;
        private string _creater;
        private DateTime? _create_time;
        private string _hotel_code;
        private string _site_code;
        private DateTime? _begin_time;
        private DateTime? _end_time;
        private string _create_name;
	    /// <summary>
	    /// 计划发送总数量
	    /// </summary>
        private int? _send_target_amount;
        private short? _is_message;
        private short? _verificat_state;
        private DateTime? _expiration_reminde_time;
        private short? _is_expiration_reminde;
        /// <summary>
        /// Backing list for MemberRelateList; it may be null internally, but the property getter
        /// replaces null with a new empty list on first read.
        /// </summary>
        private List<YMMemberRelate> _memberRelateList;
        private string _tel;
        /// <summary>
        /// Text form of a date, kept apart from the DateTime? fields; its setter caps it at 64
        /// characters.
        /// </summary>
        private string _effectiveDate;
        private string _queryCondition;
        private string _order_no;
        private string _sale_code;
        private DateTime? _effDate;
        private int? _minimum_limit_money;
        private short? _check_in_way;
        private short? _effective_week;
        private short? _business_source;
        private short? _coupon_property;
        private short? _sent_out_way;
        /// <summary>
        /// 构造函数
        /// </summary>
        public YMSendLog()
        {
            // The constructor writes fields directly rather than through the setters, so no
            // notification fires and a fresh instance reports IsChanged as false until a setter
            // sees a real change.
            this._id=null;
            this._coupon_name=null;
            this._check_in_way =null;
            this._effective_week =null;
            this._business_source =null;
            this._coupon_property =null;
            this._coupon_type=null;
            this._coupon_batch_no=null;
            this._coupon_no=null;
            this._money=null;
            this._amount=null;
            this._effective_begin_date=null;
            this._effective_end_date=null;
            this._guest_source=null;
            this._member_name=null;
            this._member_card=null;
            this._creater=null;
            this._create_time=null;
            this._hotel_code=null;
            this._site_code=null;
            this._begin_time=null;
            this._end_time=null;
            this._create_name=null;
            this._send_target_amount=null;
            this._is_message=null;
            this._verificat_state=null;
            this._expiration_reminde_time=null;
            this._is_expiration_reminde=null;
            _memberRelateList = null;
            _tel = null;
            _effectiveDate = null;
            _queryCondition = null;
            _order_no = null;
            _sale_code = null;
            _effDate = null;
            _minimum_limit_money = null;
            _sent_out_way = null;
        }
        //优惠券类型
        public short? CouponProperty
        {
            // This is the pattern shared by the setters. The comparison runs before the assignment
            // so it still sees the previous value; null compared with null counts as unchanged.
            // The notification is raised even when the value did not change.
            set { _isChanged |= _coupon_property != value; _coupon_property = value; RaisePropertyChanged("CouponProperty"); }
            get { return _coupon_property; }
        }
        //入住方式
        public short? CheckInWay
        {
            set { _isChanged |= _check_in_way != value; _check_in_way = value; RaisePropertyChanged("CheckInWay"); }
            get { return _check_in_way; }
        }
        /// <summary>
        /// 标识
        /// </summary>
        public long? Id
        {
            set { _isChanged |= _id != value; _id = value; RaisePropertyChanged("Id"); }
            get { return _id; }
        }
        //生效星期
        public short? EffectiveWeek
        {
            set { _isChanged |= _effective_week != value; _effective_week = value; RaisePropertyChanged("EffectiveWeek"); }
            get { return _effective_week; }
        }
        /// <summary>
        /// 关联会员列表
        /// </summary>
        public List<YMMemberRelate> MemberRelateList
        {
            // Lazily creates and keeps an empty list, so callers can add items without a null
            // check. Creating the list does not mark the object changed, and items added to or
            // removed from the list later are not reflected in IsChanged.
            get { return _memberRelateList ?? (_memberRelateList = new List<YMMemberRelate>()); }
            set
            {
                // Compared by reference, so a different list instance with identical items marks
                // the object changed, while reassigning the same instance does not; no property
                // notification is raised here.
                _isChanged |= _memberRelateList != value;
                _memberRelateList = value;
            }
        }

        public short? BusinessSource
        {
            set { _isChanged |= _business_source != value; _business_source = value; RaisePropertyChanged("BusinessSource"); }
            get { return _business_source; }
        }
        //发送方式
        public short? SentOutWay
        {
            set { _isChanged |= _sent_out_way != value; _sent_out_way = value; RaisePropertyChanged("SentOutWay"); }
            get { return _sent_out_way; }
        }
        //订单号
        public string OrderNo
        {
            // Null and strings of up to 32 characters pass. A 33-character value throws before the
            // dirty check and the assignment, so the stored value and the flag stay as they were.
            set { if (value != null && value.Length > 32) { throw new ArgumentOutOfRangeException("Invalid value for OrderNo", value, value.ToString()); } _isChanged |= _order_no != value; _order_no = value; RaisePropertyChanged("OrderNo"); }
            get { return _order_no; }
        }
        /// <summary>
        /// 限额
        /// </summary>
        public int? MinimumLimitMoney
        {
            set { _isChanged |= _minimum_limit_money != value; _minimum_limit_money = value; RaisePropertyChanged("MinimumLimitMoney"); }
            get { return _minimum_limit_money; }
        }
        //营销员
        public string SaleCode
        {
            set { if (value != null && value.Length > 32) { throw new ArgumentOutOfRangeException("Invalid value for SaleCode", value, value.ToString()); } _isChanged |= _sale_code != value; _sale_code = value; RaisePropertyChanged("SaleCode"); }
            get { return _sale_code; }
        }
        public string CouponName
        {
            // Same guard with a 64-character limit: 64 characters pass and 65 throw, leaving the
            // old name in place.
            set { if (value != null && value.Length > 64) { throw new ArgumentOutOfRangeException("Invalid value for CouponName", value, value.ToString()); } _isChanged |= _coupon_name != value; _coupon_name = value; RaisePropertyChanged("CouponName"); }
            get { return _coupon_name; }
        }
        //条件筛选
        public string QueryCondition
        {
            set { if (value != null && value.Length > 64) { throw new ArgumentOutOfRangeException("Invalid value for QueryCondition", value, value.ToString()); } _isChanged |= _queryCondition != value; _queryCondition = value; RaisePropertyChanged("QueryCondition"); }
            get { return _queryCondition; }
        }
        //时间
        public string EffectiveDate
        {
            // Checks the length and tracks changes, but raises no property notification, unlike
            // CouponName and QueryCondition.
            set { if (value != null && value.Length > 64) { throw new ArgumentOutOfRangeException("Invalid value for EffectiveDate", value, value.ToString()); } _isChanged |= _effectiveDate != value; _effectiveDate = value; }
            get { return _effectiveDate; }
        }
        public string CreateName
        {
            set { if (value != null && value.Length > 64) { throw new ArgumentOutOfRangeException("Invalid value for CreateName", value, value.ToString()); } _isChanged |= _create_name != value; _create_name = value; RaisePropertyChanged("CreateName"); }
            get { return _create_name; }
        }
        public DateTime? ExpirationRemindeTime
        {
            // The date setters ExpirationRemindeTime, EffDate, BeginTime and EndTime only track
            // changes; none of them raises a property notification.
            set { _isChanged |= _expiration_reminde_time != value; _expiration_reminde_time = value; }
            get { return _expiration_reminde_time; }
        }
        //优惠券有效时间
        public DateTime? EffDate
        {
            set { _isChanged |= _effDate != value; _effDate = value; }
            get { return _effDate; }
        }
        public short? VerificatState
        {
            set { _isChanged |= _verificat_state != value; _verificat_state = value; RaisePropertyChanged("VerificatState"); }
            get { return _verificat_state; }
        }
        /// <summary>
        /// 手机号
        /// </summary>
        public string Tel
        {
            // Tel has no length guard, unlike the other string setters, so a value of any length
            // is stored.
            set { _isChanged |= _tel != value; _tel = value; RaisePropertyChanged("Tel"); }
            get { return _tel; }
        }
        /// <summary>
        /// 是否需要兑换提醒
        /// </summary>
        public short? IsExpirationReminde
        {
            set { _isChanged |= _is_expiration_reminde != value; _is_expiration_reminde = value; RaisePropertyChanged("IsExpirationReminde"); }
            get { return _is_expiration_reminde; }
        }
        /// <summary>
        /// 真实生效时间开始
        /// </summary>
        public DateTime? BeginTime
        {
            set { _isChanged |= _begin_time != value; _begin_time = value; }
            get { return _begin_time; }
        }
        /// <summary>
        /// 真实生效时间截止
        /// </summary>
        public DateTime? EndTime
        {
            set { _isChanged |= _end_time != value; _end_time = value; }
            get { return _end_time; }
        }
        /// <summary>
        /// 优免现金:1,优惠券:3,消费通知:5,存会员:6,返红包:7
        /// </summary>
        public short? CouponType
        {
            // Any short is accepted, including values outside the listed codes. A change from null
            // to a value, or from a value to null, marks the object changed.
            set { _isChanged |= _coupon_type != value; _coupon_type = value; RaisePropertyChanged("CouponType"); }
            get { return _coupon_type; }
        }
        /// <summary>
        /// 是否发送短信
        /// </summary>
        public short? IsMessage
        {
            set { _isChanged |= _is_message != value; _is_message = value; RaisePropertyChanged("IsMessage"); }
            get { return _is_message; }
        }
	    /// <summary>
	    /// 发送批次号
	    /// </summary>
        public string CouponBatchNo
        {
            set{ if(value != null && value.Length > 32){ throw new ArgumentOutOfRangeException("Invalid value for CouponBatchNo", value, value.ToString());}_isChanged |= _coupon_batch_no != value;_coupon_batch_no = value;RaisePropertyChanged("CouponBatchNo"); }
            get{ return _coupon_batch_no;}
        }
        /// <summary>
        /// 发送优免或者优惠劵号码
        /// </summary>
        public string CouponNo
        {
            // Same 32-character guard as CouponBatchNo; a rejected value leaves both the coupon
            // number and the dirty flag untouched.
            set{ if(value != null && value.Length > 32){ throw new ArgumentOutOfRangeException("Invalid value for CouponNo", value, value.ToString());}_isChanged |= _coupon_no != value;_coupon_no = value;RaisePropertyChanged("CouponNo"); }
            get{ return _coupon_no;}
        }
	    /// <summary>
	    /// 面值
	    /// </summary>
        public int? Money
        {
            set { _isChanged |= _money != value; _money = value; RaisePropertyChanged("Money"); }
            get { return _money; }
        }
	    /// <summary>
	    /// 发送数量
	    /// </summary>
        public int? Amount
        {
            set { _isChanged |= _amount != value; _amount = value; RaisePropertyChanged("Amount"); }
            get { return _amount; }
        }
	    /// <summary>
	    /// 计划发送总数量
	    /// </summary>
        public int? SendTargetAmount
        {
            set { _isChanged |= _send_target_amount != value; _send_target_amount = value; RaisePropertyChanged("SendTargetAmount"); }
            get { return _send_target_amount; }
        }
        public DateTime? EffectiveBeginDate
        {
            set { _isChanged |= _effective_begin_date != value; _effective_begin_date = value; RaisePropertyChanged("EffectiveBeginDate"); }
            get { return _effective_begin_date; }
        }
        public DateTime? EffectiveEndDate
        {
            set { _isChanged |= _effective_end_date != value; _effective_end_date = value; RaisePropertyChanged("EffectiveEndDate"); }
            get { return _effective_end_date; }
        }
	    /// <summary>
	    /// 客人来源
	    /// </summary>
        public short? GuestSource
        {
            set { _isChanged |= _guest_source != value; _guest_source = value; RaisePropertyChanged("GuestSource"); }
            get { return _guest_source; }
        }
	    /// <summary>
	    /// 会员名
	    /// </summary>
        public string MemberName
        {
            // Member names may be up to 64 characters, twice the limit used for MemberCard below.
            set{ if(value != null && value.Length > 64){ throw new ArgumentOutOfRangeException("Invalid value for MemberName", value, value.ToString());}_isChanged |= _member_name != value;_member_name = value;RaisePropertyChanged("MemberName"); }
            get{ return _member_name;}
        }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string MemberCard
        {
            set { if (value != null && value.Length > 32) { throw new ArgumentOutOfRangeException("Invalid value for MemberCard", value, value.ToString()); } _isChanged |= _member_card != value; _member_card = value; RaisePropertyChanged("MemberCard"); }
            get { return _member_card; }
        }
        /// <summary>
        /// 创建人
        /// </summary>
        public string Creater
        {
            set{ if(value != null && value.Length > 32){ throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());}_isChanged |= _creater != value;_creater = value;RaisePropertyChanged("Creater"); }
            get{ return _creater;}
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CreateTime
        {
            // Stored as given, with no range check; setting the same DateTime again neither marks
            // a change nor skips the notification.
            set{ _isChanged |= _create_time != value;_create_time = value;RaisePropertyChanged("CreateTime"); }
            get{ return _create_time;}
        }
        /// <summary>
        /// 酒店代码
        /// </summary>
        public string HotelCode
        {
            set{ if(value != null && value.Length > 32){ throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());}_isChanged |= _hotel_code != value;_hotel_code = value;RaisePropertyChanged("HotelCode"); }
            get{ return _hotel_code;}
        }
        /// <summary>
        /// 营业点代码
        /// </summary>
        public string SiteCode
        {
            set{ if(value != null && value.Length > 32){ throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString());}_isChanged |= _site_code != value;_site_code = value;RaisePropertyChanged("SiteCode"); }
            get{ return _site_code;}
        }
        /// <summary>
        /// Reports the sticky flag only and does not re-compare current values against any earlier
        /// state.
        /// </summary>
        public bool IsChanged{get { return _isChanged; }}
        public bool IsDeleted { get { return _isDeleted; } }
        /// <summary>
        /// Sets both flags so code that checks only IsChanged still picks up a deleted record; no
        /// member here clears IsDeleted once it is set.
        /// </summary>
        public void MarkAsDeleted(){ _isDeleted = true; _isChanged = true; }
    }
}
