/*
 * Two serializable view models, derived from BaseViewModel, describe a coupon batch
 * (YMCouponManagement) and one entry related to a batch (YMCouponRelate). Every property setter
 * compares the incoming value with the stored one and ORs the result into a private change flag,
 * so the flag records whether any property has ever been given a different value. Most setters
 * then pass their property name to the inherited RaisePropertyChanged. String setters first reject
 * values longer than a fixed limit. A batch holds lists of related entries, YMCoupon items and
 * YUSubjectionBusiness items, each created empty the first time it is read. MarkAsDeleted sets
 * both the deleted flag and the change flag.
 */
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;
using ALMERO.SvcModel.User;
using ALMERO.SvcModel;
namespace ALMERO.SvcModel.Marketing
{	  
		#region YMCouponManagement
	    /// <summary>
		///YMCouponManagement view model for a coupon batch.
		/// </summary>
		[Serializable]
		public sealed class YMCouponManagement: BaseViewModel {
			#region Member Variables
			/// <summary>
			/// Sticky change flag: each setter updates it with |=, so once a differing value is
			/// assigned it stays true. Nothing in this class sets it back to false, and outside
			/// code can only read it through IsChanged.
			/// </summary>
			private bool _isChanged;
			/// <summary>
			/// Set only by MarkAsDeleted. A deleted entity is always also marked changed, so code
			/// that filters on IsChanged will still see it.
			/// </summary>
			private bool _isDeleted;
        private System.Nullable<long> _id;
        private string _coupon_name;
        private System.Nullable<System.Int16> _coupon_type;
        private string _coupon_batch_no;
        private System.Nullable<System.Int32> _money;
        private System.Nullable<System.Int32> _amount;
        private System.Nullable<System.DateTime> _effective_beigin_date;
        private System.Nullable<System.DateTime> _effective_end_date;
        private System.Nullable<System.Int16> _effective_type;
        private System.Nullable<int> _send_begin_days;
        private System.Nullable<int> _send_end_days;
        private System.Nullable<System.Int16> _effective_week;
        private System.Nullable<System.Int16> _expiration_reminde;
        private System.Nullable<System.Int32> _expiration_reminde_days;
        private System.Nullable<System.Int32> _minimum_limit_money;
        private System.Nullable<System.Int32> _no_use_dishs;
        private System.Nullable<System.Int32> _no_use_goods;
        private string _discount_details;
        private System.Nullable<System.Int16> _verificate_range_cy;
        private System.Nullable<System.Int16> _verificate_range_pms;
        private System.Nullable<System.Int16> _discount_state;
        private string _creater;
        private System.Nullable<System.DateTime> _create_time;
        private string _hotel_code;
        private System.Nullable<System.Int32> _no_use_rooms;
        private System.Nullable<System.Int16> _check_in_way;
        /// <summary>
        /// This field and the two other list fields stay null until their property is first read.
        /// The getters then store and return a new empty list.
        /// </summary>
        private List<YUSubjectionBusiness> _BusinessList;
        private string _site_code;
        private System.Nullable<System.Int16> _is_amount_type;
        private List<YMCouponRelate> _couponRelateList;
        private System.Nullable<System.Int32> _send_amount;
        private System.Nullable<System.Int32> _verificate_count;
        /// <summary>
        /// Plain string, with no date type or parsing here; its setter only enforces a 64-character
        /// limit.
        /// </summary>
        private string _effectiveDate;
        private System.Nullable<System.Int16> _coupon_property;
        private List<YMCoupon> _couponList;
        private System.Nullable<DateTime> _expiration_reminde_time;
        private string _whereSurplusNumber;
        private System.Nullable<System.Int32> _surplu_amount;
        /// <summary>
        /// This is the only nullable field given an explicit start value. IsChecked therefore reads
        /// false, not null, on a new instance, while every other nullable property starts as null.
        /// </summary>
        private System.Nullable<bool> _is_checked = false;
        private System.Nullable<System.Int32> _state_num;
        private System.Nullable<System.Int32> _send_state;
        private System.Nullable<System.Int16> _business_source;


			#endregion
			
			#region Constructors
			/// <summary>
			/// Leaves every field at its default, so IsChanged and IsDeleted both start false and a
			/// fresh instance reports no changes until a setter receives a differing value.
			/// </summary>
			public YMCouponManagement() { }
			#endregion
			
        #region Public Properties
				   /// <summary>
            /// Id
            /// </summary>
            public System.Nullable<long> Id
            {
                get { return _id; }
                set
                {
                    // The lifted != on Nullable<long> treats null as a value. For example, null
                    // then 5 compares unequal and sets the flag; 5 then 5, or null then null,
                    // compares equal and leaves the flag as it was. Because of |=, an equal
                    // assignment never clears a flag that is already true.
                    _isChanged |= _id != value; _id = value;
                    // Raised on every assignment, including one that stores the same value, so
                    // listeners can receive a notification while IsChanged stays false.
                    RaisePropertyChanged("Id");
                }
            }
            /// <summary>
       /// 当前可发放数量
       /// </summary>
            public System.Nullable<System.Int32> SendAmount
            {
                get { return _send_amount; }
                set
                {
                    // Same pattern as Id, using the lifted != on Nullable<int>: assigning null
                    // over 10 sets the flag, and assigning 10 over 10 does not.
                    _isChanged |= _send_amount != value; _send_amount = value;
                    RaisePropertyChanged("SendAmount");
                }
            }
        /// <summary>
        /// 优惠券状态
        /// </summary>
        public System.Nullable<int> StateNum
        {
            get { return _state_num; }
            set
            {
                _isChanged |= _state_num != value; _state_num = value;
                RaisePropertyChanged("StateNum");
            }
        }
        /// <summary>
        /// 注明优惠券的推送状态
        /// </summary>
        public System.Nullable<int> SendState
        {
            get { return _send_state; }
            set
            {
                _isChanged |= _send_state != value; _send_state = value;
                RaisePropertyChanged("SendState");
            }
        }
        /// <summary>
        /// 优惠券来源业务系统
        /// </summary>
        public System.Nullable<Int16> BusinessSource
        {
            get { return _business_source; }
            set
            {
                _isChanged |= _business_source != value; _business_source = value;
                RaisePropertyChanged("BusinessSource");
            }
        }
            /// <summary>
        /// 是否选中
        /// </summary>
        public System.Nullable<bool> IsChecked
        {
            get { return _is_checked; }
            set
            {
                // A nullable bool has three states. Assigning null over the initial false counts
                // as a change, and so does false over null.
                _isChanged |= _is_checked != value; _is_checked = value;
                RaisePropertyChanged("IsChecked");
            }
        }
            /// <summary>
       /// 核销次数
       /// </summary>
            public System.Nullable<System.Int32> VerificateCount
            {
                get { return _verificate_count; }
                set
                {
                    _isChanged |= _verificate_count != value; _verificate_count = value;
                    RaisePropertyChanged("VerificateCount");
                }
            }
            /// <summary>
            /// 剩余数量
            /// </summary>
            public System.Nullable<System.Int32> SurpluAmount
            {
                get { return _surplu_amount; }
                set
                {
                    _isChanged |= _surplu_amount != value; _surplu_amount = value;
                    RaisePropertyChanged("SurpluAmount");
                }
            }
            /// <summary>
            /// EffectiveDate
            /// </summary>
            public string EffectiveDate
            {
                get { return _effectiveDate; }
                set
                {
                    // Runs before the flag update, so a rejected value leaves the field, the flag
                    // and any listeners untouched. Null skips the check, 64 characters pass and 65
                    // throw. With this ArgumentOutOfRangeException overload the first string
                    // becomes ParamName, the value becomes ActualValue, and the value's own text
                    // becomes the message.
                    if (value != null && value.Length > 64)
                        throw new ArgumentOutOfRangeException("Invalid value for EffectiveDate", value, value.ToString());
                    // Unlike most setters in this class, this one ends after the flag update and
                    // does not call RaisePropertyChanged. Listeners therefore get no notification
                    // for EffectiveDate from this setter.
                    _isChanged |= _effectiveDate != value; _effectiveDate = value;
                }
            }
            /// <summary>
            /// 优惠券名称
            /// </summary>
            public string CouponName
            {
                get { return _coupon_name; }
                set
                {
                    // Same 64-character limit as EffectiveDate. The exact limit per string
                    // property is 64 here, 32 for batch number, creator, hotel, site and
                    // WhereSurplusNumber, and 512 for DiscountDetails.
                    if (value != null && value.Length > 64)
                        throw new ArgumentOutOfRangeException("Invalid value for CouponName", value, value.ToString());
                    _isChanged |= _coupon_name != value; _coupon_name = value;
                    RaisePropertyChanged("CouponName");
                }
            }
            /// <summary>
            /// WhereSurplusNumber
            /// </summary>
            public string WhereSurplusNumber
            {
                get { return _whereSurplusNumber; }
                set
                {
                    // Limit is 32. A 32-character value is stored, and a 33-character value throws
                    // before any state changes.
                    if (value != null && value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for WhereSurplusNumber", value, value.ToString());
                    _isChanged |= _whereSurplusNumber != value; _whereSurplusNumber = value;
                    RaisePropertyChanged("WhereSurplusNumber");
                }
            }
            /// <summary>
       ///优惠券类型，payment1折扣券2实价券3赠送券
       /// </summary>
            public System.Nullable<System.Int16> CouponType
            {
                get { return _coupon_type; }
                set
                {
                    // Stored as a raw Int16 with no range check. Any short value, including codes
                    // outside those listed in the summary, is accepted and only affects the change
                    // flag.
                    _isChanged |= _coupon_type != value; _coupon_type = value;
                    RaisePropertyChanged("CouponType");
                }
            }
            /// <summary>
               /// 优惠券属性1直接打折2外部打折
               /// </summary>
            public System.Nullable<System.Int16> CouponProperty
            {
                get { return _coupon_property; }
                set
                {
                    _isChanged |= _coupon_property != value; _coupon_property = value;
                    RaisePropertyChanged("CouponProperty");
                }
            }
            /// <summary>
            /// 是否按金额取值1是0不是
            /// </summary>
            public System.Nullable<System.Int16> IsAmountType
            {
                get { return _is_amount_type; }
                set
                {
                    _isChanged |= _is_amount_type != value; _is_amount_type = value;
                    RaisePropertyChanged("IsAmountType");
                }
            }
            /// <summary>
       /// 入住方式1免费2赠送
       /// </summary>
            public System.Nullable<System.Int16> CheckInWay
            {
                get { return _check_in_way; }
                set
                {
                    _isChanged |= _check_in_way != value; _check_in_way = value;
                    RaisePropertyChanged("CheckInWay");
                }
            }
            /// <summary>
            /// 可使用间夜数
            /// </summary>
            public System.Nullable<System.Int32> NoUseRooms
            {
                get { return _no_use_rooms; }
                set
                {
                    _isChanged |= _no_use_rooms != value; _no_use_rooms = value;
                    RaisePropertyChanged("NoUseRooms");
                }
            }
            /// <summary>
            /// 优惠批次号
            /// </summary>
            public string CouponBatchNo
            {
                get { return _coupon_batch_no; }
                set
                {
                    // The batch number shares the 32-character limit used by
                    // YMCouponRelate.CouponBatchNo. A value accepted here therefore also fits in a
                    // related entry's batch number.
                    if (value != null && value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for CouponBatchNo", value, value.ToString());
                    _isChanged |= _coupon_batch_no != value; _coupon_batch_no = value;
                    RaisePropertyChanged("CouponBatchNo");
                }
            }
            /// <summary>
            /// 优惠金额
            /// </summary>
            public System.Nullable<System.Int32> Money
            {
                get { return _money; }
                set
                {
                    _isChanged |= _money != value; _money = value;
                    RaisePropertyChanged("Money");
                }
            }
            /// <summary>
            /// 优惠数量
            /// </summary>
            public System.Nullable<System.Int32> Amount
            {
                get { return _amount; }
                set
                {
                    _isChanged |= _amount != value; _amount = value;
                    RaisePropertyChanged("Amount");
                }
            }
            /// <summary>
            /// 有效开始日期
            /// </summary>
            public System.Nullable<System.DateTime> EffectiveBeiginDate
            {
                get { return _effective_beigin_date; }
                set
                {
                    // Nullable DateTime equality compares only the tick count and ignores Kind. A
                    // value with the same ticks but a different Kind counts as equal and does not
                    // set the flag.
                    _isChanged |= _effective_beigin_date != value; _effective_beigin_date = value;
                    RaisePropertyChanged("EffectiveBeiginDate");
                }
            }
            /// <summary>
            /// 过期提醒
            /// </summary>
            public System.Nullable<DateTime> ExpirationRemindeTime
            {
                get { return _expiration_reminde_time; }
                set
                {
                    _isChanged |= _expiration_reminde_time != value; _expiration_reminde_time = value;
                    RaisePropertyChanged("ExpirationRemindeTime");
                }
            }
            /// <summary>
            /// 有效结束日期
            /// </summary>
            public System.Nullable<System.DateTime> EffectiveEndDate
            {
                get { return _effective_end_date; }
                set
                {
                    // No check ties this value to EffectiveBeiginDate. An end date earlier than
                    // the begin date is stored without complaint.
                    _isChanged |= _effective_end_date != value; _effective_end_date = value;
                    RaisePropertyChanged("EffectiveEndDate");
                }
            }
            /// <summary>
            /// 有效日期类型1有效2失效间隔天数
            /// </summary>
            public System.Nullable<System.Int16> EffectiveType
            {
                get { return _effective_type; }
                set
                {
                    _isChanged |= _effective_type != value; _effective_type = value;
                    RaisePropertyChanged("EffectiveType");
                }
            }
            /// <summary>
            /// 领取开始时间
            /// </summary>
            public System.Nullable<int> SendBeginDays
            {
                get { return _send_begin_days; }
                set
                {
                    _isChanged |= _send_begin_days != value; _send_begin_days = value;
                    RaisePropertyChanged("SendBeginDays");
                }
            }
            /// <summary>
            /// 领取结束时间
            /// </summary>
            public System.Nullable<int> SendEndDays
            {
                get { return _send_end_days; }
                set
                {
                    _isChanged |= _send_end_days != value; _send_end_days = value;
                    RaisePropertyChanged("SendEndDays");
                }
            }
            /// <summary>
            /// 有效星期1-7，2,4,7等
            /// </summary>
            public System.Nullable<System.Int16> EffectiveWeek
            {
                get { return _effective_week; }
                set
                {
                    _isChanged |= _effective_week != value; _effective_week = value;
                    RaisePropertyChanged("EffectiveWeek");
                }
            }
            /// <summary>
            /// 优惠到期提醒1短信2不提醒
            /// </summary>
            public System.Nullable<System.Int16> ExpirationReminde
            {
                get { return _expiration_reminde; }
                set
                {
                    _isChanged |= _expiration_reminde != value; _expiration_reminde = value;
                    RaisePropertyChanged("ExpirationReminde");
                }
            }
            /// <summary>
      /// 优惠到期x天提醒
      /// </summary>
            public System.Nullable<System.Int32> ExpirationRemindeDays
            {
                get { return _expiration_reminde_days; }
                set
                {
                    _isChanged |= _expiration_reminde_days != value; _expiration_reminde_days = value;
                    RaisePropertyChanged("ExpirationRemindeDays");
                }
            }
            /// <summary>
            /// 使用消费金额
            /// </summary>
            public System.Nullable<System.Int32> MinimumLimitMoney
            {
                get { return _minimum_limit_money; }
                set
                {
                    _isChanged |= _minimum_limit_money != value; _minimum_limit_money = value;
                    RaisePropertyChanged("MinimumLimitMoney");
                }
            }
            /// <summary>
            /// 不适用菜品类型
            /// </summary>
            public System.Nullable<System.Int32> NoUseDishs
            {
                get { return _no_use_dishs; }
                set
                {
                    _isChanged |= _no_use_dishs != value; _no_use_dishs = value;
                    RaisePropertyChanged("NoUseDishs");
                }
            }
            /// <summary>
            /// 不适用商品类型
            /// </summary>
            public System.Nullable<System.Int32> NoUseGoods
            {
                get { return _no_use_goods; }
                set
                {
                    _isChanged |= _no_use_goods != value; _no_use_goods = value;
                    RaisePropertyChanged("NoUseGoods");
                }
            }
            /// <summary>
            /// 折扣详情
            /// </summary>
            public string DiscountDetails
            {
                get { return _discount_details; }
                set
                {
                    // The widest string limit in the class: 512 characters pass and 513 throw
                    // ArgumentOutOfRangeException, leaving the old text in place.
                    if (value != null && value.Length > 512)
                        throw new ArgumentOutOfRangeException("Invalid value for DiscountDetails", value, value.ToString());
                    _isChanged |= _discount_details != value; _discount_details = value;
                    RaisePropertyChanged("DiscountDetails");
                }
            }
            /// <summary>
      /// 餐饮适用范围1不限2房间支付可用3自消费可用4首次消费5满x元
      /// </summary>
            public System.Nullable<System.Int16> VerificateRangeCy
            {
                get { return _verificate_range_cy; }
                set
                {
                    _isChanged |= _verificate_range_cy != value; _verificate_range_cy = value;
                    RaisePropertyChanged("VerificateRangeCy");
                }
            }
            /// <summary>
            /// 房费适用范围1不限2房间支付可用3自消费可用4首次消费5满x元
            /// </summary>
            public System.Nullable<System.Int16> VerificateRangePms
            {
                get { return _verificate_range_pms; }
                set
                {
                    _isChanged |= _verificate_range_pms != value; _verificate_range_pms = value;
                    RaisePropertyChanged("VerificateRangePms");
                }
            }
            /// <summary>
       /// 优惠状态1不可用2可用3领完4停用
       /// </summary>
            public System.Nullable<System.Int16> DiscountState
            {
                get { return _discount_state; }
                set
                {
                    _isChanged |= _discount_state != value; _discount_state = value;
                    RaisePropertyChanged("DiscountState");
                }
            }
            /// <summary>
            /// 创建人
            /// </summary>
            public string Creater
            {
                get { return _creater; }
                set
                {
                    if (value != null && value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
                    _isChanged |= _creater != value; _creater = value;
                    RaisePropertyChanged("Creater");
                }
            }
            /// <summary>
            /// 创建时间
            /// </summary>
            public System.Nullable<System.DateTime> CreateTime
            {
                get { return _create_time; }
                set
                {
                    _isChanged |= _create_time != value; _create_time = value;
                    RaisePropertyChanged("CreateTime");
                }
            }
            /// <summary>
            /// HotelCode
            /// </summary>
            public string HotelCode
            {
                get { return _hotel_code; }
                set
                {
                    if (value != null && value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                    _isChanged |= _hotel_code != value; _hotel_code = value;
                    RaisePropertyChanged("HotelCode");
                }
            }
            /// <summary>
            /// 优惠券关联的餐厅
            /// </summary>
            public List<YUSubjectionBusiness> BusinessList
            {
                // The getter never returns null. After the setter stores null, the next read
                // replaces it with a new empty list. Creating the list on read does not touch
                // _isChanged.
                get { return _BusinessList ?? (_BusinessList = new List<YUSubjectionBusiness>()); }
                set
                {
                    // The comparison is by reference. Assigning a different list with identical
                    // contents sets the flag, while Add or Remove on the existing list does not,
                    // because only the setter updates the flag. This setter also does not call
                    // RaisePropertyChanged.
                    _isChanged |= _BusinessList != value; _BusinessList = value;
                }
            }
            /// <summary>
            /// 优惠券关系表映射对象
            /// </summary>
            public List<YMCouponRelate> CouponRelateList
            {
                // Same lazy creation as BusinessList. Callers can add related entries to the
                // returned list directly without checking for null.
                get { return _couponRelateList ?? (_couponRelateList = new List<YMCouponRelate>()); }
                set
                {
                    // Reference comparison again: changes made to the YMCouponRelate items inside
                    // the list are tracked by each item's own IsChanged, not by this batch's flag.
                    _isChanged |= _couponRelateList != value; _couponRelateList = value;
                }
            }

            /// <summary>
            /// 优惠码表映射对象
            /// </summary>
            public List<YMCoupon> CouponList
            {
                // Lazily created like the other two lists, so reading CouponList on a freshly
                // built batch yields an empty list rather than null.
                get { return _couponList ?? (_couponList = new List<YMCoupon>()); }
                set
                {
                    // As with the other list setters, only replacing the list instance affects
                    // IsChanged, and no property-changed notification is raised.
                    _isChanged |= _couponList != value; _couponList = value;
                }
            }
            /// <summary>
            /// 站点编码
            /// </summary>
            public string SiteCode
            {
                get { return _site_code; }
                set
                {
                    if (value != null && value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString());
                    _isChanged |= _site_code != value; _site_code = value;
                    RaisePropertyChanged("SiteCode");
                }
            }
            /// <summary>
            /// Whether the entity has been changed.
            /// </summary>
            public bool IsChanged
            {
                // Read-only, because the flag is only ever raised by setters or MarkAsDeleted.
                // This class provides no way to reset it, for example after a save.
                get { return _isChanged; }
            }
            /// <summary>
            /// Whether the entity is marked as deleted.
            /// </summary>
            public bool IsDeleted
            {
                // Becomes true only through MarkAsDeleted. Setting properties afterwards does not
                // clear it.
                get { return _isDeleted; }
            }


			
			#endregion
			#region Public Methods
			/// <summary>
			///   Marks the entity as deleted, so it will be deleted on next block save.
			///   Set IsChanged to <c>true</c> and marks this entity as deleted.
			/// </summary>
			public void MarkAsDeleted()
			{
			    // The two assignments are independent and their order does not matter. Calling the
			    // method again leaves both flags true, and no method here undoes the deletion
			    // mark.
			    _isDeleted = true;
			    // Forcing the change flag ensures a deleted entity still counts as changed even if
			    // none of its properties were ever assigned a different value.
			    _isChanged = true;
			}
			#endregion
		}
		#endregion		  	
		
		#region YMCouponRelate
	    /// <summary>
		///YMCouponRelate view model for a coupon's related restaurant or store.
		/// </summary>
		[Serializable]
		public sealed class YMCouponRelate: BaseViewModel {
			#region Member Variables
			/// <summary>
			/// Same sticky change-tracking flag as in YMCouponManagement: only setters with a
			/// differing value and MarkAsDeleted set it, and nothing here clears it.
			/// </summary>
			private bool _isChanged;
			private bool _isDeleted;
        private System.Nullable<long> _id;
        private string _coupon_batch_no;
        private System.Nullable<System.Int16> _coupon_type;
        private string _code;
        private string _name;
        private string _site_code;


			#endregion
			
			#region Constructors
			/// <summary>
			/// All fields start at their defaults, so Id, CouponType and every string start as
			/// null, with both flags false.
			/// </summary>
			public YMCouponRelate() { }
			#endregion
			
			#region Public Properties
				   /// <summary>
            /// 标识
            /// </summary>
            public System.Nullable<long> Id
            {
                get { return _id; }
                set
                {
                    // Uses the same lifted-nullable comparison as the batch Id. Null over 7 sets
                    // the flag, 7 over 7 does not, and the notification is raised in both cases.
                    _isChanged |= _id != value; _id = value;
                    RaisePropertyChanged("Id");
                }
            }
            /// <summary>
            /// 站点
            /// </summary>
            public string SiteCode
            {
                get { return _site_code; }
                set
                {
                    // The 32-character check runs first, so an over-long site code throws and
                    // leaves both the stored value and the flag unchanged.
                    if (value != null && value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString());
                    _isChanged |= _site_code != value; _site_code = value;
                    RaisePropertyChanged("SiteCode");
                }
            }
            /// <summary>
            ///优惠编号
            /// </summary>
            public string CouponBatchNo
            {
                get { return _coupon_batch_no; }
                set
                {
                    if (value != null && value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for CouponBatchNo", value, value.ToString());
                    _isChanged |= _coupon_batch_no != value; _coupon_batch_no = value;
                    RaisePropertyChanged("CouponBatchNo");
                }
            }
            /// <summary>
            /// 餐厅为1，门店为2
            /// </summary>
            public System.Nullable<System.Int16> CouponType
            {
                get { return _coupon_type; }
                set
                {
                    // This field shares the CouponType name with the batch, but here it is a
                    // separate Int16 code for the kind of related entry. Like the batch's code, it
                    // is stored without range checking.
                    _isChanged |= _coupon_type != value; _coupon_type = value;
                    RaisePropertyChanged("CouponType");
                }
            }
            /// <summary>
            /// 关联
            /// </summary>
            public string Code
            {
                get { return _code; }
                set
                {
                    if (value != null && value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for Code", value, value.ToString());
                    _isChanged |= _code != value; _code = value;
                    RaisePropertyChanged("Code");
                }
            }
            /// <summary>
            /// 名称
            /// </summary>
            public string Name
            {
                get { return _name; }
                set
                {
                    // Name allows 64 characters, twice the 32-character limit on Code. For
                    // example, 64 characters pass and 65 throw ArgumentOutOfRangeException.
                    if (value != null && value.Length > 64)
                        throw new ArgumentOutOfRangeException("Invalid value for Name", value, value.ToString());
                    _isChanged |= _name != value; _name = value;
                    RaisePropertyChanged("Name");
                }
            }
            /// <summary>
            /// Whether the entity has been changed.
            /// </summary>
            public bool IsChanged
            {
                // Read-only view of the flag. A batch's IsChanged does not include changes to its
                // related entries, so each entry must be checked separately.
                get { return _isChanged; }
            }
            /// <summary>
            /// Whether the entity is marked as deleted.
            /// </summary>
            public bool IsDeleted
            {
                get { return _isDeleted; }
            }

			/// <summary>
			/// Same behaviour as YMCouponManagement.MarkAsDeleted: both flags become true, repeat
			/// calls have no further effect, and no method here clears the deletion mark.
			/// </summary>
			public void MarkAsDeleted() { _isDeleted = true; _isChanged = true; }
			#endregion
		}
		#endregion		  	
		
}
