/*
 * Holds one account entry as a mutable, serializable view model of nullable fields, each exposed
 * through a property whose setter may first reject a string over a fixed length, then updates a
 * shared dirty flag, stores the value and raises a change notification. The constructor writes the
 * fields directly, so a new instance starts with IsChanged and IsDeleted false and raises no
 * events. IsChanged only ever moves from false to true in the shown code: either a setter receives
 * a value different from the stored one, or MarkAsDeleted is called. Most setters notify through
 * the base class's RaisePropertyChanged; SiteCode, BusinessSource and Money also raise the
 * PropertyChanged event declared here.
 */
using System;
using System.ComponentModel;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
	/// <summary>
	/// Serializable lets the whole object, including both tracking flags, be copied by binary or
	/// remoting serialization, while the event below is excluded from it.
	/// </summary>
	[Serializable]
	public  sealed class THUnitAccount: BaseViewModel
	{
		#region Private member variables
		/// <summary>
		/// Dirty flag shared by every tracked setter; it is OR-ed, so a later setter call with the
		/// same value cannot reset it to false.
		/// </summary>
		private bool _isChanged;
        /// <summary>
        /// Set only by MarkAsDeleted; no setter changes it, and nothing shown clears it.
        /// </summary>
        private bool _isDeleted;
		private long? _id;
		private string _hotel_code;
		private string _hotel_name;
		private string _site_code;
		private short? _business_source;
		private string _flag;
		private string _info;
		private string _custom_acc;
		private string _custom_name;
		private short? _custom_type;
		private string _card_no;
		private string _business_type;
		private string _acc_attr;
		private string _business_detail_like1;
		private string _business_detail_like2;
		private string _business_detail;
		private string _order_no;
		private string _third;
		private DateTime? _time;
		private DateTime? _settle_time;
		private DateTime? _time_begin;
        private DateTime? _time_end;
		private decimal? _money;
		private string _creater;
		private string _class_no;
		private string _remark;
		private long? _rich_id;
		private short? _red;
		private string _voucher_no;
		private short? _is_settle;
        private string _source;
		private string _name;
		private string _account_book_code;
        private string _receivables_type;
        private string _payment_type;
		#endregion
        /// <summary>
        /// These three initializers run again in the constructor, so the values a new instance
        /// starts with do not depend on either place alone.
        /// </summary>
        private string _WhereBeginNo = null;
        private string _WhereEndNo = null;
        private bool _isCanEnable = true;

        private string _classify_code;
        private string _classify_name;
        private short? _cash_out;
        private decimal? _member_payment;

       
        /// <summary>
        /// Assigns fields rather than properties, which skips length checks, leaves _isChanged
        /// false and raises no notifications; _isCanEnable is the only field given a non-null
        /// default.
        /// </summary>
        public THUnitAccount() 
		{
            _WhereBeginNo = null;
            _WhereEndNo = null;
		_id = null;
		_hotel_code = null;
		_hotel_name = null;
		_site_code = null;
		_business_source = null;
		_custom_acc = null;
		_custom_type = null;
		_card_no = null;
		_business_type = null;
		_business_detail = null;
		_order_no = null;
		_third = null;
		_time = null;
		_money = null;
		_creater = null;
		_class_no = null;
		_remark = null;
		_rich_id = null;
		_red = null;
		_voucher_no = null;
		_is_settle = null;
		_business_detail_like1 = null;
		_business_detail_like2 = null;
		_time_begin = null;
		_time_end = null;
		_custom_name = null;
		_settle_time = null;
        _source = null; 
        _name = null;
        _acc_attr = null;
        _account_book_code = null;
        _flag = null;
        _info = null;
        _receivables_type = null;
		_payment_type = null;
        _isCanEnable = true;
		_classify_code = null;
		_classify_name = null;
		_cash_out = null;
	    _member_payment= null;
        }

        /// <summary>
        /// Decimal equality ignores scale, so replacing 1.0m with 1.00m stores the new scale but
        /// does not mark the object changed.
        /// </summary>
        public decimal? MemberPayment
		{
            get { return _member_payment; }
			set
			{
                // Nullable comparison treats null and null as equal and null versus 0 as
                // different, so setting null on a new instance leaves IsChanged false while
                // setting 0 makes it true.
                _isChanged |= _member_payment != value;
                _member_payment = value;
                // The notification is raised on every set, even when the value did not change and
                // IsChanged was left alone.
                base.RaisePropertyChanged("MemberPayment");
			}
		}

		public short? CashOut { 
			get { return _cash_out; }
			set
			{
				_isChanged |= _cash_out != value;
				_cash_out = value;
				base.RaisePropertyChanged("CashOut");
			}}

        public string ClassifyName { 
			get { return _classify_name; }
			set
			{
				_isChanged |= _classify_name != value;
				_classify_name = value;
				base.RaisePropertyChanged("ClassifyName");
			}}

        public string ClassifyCode { 
			get { return _classify_code; }
			set
			{
				_isChanged |= _classify_code != value;
				_classify_code = value;
				base.RaisePropertyChanged("ClassifyCode");
			}}
        public string WhereBeginNo
        {
            get { return _WhereBeginNo; }
            set
            {
                // String inequality compares by ordinal value, so setting an empty string over
                // null counts as a change, but assigning an equal string instance or copy does
                // not.
                _isChanged |= _WhereBeginNo != value;
                _WhereBeginNo = value;
                base.RaisePropertyChanged("WhereBeginNo");
            }
        }
        public string WhereEndNo
        {
            get { return _WhereEndNo; }
            set
            {
                _isChanged |= _WhereEndNo != value;
                _WhereEndNo = value;
                base.RaisePropertyChanged("WhereEndNo");
            }
        }
        public string Source
        {
            get { return _source; }
            set
            {
                _isChanged |= _source != value;
                _source = value;
                base.RaisePropertyChanged("Source");
            }
        }
        public short? Red
        {
            get { return _red; }
            set
            {
                _isChanged |= _red != value;
                _red = value;
                base.RaisePropertyChanged("Red");
            }
        }

        public string AccAttr
        {
            get { return _acc_attr; }
            set
            {
                // The length check runs before any state changes, so an oversized value leaves the
                // field, the dirty flag and listeners untouched; null always passes.
                if (value != null && value.Length > 128)
                    throw new ArgumentOutOfRangeException("Invalid value for AccAttr", value, value.ToString());
                _isChanged |= _acc_attr != value;
                _acc_attr = value;
                base.RaisePropertyChanged("AccAttr");
            }
        }

        public string Flag
        {
            get { return _flag; }
            set
            {
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for Flag", value, value.ToString());
                _isChanged |= _flag != value;
                _flag = value;
                base.RaisePropertyChanged("Flag");
            }
        }
        public bool isCanEnable
        {
            get { return _isCanEnable; }
            set
            {

				// Same test as != used by the other setters, kept in its negated form.
				_isChanged |= !(_isCanEnable == value);
                _isCanEnable = value;
                base.RaisePropertyChanged("isCanEnable");
            }
        }
        public string Info
		{
            get { return _info; }
			set
			{
                // Far larger limit than the other strings: a 50,000-character value is accepted,
                // 50,001 throws.
                if (value != null && value.Length > 50000)
                    throw new ArgumentOutOfRangeException("Invalid value for Info", value, value.ToString());
                _isChanged |= _info != value;
                _info = value;
                base.RaisePropertyChanged("Info");
			}
		}


		public long? RichId
		{
			get { return _rich_id; }
			set
			{
				_isChanged |= _rich_id != value;
				_rich_id = value; 
				base.RaisePropertyChanged("RichId");
			}
		}

		public long? Id
		{
			get { return _id; }
			set
			{
				// Id is tracked like any other field, so assigning an Id to a freshly built object
				// marks it changed.
				_isChanged |= _id != value;
				_id = value;
				base.RaisePropertyChanged("Id");
			}
		}
        
		public string HotelCode
		{
			get { return _hotel_code; }
			set
			{
				// Example: a 32-character code is stored; a 33-character code throws
				// ArgumentOutOfRangeException and the previous code remains.
				if(value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
				_isChanged |= _hotel_code != value;
				_hotel_code = value;
				base.RaisePropertyChanged("HotelCode");
			}
		}

		public string HotelName
		{
			get { return _hotel_name; }
			set
			{
				if(value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for HotelName", value, value.ToString());
				_isChanged |= _hotel_name != value;
				_hotel_name = value;
				base.RaisePropertyChanged("HotelName");
			}
		}

		public string CustomName
		{
			get { return _custom_name; }
			set
			{
				if(value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for CustomName", value, value.ToString());
				_isChanged |= _custom_name != value;
				_custom_name = value;
				base.RaisePropertyChanged("CustomName");
			}
		}

		public string SiteCode
		{
			get { return _site_code; }
			set
			{
				if(value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString());
				_isChanged |= _site_code != value;
				_site_code = value;
				base.RaisePropertyChanged("SiteCode");
				// The base call and this call are separate paths: the second invokes this class's
				// own method, so only subscribers to the PropertyChanged event declared here
				// receive it.
				this.RaisePropertyChanged("SiteCode");
			}
		}

		public short? BusinessSource
		{
			get { return _business_source; }
			set
			{
				_isChanged |= _business_source != value;
				_business_source = value;
				base.RaisePropertyChanged("BusinessSource");
				// As with SiteCode, BusinessSource is reported through both the base class's
				// notification and this class's event.
				this.RaisePropertyChanged("BusinessSource");
			}
		}

        public string Name
        {
            get { return _name; }
            set
            {
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for Name", value, value.ToString());
                _isChanged |= _name != value;
                _name = value;
                base.RaisePropertyChanged("Name");
            }
        }

		public string BusinessDetailLike1
		{
			get { return _business_detail_like1; }
			set
			{
				if(value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for BusinessDetailLike1", value, value.ToString());
				_isChanged |= _business_detail_like1 != value;
				_business_detail_like1 = value;
				base.RaisePropertyChanged("BusinessDetailLike1");
			}
		}

		public string BusinessDetailLike2
		{
			get { return _business_detail_like2; }
			set
			{
				if(value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for BusinessDetailLike2", value, value.ToString());
				_isChanged |= _business_detail_like2 != value;
				_business_detail_like2 = value;
				base.RaisePropertyChanged("BusinessDetailLike2");
			}
		}

        public string ReceivablesType
		{
            get { return _receivables_type; }
			set
			{
                if (value != null && value.Length > 256)
                    throw new ArgumentOutOfRangeException("Invalid value for ReceivablesType", value, value.ToString());
                _isChanged |= _receivables_type != value;
                _receivables_type = value;
                base.RaisePropertyChanged("ReceivablesType");
			}
		}

        public string PaymentType
		{
            get { return _payment_type; }
			set
			{
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for PaymentType", value, value.ToString());
                _isChanged |= _payment_type != value;
                _payment_type = value;
                base.RaisePropertyChanged("PaymentType");
			}
		}

		public string CustomAcc
		{
			get { return _custom_acc; }
			set
			{
				if(value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for CustomAcc", value, value.ToString());
				_isChanged |= _custom_acc != value;
				_custom_acc = value;
				base.RaisePropertyChanged("CustomAcc");
			}
		}

		public short? CustomType
		{
			get { return _custom_type; }
			set
			{
				_isChanged |= _custom_type != value;
				_custom_type = value;
				base.RaisePropertyChanged("CustomType");
			}
		}

		public string CardNo
		{
			get { return _card_no; }
			set
			{
				if(value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for CardNo", value, value.ToString());
				_isChanged |= _card_no != value;
				_card_no = value;
				base.RaisePropertyChanged("CardNo");
			}
		}

		public string BusinessType
		{
			get { return _business_type; }
			set
			{
				if(value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for BusinessType", value, value.ToString());
				_isChanged |= _business_type != value;
				_business_type = value;
				base.RaisePropertyChanged("BusinessType");
			}
		}

		public string BusinessDetail
		{
			get { return _business_detail; }
			set
			{
				// BusinessDetail and ReceivablesType both allow 256 characters; Remark allows 512.
				if(value != null && value.Length > 256)
					throw new ArgumentOutOfRangeException("Invalid value for BusinessDetail", value, value.ToString());
				_isChanged |= _business_detail != value;
				_business_detail = value;
				base.RaisePropertyChanged("BusinessDetail");
			}
		}

		public string OrderNo
		{
			get { return _order_no; }
			set
			{
				// OrderNo allows up to 50 characters, unlike the 32 used for most codes.
				if(value != null && value.Length > 50)
					throw new ArgumentOutOfRangeException("Invalid value for OrderNo", value, value.ToString());
				_isChanged |= _order_no != value;
				_order_no = value;
				base.RaisePropertyChanged("OrderNo");
			}
		}

		public string Third
		{
			get { return _third; }
			set
			{
				if(value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for Third", value, value.ToString());
				_isChanged |= _third != value;
				_third = value;
				base.RaisePropertyChanged("Third");
			}
		}

		public DateTime? Time
		{
			get { return _time; }
			set
			{
				// DateTime equality compares ticks only, so replacing a value with one of the same
				// ticks but a different Kind stores it without marking a change.
				_isChanged |= _time != value;
				_time = value;
				base.RaisePropertyChanged("Time");
			}
		}

		public DateTime? SettleTime
		{
			get { return _settle_time; }
			set
			{
				_isChanged |= _settle_time != value;
				_settle_time = value;
				base.RaisePropertyChanged("SettleTime");
			}
		}

		public DateTime? TimeBegin 
		{
			get { return _time_begin; }
			set
			{
				_isChanged |= _time_begin != value;
				_time_begin = value;
				base.RaisePropertyChanged("TimeBegin");
			}
		}

		public DateTime? TimeEnd
		{
			get { return _time_end; }
			set
			{
				_isChanged |= _time_end != value;
				_time_end = value;
				base.RaisePropertyChanged("TimeEnd");
			}
		}

		public decimal? Money
		{
			get { return _money; }
			set
			{
				_isChanged |= _money != value;
				_money = value;
				base.RaisePropertyChanged("Money");
				// Money is one of the three properties that also reach subscribers of this class's
				// own PropertyChanged event.
				this.RaisePropertyChanged("Money");
			}
		}

		public string Creater
		{
			get { return _creater; }
			set
			{
				if(value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
				_isChanged |= _creater != value;
				_creater = value;
				base.RaisePropertyChanged("Creater");
			}
		}

		public string ClassNo
		{
			get { return _class_no; }
			set
			{
				if(value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for ClassNo", value, value.ToString());
				_isChanged |= _class_no != value;
				_class_no = value;
				base.RaisePropertyChanged("ClassNo");
			}
		}

		public string Remark
		{
			get { return _remark; }
			set
			{
				if(value != null && value.Length > 512)
					throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
				_isChanged |= _remark != value;
				_remark = value;
				base.RaisePropertyChanged("Remark");
			}
		}
		
		public string VoucherNo
		{
			get { return _voucher_no; }
			set
			{
				if(value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for VoucherNo", value, value.ToString());
				_isChanged |= _voucher_no != value;
				_voucher_no = value;
				base.RaisePropertyChanged("VoucherNo");
			}
		}

		public string AccountBookCode
		{
			get { return _account_book_code; }
			set
			{
				if(value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for AccountBookCode", value, value.ToString());
				_isChanged |= _account_book_code != value;
				_account_book_code = value;
				base.RaisePropertyChanged("AccountBookCode");
			}
		}

		public short? IsSettle
		{
			get { return _is_settle; }
			set
			{
				_isChanged |= _is_settle != value;
				_is_settle = value;
				base.RaisePropertyChanged("IsSettle");
			}
		}
		

		/// <summary>
		/// Read-only view of the shared dirty flag; there is no public member here that resets it.
		/// </summary>
		public bool IsChanged
		{
			get{ return _isChanged; }
		}
        
        /// <summary>
        /// Read-only; becomes true only through MarkAsDeleted.
        /// </summary>
        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        /// <summary>
        /// Auto-property outside the tracking scheme: no length check, no dirty flag and no
        /// notification on set.
        /// </summary>
        public string CreaterName { get; set; }

        /// <summary>
        /// Sets both flags so a caller checking IsChanged alone still sees the entry; no field is
        /// cleared and no notification is raised.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// field: applies NonSerialized to the compiler-generated delegate field, so subscribers
        /// are not serialized with the object and a deserialized copy starts with no listeners.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Used by SiteCode, BusinessSource and Money through this; the other setters call the base
        /// class's method instead and do not reach this event.
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            // Copying the delegate first means a handler removed on another thread between the
            // null check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                // Raised after the field assignment, so handlers reading the property see the new
                // value.
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

		#endregion
	}

}
