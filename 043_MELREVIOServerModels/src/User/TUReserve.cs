/*
 * Holds the fields of one order record as a serializable view model. Each property wraps a private
 * field, and its setter passes the property's own name as a string to RaisePropertyChanged from
 * BaseViewModel. Most persisted properties also OR a difference test into one shared _isChanged
 * flag, so after any real edit IsChanged stays true; MarkAsDeleted sets that flag together with
 * IsDeleted. Many string setters reject values longer than 32 characters, or 512 for Remark, by
 * throwing before the field or flag is touched. Some helper properties skip the flag, the
 * notification, or both.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
	/// <summary>
	/// Because the type is marked Serializable, field-copying formatters carry the private
	/// _isChanged and _isDeleted flags along with the data, so a copy reports the same edit and
	/// delete state as its source.
	/// </summary>
	[Serializable]
	public class TUReserve : BaseViewModel
	{
    #region Variable Declarations

		/// <summary>
		/// Sticky dirty flag: setters only OR into it, MarkAsDeleted sets it, and nothing in this
		/// class writes false. Once an edit changes a value, the flag stays true even if the old
		/// value is restored later. Example: Name "A" to "B", then back to "A", still leaves
		/// IsChanged true.
		/// </summary>
		bool _isChanged;
		/// <summary>
		/// Only MarkAsDeleted writes this flag; no setter or other member clears it.
		/// </summary>
		bool _isDeleted;

		private long? _id;
		private string _order_no;
		private string _name;
		private string _customer_name;
		private string _cred_no;
		private string _mobile;
		private string _groupname;
		private string _menber_no;
		private DateTime? _in_time;
		private DateTime? _in_time1;
		private DateTime? _in_time2;
		private DateTime? _out_time;
		private int? _daynum;
		private string _channel;
		private string _market_type;
		private string _state;
		/// <summary>
		/// The initializer stamps the local time at construction without going through the
		/// CreateTime setter, so a fresh instance has a creation time yet still reports IsChanged
		/// false.
		/// </summary>
		private DateTime? _create_time = DateTime.Now;
		private DateTime? _create_time1;
		private DateTime? _create_time2;
		private string _creater;
		private string _hotelcode;
		private string _salesman;
		private string _unit_acc_no;
		private short? _isgroup;
		private string _standard_type;
		private string _standard;
		private string _remark;
		private DateTime? _keep_time;
		private string _activity_code;
		private string _medi_code;
		private bool _isenable;
		private bool _isenablepf;
		private string _reserverMode;

		private decimal? _credit_limit;
        private string _order_source;
        private string _order_type;
        private string _third_order_no;
        private string _batch_no;
        private decimal? _room_credit_limit;
        private string _guarantee_type;
        private decimal? _guarantee_amount;
        private string _order_method;
        private DateTime? _last_arrival_datetime;
        private string _third_version;
        private decimal? _gift_flash_limit;
        private string _displayorder;
        private string _receptionist;
        private string _customer;
        /// <summary>
        /// Unlike _isChanged, this is not sticky: every Daynum assignment overwrites it with a
        /// fresh comparison.
        /// </summary>
        private bool _hasDayNumChanged = false;
        private string _related_no;
        private string _main_related_no;
        private string _payment;
        /// <summary>
        /// Starts at 0 rather than null, so on a new instance setting IsMeeting to null counts as a
        /// change while setting it to 0 does not.
        /// </summary>
        private short? _is_meeting = 0;
        private string _room_price_code;
        private DateTime? _begin_time;
        private DateTime? _end_time;
        #endregion

        #region extend
        /// <summary>
        /// BeginTime and EndTime neither call RaisePropertyChanged nor touch _isChanged, so
        /// assigning them in code leaves IsChanged as it was and sends no notification to bound
        /// views.
        /// </summary>
        public DateTime? BeginTime
        {
            get
            {
                return _begin_time;
            }
            set
            {
                _begin_time = value;
            }
        }

        public DateTime? EndTime
        {
            get
            {
                return _end_time;
            }
            set
            {
                _end_time = value;
            }
        }
        /// <summary>
        /// Notifies the view but does not feed _isChanged, so this edit alone does not make
        /// IsChanged true. The same holds for HasDayNumChanged, Customer, Displayorder,
        /// Receptionist, Thrid_version, BatchNo, Order_method, the
        /// underscore-named flags, GuaranteeTpye, RelatedNo and MainRelatedNo.
        /// </summary>
        public string RoomPriceCode
        {
            get { return _room_price_code; }
            set
            {
                _room_price_code = value;
                RaisePropertyChanged("RoomPriceCode");
            }
        }

        /// <summary>
        /// The setter is public, but Daynum overwrites this value on each of its assignments, so a
        /// value set here lasts only until the next Daynum write.
        /// </summary>
        public bool HasDayNumChanged
        {
            get { return _hasDayNumChanged; }
            set
            {
                _hasDayNumChanged = value;
                RaisePropertyChanged("HasDayNumChanged");
            }
        }

        public string Customer
        {
            get { return _customer; }
            set
            {
                _customer = value;
                RaisePropertyChanged("Customer");
            }
        }
        
        public string Displayorder { get { return _displayorder; } set { _displayorder = value; RaisePropertyChanged("Displayorder"); } }

        public string Receptionist
        {
            get { return _receptionist; }
            set { _receptionist = value; RaisePropertyChanged("Receptionist"); }
        }

        public decimal? Gift_flash_limit
        {
            get { return _gift_flash_limit; }
            set
            {
                // Decimal equality ignores scale, so replacing 1.0 with 1.00 is not a change. Null
                // to 0 is a change, because a lifted != treats null as differing from any value.
                // CreditLimit, RoomCreditLimit and GuaranteeAmount follow the same rule.
                _isChanged |= _gift_flash_limit != value;
                _gift_flash_limit = value;
                RaisePropertyChanged("Gift_flash_limit");
            }
        }
        public string Thrid_version
        {
            get { return _third_version; }
            set
            {
                _third_version = value;
                RaisePropertyChanged("Thrid_version");
            }
        }

        public string BatchNo
        {
            get { return _batch_no; }
            set
            {
                _batch_no = value;
                RaisePropertyChanged("BatchNo");
            }
        }

        public string Order_method
        {
            get { return _order_method; }
            set
            {
                _order_method = value;
                RaisePropertyChanged("Order_method");
            }
        }

        public bool _Isenable
        {
            get { return _isenable; }
            set
            {
                _isenable = value;
                RaisePropertyChanged("_Isenable");
            }
        }
        public bool _Isenablepf
        {
            get { return _isenablepf; }
            set
            {
                _isenablepf = value;
                RaisePropertyChanged("_Isenablepf");
            }
        }

        public string _ReserverMode
        {
            get { return _reserverMode; }
            set
            {
                _reserverMode = value;
                RaisePropertyChanged("_ReserverMode");
            }
        }

        public string GuaranteeTpye
        {
            get { return _guarantee_type; }
            set
            {
                _guarantee_type = value;
                RaisePropertyChanged("GuaranteeTpye");
            }
        }

        public decimal? GuaranteeAmount
        {
            get { return _guarantee_amount; }
            set
            {
                _isChanged |= _guarantee_amount != value;
                _guarantee_amount = value;
                RaisePropertyChanged("GuaranteeAmount");
            }
        }

        public decimal? CreditLimit
        {
            get { return _credit_limit; }
            set
            {
                _isChanged |= _credit_limit != value;
                _credit_limit = value;
                RaisePropertyChanged("CreditLimit");
            }
        }

        public decimal? RoomCreditLimit
        {
            get { return _room_credit_limit; }
            set
            {
                _isChanged |= _room_credit_limit != value;
                _room_credit_limit = value;
                RaisePropertyChanged("RoomCreditLimit");
            }
        }
		#region property accessors
		public long? Id 
		{ 
			get
			{ 
				return _id;
			} 
			set
			{
				// Lifted comparison on long?: null to null and 5 to 5 leave the flag as it was,
				// while null to 5, 5 to null and 5 to 6 set it.
				_isChanged |= _id != value;
				
				_id = value;
				
				RaisePropertyChanged("Id");
			} 
		}

		public string OrderNo 
		{ 
			get
			{ 
				return _order_no;
			} 
			set
			{
				// The length check runs before any assignment. Null, empty and values up to 32
				// characters are stored; a 33-character value throws, leaving the field,
				// _isChanged and listeners untouched. The same guard and limit repeat in every
				// other length-checked string setter except Remark.
				if (value == null || value.Length <= 32)
				{
					// String != is ordinal and case-sensitive, so "a01" replacing "A01" counts as
					// a change.
					_isChanged |= _order_no != value;
					
					_order_no = value;
				}
				else
				{
					// With this constructor overload the first argument becomes ParamName, and the
					// rejected string is passed both as ActualValue and as the message text.
					throw new ArgumentOutOfRangeException("Invalid value for OrderNo", value, value.ToString());
				}
				
				// Runs on every accepted assignment, even when the new value equals the old one.
				// SaleManName and ReceptionistName, by contrast, raise only on a real change.
				RaisePropertyChanged("OrderNo");
			} 
		}

		public string Name 
		{ 
			get
			{ 
				return _name;
			} 
			set
			{
				if (value == null || value.Length <= 32)
				{
					_isChanged |= _name != value;
					
					_name = value;
				}
				else
				{
					throw new ArgumentOutOfRangeException("Invalid value for Name", value, value.ToString());
				}
				
				RaisePropertyChanged("Name");
			} 
		}

		public string CustomerName 
		{ 
			get
			{ 
				return _customer_name;
			} 
			set
			{
				if (value == null || value.Length <= 32)
				{
					_isChanged |= _customer_name != value;
					
					_customer_name = value;
				}
				else
				{
					throw new ArgumentOutOfRangeException("Invalid value for CustomerName", value, value.ToString());
				}
				
				RaisePropertyChanged("CustomerName");
			} 
		}

		public string CredNo 
		{ 
			get
			{ 
				return _cred_no;
			} 
			set
			{
				if (value == null || value.Length <= 32)
				{
					_isChanged |= _cred_no != value;
					
					_cred_no = value;
				}
				else
				{
					throw new ArgumentOutOfRangeException("Invalid value for CredNo", value, value.ToString());
				}
				
				RaisePropertyChanged("CredNo");
			} 
		}

		public string Mobile 
		{ 
			get
			{ 
				return _mobile;
			} 
			set
			{
				if (value == null || value.Length <= 32)
				{
					_isChanged |= _mobile != value;
					
					_mobile = value;
				}
				else
				{
					throw new ArgumentOutOfRangeException("Invalid value for Mobile", value, value.ToString());
				}
				
				RaisePropertyChanged("Mobile");
			} 
		}

		public string Groupname 
		{ 
			get
			{ 
				return _groupname;
			} 
			set
			{
				if (value == null || value.Length <= 32)
				{
					_isChanged |= _groupname != value;
					
					_groupname = value;
				}
				else
				{
					throw new ArgumentOutOfRangeException("Invalid value for Groupname", value, value.ToString());
				}
				
				RaisePropertyChanged("Groupname");
			} 
		}

		public string MenberNo 
		{ 
			get
			{ 
				return _menber_no;
			} 
			set
			{
				if (value == null || value.Length <= 32)
				{
					_isChanged |= _menber_no != value;
					
					_menber_no = value;
				}
				else
				{
					throw new ArgumentOutOfRangeException("Invalid value for MenberNo", value, value.ToString());
				}
				
				RaisePropertyChanged("MenberNo");
			} 
		}

		/// <summary>
		/// DateTime equality compares ticks only and ignores Kind, so replacing a local time with a
		/// UTC time that has the same ticks does not set _isChanged.
		/// </summary>
		public DateTime? InTime 
		{ 
			get
			{ 
				return _in_time;
			} 
			set
			{
				_isChanged |= _in_time != value;
				
				_in_time = value;
				
				RaisePropertyChanged("InTime");
			} 
		}

		/// <summary>
		/// InTime1 and InTime2, like CreateTime1 and CreateTime2, are tracked and notified the same
		/// way as InTime, so editing any of them marks the whole record changed.
		/// </summary>
		public DateTime? InTime1 
		{ 
			get
			{ 
				return _in_time1;
			} 
			set
			{
				_isChanged |= _in_time1 != value;
				
				_in_time1 = value;
				
				RaisePropertyChanged("InTime1");
			} 
		}

		public DateTime? LastArrivalDatetime
		{
			get
			{
				return _last_arrival_datetime;
			}
			set
			{
				_isChanged |= _last_arrival_datetime != value;
				
				_last_arrival_datetime = value;
				
				RaisePropertyChanged("LastArrivalDatetime");
			}
		}

		public DateTime? InTime2 
		{ 
			get
			{ 
				return _in_time2;
			} 
			set
			{
				_isChanged |= _in_time2 != value;
				
				_in_time2 = value;
				
				RaisePropertyChanged("InTime2");
			} 
		}

		public DateTime? OutTime 
		{ 
			get
			{ 
				return _out_time;
			} 
			set
			{
				_isChanged |= _out_time != value;
				
				_out_time = value;
				
				RaisePropertyChanged("OutTime");
			} 
		}

		public int? Daynum 
		{ 
			get
			{ 
				return _daynum;
			} 
			set
			{
				_isChanged |= _daynum != value;

                // Must run before _daynum is assigned, because it compares the incoming value with
                // the old one; after the assignment the two would always be equal and
                // HasDayNumChanged would stay false. Example: Daynum 3 set to 5 yields true, and a
                // second set to 5 yields false again. Going through the property also raises its
                // notification.
                HasDayNumChanged = value != _daynum;

				_daynum = value;
				
				RaisePropertyChanged("Daynum");
			} 
		}

		public string Channel 
		{ 
			get
			{ 
				return _channel;
			} 
			set
			{
				if (value == null || value.Length <= 32)
				{
					_isChanged |= _channel != value;
					
					_channel = value;
				}
				else
				{
					throw new ArgumentOutOfRangeException("Invalid value for Channel", value, value.ToString());
				}
				
				RaisePropertyChanged("Channel");
			} 
		}

		public string MarketType 
		{ 
			get
			{ 
				return _market_type;
			} 
			set
			{
				if (value == null || value.Length <= 32)
				{
					_isChanged |= _market_type != value;
					
					_market_type = value;
				}
				else
				{
					throw new ArgumentOutOfRangeException("Invalid value for MarketType", value, value.ToString());
				}
				
				RaisePropertyChanged("MarketType");
			} 
		}

		public string State 
		{ 
			get
			{ 
				return _state;
			} 
			set
			{
				if (value == null || value.Length <= 32)
				{
					_isChanged |= _state != value;
					
					_state = value;
				}
				else
				{
					throw new ArgumentOutOfRangeException("Invalid value for State", value, value.ToString());
				}
				
				RaisePropertyChanged("State");
			} 
		}

		/// <summary>
		/// Assigning the same DateTime the initializer produced leaves _isChanged alone; any other
		/// value, including null, marks the record changed.
		/// </summary>
		public DateTime? CreateTime 
		{ 
			get
			{ 
				return _create_time;
			} 
			set
			{
				_isChanged |= _create_time != value;
				
				_create_time = value;
				
				RaisePropertyChanged("CreateTime");
			} 
		}

		public DateTime? CreateTime1 
		{ 
			get
			{ 
				return _create_time1;
			} 
			set
			{
				_isChanged |= _create_time1 != value;
				
				_create_time1 = value;
				
				RaisePropertyChanged("CreateTime1");
			} 
		}

		public DateTime? CreateTime2 
		{ 
			get
			{ 
				return _create_time2;
			} 
			set
			{
				_isChanged |= _create_time2 != value;
				
				_create_time2 = value;
				
				RaisePropertyChanged("CreateTime2");
			} 
		}

		public string Creater 
		{ 
			get
			{ 
				return _creater;
			} 
			set
			{
				if (value == null || value.Length <= 32)
				{
					_isChanged |= _creater != value;
					
					_creater = value;
				}
				else
				{
					throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
				}
				
				RaisePropertyChanged("Creater");
			} 
		}

		public string Hotelcode 
		{ 
			get
			{ 
				return _hotelcode;
			} 
			set
			{
				if (value == null || value.Length <= 32)
				{
					_isChanged |= _hotelcode != value;
					
					_hotelcode = value;
				}
				else
				{
					throw new ArgumentOutOfRangeException("Invalid value for Hotelcode", value, value.ToString());
				}
				
				RaisePropertyChanged("Hotelcode");
			} 
		}

		public string Salesman 
		{ 
			get
			{ 
				return _salesman;
			} 
			set
			{
				if (value == null || value.Length <= 32)
				{
					_isChanged |= _salesman != value;
					
					_salesman = value;
				}
				else
				{
					throw new ArgumentOutOfRangeException("Invalid value for Salesman", value, value.ToString());
				}
				
				RaisePropertyChanged("Salesman");
			} 
		}

		public string UnitAccNo 
		{ 
			get
			{ 
				return _unit_acc_no;
			} 
			set
			{
				if (value == null || value.Length <= 32)
				{
					_isChanged |= _unit_acc_no != value;
					
					_unit_acc_no = value;
				}
				else
				{
					throw new ArgumentOutOfRangeException("Invalid value for UnitAccNo", value, value.ToString());
				}
				
				RaisePropertyChanged("UnitAccNo");
			} 
		}

		public short? Isgroup 
		{ 
			get
			{ 
				return _isgroup;
			} 
			set
			{
				_isChanged |= _isgroup != value;
				
				_isgroup = value;
				
				RaisePropertyChanged("Isgroup");
			} 
		}

		public string StandardType 
		{ 
			get
			{ 
				return _standard_type;
			} 
			set
			{
				if (value == null || value.Length <= 32)
				{
					_isChanged |= _standard_type != value;
					
					_standard_type = value;
				}
				else
				{
					throw new ArgumentOutOfRangeException("Invalid value for StandardType", value, value.ToString());
				}
				
				RaisePropertyChanged("StandardType");
			} 
		}

		public string Standard 
		{ 
			get
			{ 
				return _standard;
			} 
			set
			{
				if (value == null || value.Length <= 32)
				{
					_isChanged |= _standard != value;
					
					_standard = value;
				}
				else
				{
					throw new ArgumentOutOfRangeException("Invalid value for Standard", value, value.ToString());
				}
				
				RaisePropertyChanged("Standard");
			} 
		}

		public string Remark 
		{ 
			get
			{ 
				return _remark;
			} 
			set
			{
				// Remark is the only length-checked property with a 512-character ceiling: 512
				// characters pass and 513 throw.
				if (value == null || value.Length <= 512)
				{
					_isChanged |= _remark != value;
					
					_remark = value;
				}
				else
				{
					throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
				}
				
				RaisePropertyChanged("Remark");
			} 
		}

		public DateTime? KeepTime 
		{ 
			get
			{ 
				return _keep_time;
			} 
			set
			{
				_isChanged |= _keep_time != value;
				
				_keep_time = value;
				
				RaisePropertyChanged("KeepTime");
			} 
		}

		public string ActivityCode 
		{ 
			get
			{ 
				return _activity_code;
			} 
			set
			{
				if (value == null || value.Length <= 32)
				{
					_isChanged |= _activity_code != value;
					
					_activity_code = value;
				}
				else
				{
					throw new ArgumentOutOfRangeException("Invalid value for ActivityCode", value, value.ToString());
				}
				
				RaisePropertyChanged("ActivityCode");
			} 
		}

		public string MediCode 
		{ 
			get
			{ 
				return _medi_code;
			} 
			set
			{
				if (value == null || value.Length <= 32)
				{
					_isChanged |= _medi_code != value;
					
					_medi_code = value;
				}
				else
				{
					throw new ArgumentOutOfRangeException("Invalid value for MediCode", value, value.ToString());
				}
				
				RaisePropertyChanged("MediCode");
			} 
		}

		/// <summary>
		/// Read-only view of the sticky flag. It changes only through tracked setters or
		/// MarkAsDeleted, and neither calls RaisePropertyChanged for IsChanged, so those changes do
		/// not refresh bindings to it.
		/// </summary>
		public bool IsChanged
		{
			get
			{
				return _isChanged;
			}
		}

		/// <summary>
		/// True only after MarkAsDeleted; no member of this class turns it back to false.
		/// </summary>
		public bool IsDeleted
		{
			get
			{
				return _isDeleted;
			}
		}

		public string ThirdOrderNo
		{
			get
			{
				return _third_order_no;
			}
			set
			{
				if (value == null || value.Length <= 32)
				{
					_isChanged |= _third_order_no != value;

					_third_order_no = value;
				}
				else
				{
					throw new ArgumentOutOfRangeException("Invalid value for ThirdOrderNo", value, value.ToString());
				}

				RaisePropertyChanged("ThirdOrderNo");
			}
		}

		/// <summary>
		/// Tracked in _isChanged but not length-checked, and OrderType and PayMent are the same, so
		/// values of any length are accepted.
		/// </summary>
		public string OrderSource 
		{ 
			get
			{ 
				return _order_source;
			} 
			set
			{
				_isChanged |= _order_source != value;
				
				_order_source = value;
				
				RaisePropertyChanged("OrderSource");
			} 
		}

		public string OrderType 
		{ 
			get
			{ 
				return _order_type;
			} 
			set
			{
				_isChanged |= _order_type != value;
				
				_order_type = value;
				
				RaisePropertyChanged("OrderType");
			} 
		}
        public string RelatedNo
        {
            get
            {
                return _related_no;
            }
            set
            {
                _related_no = value;
                RaisePropertyChanged("RelatedNo");
            }
        }
        public string MainRelatedNo
        {
            get
            {
                return _main_related_no;
            }
            set
            {
                _main_related_no = value;
                RaisePropertyChanged("MainRelatedNo");
            }
        }
        /// <summary>
        /// Auto-property with no notification and no change tracking, so changing it neither
        /// refreshes bound views nor makes IsChanged true. MeetingNameGroup below behaves the same.
        /// </summary>
        public bool TeamCanCheckIn
        {
            get;set;
        }

        private string _SaleManName;
		public string SaleManName
		{
			get { return _SaleManName; }
			set
			{
				// The equality guard means assigning the same name again raises nothing. This
				// setter never touches _isChanged, so edits here do not make the record report a
				// change.
				if (_SaleManName != value)
				{
					_SaleManName = value;
					RaisePropertyChanged("SaleManName");
				}
			}
		}
        private string _ReceptionistName;
		public string ReceptionistName
		{
			get { return _ReceptionistName; }
			set
			{
				// Same guard as SaleManName: a notification only on a real change, and no effect
				// on IsChanged.
				if (_ReceptionistName != value)
				{
					_ReceptionistName = value;
					RaisePropertyChanged("ReceptionistName");
				}
			}
		}
        public string PayMent
        {
            get
            {
                return _payment;
            }
            set
            {
                _isChanged |= _payment != value;
                _payment = value;
                RaisePropertyChanged("PayMent");
            }
        }

        public short? IsMeeting
        {
            get
            {
                return _is_meeting;
            }
            set
            {
                // short? lifted comparison against the starting 0: 0 to 1 or 0 to null marks the
                // record changed, while 0 to 0 does not.
                _isChanged |= _is_meeting != value;

                _is_meeting = value;

                RaisePropertyChanged("IsMeeting");
            }
        }
        public string MeetingNameGroup {get;set;}

		#endregion
		#endregion

		/// <summary>
		/// Sets both flags directly without calling RaisePropertyChanged, so views bound to
		/// IsDeleted or IsChanged get no notification. Calling it twice has the same result as
		/// calling it once, and nothing in the class undoes it.
		/// </summary>
		public void MarkAsDeleted()
		{
			_isDeleted = true;
			// Setting _isChanged as well means code that checks only IsChanged also picks up a
			// deleted record, even one that had no property edits.
			_isChanged = true;
		}
	}
}
