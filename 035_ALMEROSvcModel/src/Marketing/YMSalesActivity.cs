/*
 * Holds one marketing sales activity as a serializable view model. It keeps nullable fields for
 * the activity's name, code, type, time window, coupon sending rules, target members and creation
 * data, plus three child lists. Every property setter compares the new value with the stored one
 * and ORs the result into one shared changed flag. Most setters then call the base
 * RaisePropertyChanged with the property name. String setters reject over-long values before
 * storing anything, and no member ever clears the changed flag or the deleted flag.
 */
using System;
using MELREVIO.Shared.BaseModel;
using ALMERO.SvcModel.User;
using System.Collections.Generic;

namespace ALMERO.SvcModel.Marketing
{
    [Serializable]
    public sealed class YMSalesActivity : BaseViewModel
    {
        /// <summary>
        /// Sticky dirty flag. It starts false, and each setter ORs in whether its value differed,
        /// so one real change keeps it true even if the old value is later assigned back.
        /// </summary>
        private bool _isChanged;
        /// <summary>
        /// Set only by MarkAsDeleted; no member resets it.
        /// </summary>
        private bool _isDeleted;
        private long? _id;
        private string _sale_name;
		private string _sale_code;
		private short? _sale_type;
        private DateTime? _sale_begin_time;
        private DateTime? _sale_end_time;
        private DateTime? _sale_time;
		private short? _gift_coupon_way;
		private int? _consume_money;
		private short? _send_range_cy;
		private short? _send_range_pms;
		private short? _target_member;
		private short? _guest_member;
		private short? _target_member_type;
		private int? _advance_send_days;
        private DateTime? _coupon_send_time;
		private short? _sale_state;
		private string _creater;
        private DateTime? _create_time;
        private string _hotel_code;
        private string _site_code;
        private int? _part_member_number;
        private List<YUSubjectionBusiness> _BusinessList;
        private string _effectiveDate;
        private List<YMSalesRelate> _SalesRelateList;
        private DateTime? _birthday_beigin_date;
        private DateTime? _birthday_end_date;
        private List<YMMemberRelate> _MemberRelateList;
        private string _member_no;
        private bool? _is_edit_state;
        private bool? _is_query_state;
        private string _gift_way;
        private string _create_name;
        private short? _business_source;
        private short? _business_type;
        private int? _send_count;

        /// <summary>
        /// Writes fields directly rather than through the properties, so a new instance reports
        /// IsChanged false and raises no notifications. Every value starts null except three:
        /// SaleState starts at 0, IsEditState starts true and IsQueryState starts false.
        /// member_type_code is not assigned here and keeps its default null.
        /// </summary>
        public YMSalesActivity() {
            _id = null;
            _sale_name = null;
            _sale_code = null;
            _sale_type = null;
            _sale_begin_time = null;
            _sale_end_time = null;
            _sale_time = null;
            _gift_coupon_way = null;
            _consume_money = null;
            _send_range_cy = null;
            _send_range_pms = null;
            _target_member = null;
            _guest_member = null;
            _target_member_type = null;
            _advance_send_days = null;
            _coupon_send_time = null;
            _sale_state = (short?)0;
            _creater = null;
            _create_time = null;
            _hotel_code = null;
            _site_code = null;
            _part_member_number = null;
            _BusinessList = null;
            _effectiveDate = null;
            _birthday_beigin_date = null;
            _birthday_end_date = null;
            _SalesRelateList = null;
            _MemberRelateList = null;

            _is_edit_state = true;
            _is_query_state = false;

            _member_no = null;
            _gift_way = null;
            _create_name = null;
            _business_source = null;
            _business_type = null;
            _send_count = null;
        }

        public long? Id {
            get { return _id; }
            // Uses lifted nullable comparison: null to 5 or 5 to null counts as a change, while
            // null to null does not. The notification call runs even when the value is unchanged.
            set { _isChanged |= _id != value; _id = value; RaisePropertyChanged("Id"); }
        }
        public string SaleName {
            get { return _sale_name; }
            set {
                // Null is accepted. The length check runs before any field or flag is touched, so
                // a rejected value leaves the object as it was. A 64-character name passes and a
                // 65-character one throws.
                if (value != null && value.Length > 64)
                    throw new ArgumentOutOfRangeException("Invalid value for SaleName", value, value.ToString());
                _isChanged |= _sale_name != value; _sale_name = value; RaisePropertyChanged("SaleName");
            }
        }
        public string CreateName
        {
            get { return _create_name; }
            set
            {
                if (value != null && value.Length > 64)
                    throw new ArgumentOutOfRangeException("Invalid value for CreateName", value, value.ToString());
                _isChanged |= _create_name != value; _create_name = value; RaisePropertyChanged("CreateName");
            }
        }
        public string GiftWay
        {
            get { return _gift_way; }
            set
            {
                if (value != null && value.Length > 64)
                    throw new ArgumentOutOfRangeException("Invalid value for GiftWay", value, value.ToString());
                _isChanged |= _gift_way != value; _gift_way = value; RaisePropertyChanged("GiftWay");
            }
        }
        public string MemberNo
        {
            get { return _member_no; }
            set
            {
                // The limit here is 32 characters, not the 64 used for the name-like fields above.
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for MemberNo", value, value.ToString());
                _isChanged |= _member_no != value; _member_no = value; RaisePropertyChanged("MemberNo");
            }
        }
        public short? BusinessSource
        {
            get { return _business_source; }
            set { _isChanged |= _business_source != value; _business_source = value; RaisePropertyChanged("BusinessSource"); }
        }
        public string EffectiveDate
        {
            get { return _effectiveDate; }
            set
            {
                if (value != null && value.Length > 64)
                    throw new ArgumentOutOfRangeException("Invalid value for EffectiveDate", value, value.ToString());
                // Marks the object changed, but unlike most setters in this class it makes no
                // RaisePropertyChanged call.
                _isChanged |= _effectiveDate != value; _effectiveDate = value;
            }
        }
        public string SaleCode
        {
            get { return _sale_code; }
            set {
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for SaleCode", value, value.ToString());
                _isChanged |= _sale_code != value; _sale_code = value; RaisePropertyChanged("SaleCode");
            }
        }
        public List<YUSubjectionBusiness> BusinessList
        {
            get
            {
                // Lazily creates an empty list on first read, so callers never get null. Creating
                // the list does not set the changed flag. The setter accepts null, and the next
                // read replaces it with a fresh empty list.
                return _BusinessList ?? (_BusinessList = new List<YUSubjectionBusiness>());
            }
            // Change detection is by reference. Assigning a different list with identical items
            // marks the object changed, but adding or removing items in the current list does not.
            // No notification is raised.
            set { _isChanged |= _BusinessList != value; _BusinessList = value; }
        }
        public List<YMSalesRelate> SalesRelateList
        {
            get
            {
                // Same lazy creation and reference-based change check as BusinessList.
                return _SalesRelateList ?? (_SalesRelateList = new List<YMSalesRelate>());
            }
            set { _isChanged |= _SalesRelateList != value; _SalesRelateList = value;}
        }
        public List<YMMemberRelate> MemberRelateList
        {
            get
            {
                return _MemberRelateList ?? (_MemberRelateList = new List<YMMemberRelate>());
            }
            set { _isChanged |= _MemberRelateList != value; _MemberRelateList = value; }
        }
		public short ? SaleType {
		    get { return _sale_type; } 
			// null and 0 are different values here, so clearing a type of 0 to null marks the
			// object changed.
			set { _isChanged |= _sale_type != value; _sale_type = value; RaisePropertyChanged("SaleType");  }
		}
        public bool? IsEditState
        {
            get { return _is_edit_state; }
            set { _isChanged |= _is_edit_state != value; _is_edit_state = value; RaisePropertyChanged("IsEditState"); }
        }
        public bool? IsQueryState
        {
            get { return _is_query_state; }
            set { _isChanged |= _is_query_state != value; _is_query_state = value; RaisePropertyChanged("IsQueryState"); }
        }
		public DateTime ? SaleBeginTime {
		    get { return _sale_begin_time; } 
			// Spells out the nullable comparison. A change is recorded when exactly one side is
			// null, or when both hold values that differ; two nulls or the same DateTime leave the
			// flag alone. DateTime equality compares ticks only, so the same clock time with a
			// different Kind counts as equal.
			set { _isChanged |= (_sale_begin_time.HasValue != value.HasValue) || (_sale_begin_time.HasValue && _sale_begin_time.GetValueOrDefault() != value.Value);_sale_begin_time = value; RaisePropertyChanged("SaleBeginTime");  }
		}
		public DateTime ? SaleEndTime {
		    get { return _sale_end_time; } 
			set { _isChanged |= (_sale_end_time.HasValue != value.HasValue) || (_sale_end_time.HasValue && _sale_end_time.GetValueOrDefault() != value.Value);_sale_end_time = value; RaisePropertyChanged("SaleEndTime");  }
		}
		public DateTime ? SaleTime {
		    get { return _sale_time; } 
			set { _isChanged |= (_sale_time.HasValue != value.HasValue) || (_sale_time.HasValue && _sale_time.GetValueOrDefault() != value.Value);_sale_time = value; RaisePropertyChanged("SaleTime");  }
		}
        public DateTime? BirthdayBeiginDate
        {
            get { return _birthday_beigin_date; }
            // Same null-aware comparison as SaleBeginTime.
            set { _isChanged |= (_birthday_beigin_date.HasValue != value.HasValue) || (_birthday_beigin_date.HasValue && _birthday_beigin_date.GetValueOrDefault() != value.Value); _birthday_beigin_date = value; RaisePropertyChanged("BirthdayBeiginDate"); }
        }
        public DateTime? BirthdayEndDate
        {
            get { return _birthday_end_date; }
            set { _isChanged |= (_birthday_end_date.HasValue != value.HasValue) || (_birthday_end_date.HasValue && _birthday_end_date.GetValueOrDefault() != value.Value); _birthday_end_date = value; RaisePropertyChanged("BirthdayEndDate"); }
        }
        public short? BusinessType
        {
            get { return _business_type; }
            set { _isChanged |= _business_type != value; _business_type = value; RaisePropertyChanged("BusinessType"); }
        }
		public short ? GiftCouponWay {
		    get { return _gift_coupon_way; } 
			set { _isChanged |= _gift_coupon_way != value; _gift_coupon_way = value; RaisePropertyChanged("GiftCouponWay");  }
		}
		public int ? ConsumeMoney {
		    get { return _consume_money; } 
			set { _isChanged |= _consume_money != value; _consume_money = value; RaisePropertyChanged("ConsumeMoney");  }
		}
        public int? SendCount
        {
            get { return _send_count; }
            set { _isChanged |= _send_count != value; _send_count = value; RaisePropertyChanged("SendCount"); }
        }
        public int? PartMemberNumber
        {
            get { return _part_member_number; }
            set { _isChanged |= _part_member_number != value; _part_member_number = value; RaisePropertyChanged("PartMemberNumber"); }
        }
		public short ? SendRangeCy {
		    get { return _send_range_cy; } 
			set { _isChanged |= _send_range_cy != value; _send_range_cy = value; RaisePropertyChanged("SendRangeCy");  }
		}
		public short ? SendRangePms {
		    get { return _send_range_pms; } 
			set { _isChanged |= _send_range_pms != value; _send_range_pms = value; RaisePropertyChanged("SendRangePms");  }
		}
		public short ? TargetMember {
		    get { return _target_member; } 
			set { _isChanged |= _target_member != value; _target_member = value; RaisePropertyChanged("TargetMember");  }
		}
		public short ? GuestMember {
		    get { return _guest_member; } 
			set { _isChanged |= _guest_member != value; _guest_member = value; RaisePropertyChanged("GuestMember");  }
		}
		public short ? TargetMemberType {
		    get { return _target_member_type; } 
			set { _isChanged |= _target_member_type != value; _target_member_type = value; RaisePropertyChanged("TargetMemberType");  }
		}
		public int ? AdvanceSendDays {
		    get { return _advance_send_days; } 
			set { _isChanged |= _advance_send_days != value; _advance_send_days = value; RaisePropertyChanged("AdvanceSendDays");  }
		}
		public DateTime ? CouponSendTime {
		    get { return _coupon_send_time; } 
			set { _isChanged |= (_coupon_send_time.HasValue != value.HasValue) || (_coupon_send_time.HasValue && _coupon_send_time.GetValueOrDefault() != value.Value);_coupon_send_time = value; RaisePropertyChanged("CouponSendTime");  }
		}
		public short ? SaleState {
		    get { return _sale_state; } 
			// A new object already holds 0 here from the constructor, so assigning 0 records no
			// change, while assigning null does.
			set { _isChanged |= _sale_state != value; _sale_state = value; RaisePropertyChanged("SaleState");  }
		}
		public string Creater {
		    get { return _creater; } 
			set { 
				// Creater, HotelCode, SiteCode and MemberTypeCode all share the 32-character
				// limit. Over-long input throws before the flag or the field changes.
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
				_isChanged |= _creater != value; _creater = value; RaisePropertyChanged("Creater");  
			}
		}
		public DateTime ? CreateTime {
		    get { return _create_time; } 
			set { _isChanged |= (_create_time.HasValue != value.HasValue) || (_create_time.HasValue && _create_time.GetValueOrDefault() != value.Value);_create_time = value; RaisePropertyChanged("CreateTime");  }
		}
		public string HotelCode {
		    get { return _hotel_code; } 
			set { 
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
				_isChanged |= _hotel_code != value; _hotel_code = value; RaisePropertyChanged("HotelCode");  
			}
		}
		public string SiteCode {
		    get { return _site_code; } 
			set { 
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString());
				_isChanged |= _site_code != value; _site_code = value; RaisePropertyChanged("SiteCode");  
			}
		}
        /// <summary>
        /// Reports the sticky flag. It is true after any differing assignment through a setter, or
        /// after MarkAsDeleted.
        /// </summary>
        public bool IsChanged {
            get { return _isChanged; }
        }
        /// <summary>
        /// Becomes true only through MarkAsDeleted; there is no way back to false.
        /// </summary>
        public bool IsDeleted {
            get { return _isDeleted; }
        }
        /// <summary>
        /// Sets both flags, so a caller that only checks IsChanged also picks up the deleted
        /// object.
        /// </summary>
        public void MarkAsDeleted() {
            _isDeleted = true;
            _isChanged = true;
        }
		/// <summary>
		/// Declared apart from the other fields and not assigned in the constructor; as a reference
		/// field it starts as null anyway.
		/// </summary>
		private string member_type_code;
		public string MemberTypeCode {
		    get { return member_type_code; } 
			set { 
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for MemberTypeCode", value, value.ToString());
				_isChanged |= member_type_code != value; member_type_code = value; RaisePropertyChanged("MemberTypeCode");  
			}
		}
    }

}
