/*
 * Holds one historical hotel stay order as a serializable view model, with guest, room, price,
 * check-in, check-out, invoice and departure values exposed as properties over private backing
 * fields. Most setters compare the incoming value with the stored one, OR the result into a change
 * flag, store the value and then raise a property-changed notification through the base class.
 * Many string setters first reject values longer than a fixed limit by throwing
 * ArgumentOutOfRangeException, so state is untouched on failure. The change and delete flags are
 * read-only to callers. MarkAsDeleted raises both flags, and nothing in the class lowers them
 * again, so a clean state needs a new instance.
 */
namespace MELREVIO.Server.Models.User
{
	using System;
	using System.ServiceModel;
	using MELREVIO.Shared;
    using MELREVIO.Shared.BaseModel;
    using System.Xml.Serialization;

	/// <summary>
	/// The attribute lets formatters that honour it serialize every private field, so the change
	/// and delete flags travel with the order data rather than being rebuilt on the other side.
	/// </summary>
	[Serializable()]
	public class TUHistoryOrder : BaseViewModel
	{
		#region Member Variables
			
		/// <summary>
		/// Sticky change flag: setters only OR into it and MarkAsDeleted sets it, so once true it
		/// stays true. Setting Name to "A" and then back to null still leaves it true.
		/// </summary>
		private bool _isChanged = false;
		/// <summary>
		/// Raised only by MarkAsDeleted; no setter touches it, so editing a deleted record does not
		/// clear the deletion.
		/// </summary>
		private bool _isDeleted = false;
		
		/// <summary>
		/// Backing fields for the public properties: each getter returns its field unchanged and no
		/// field is computed from another. Strings start as null and value types as empty
		/// nullables, so an unset value reads as null rather than zero.
		/// </summary>
		private Nullable<long> _id = default(Nullable<long>);
		private string _checkinno = null;
		private string _hotelcode = null;
		private string _name = null;
		private string _spell = null;
		private string _type = null;
		private string _idnumber = null;
		private string _email = null;
		private string _roomno = null;
		private string _roomtypecode = null;
		private string _standard_type = null;
		private string _standard = null;
		private Nullable<decimal> _price = default(Nullable<decimal>);
		private string _market_type = null;
		private string _channel = null;
		private Nullable<DateTime> _checkintime = default(Nullable<DateTime>);
		private Nullable<DateTime> _duecheckouttime = default(Nullable<DateTime>);
		private Nullable<int> _days = default(Nullable<int>);
		private string _info_secret = null;
		private string _address = null;
		private string _other_info = null;
		private string _call_level = null;
		private Nullable<short> _account_into = default(Nullable<short>);
		private Nullable<short> _call_free = default(Nullable<short>);
		private Nullable<DateTime> _createtime = default(Nullable<DateTime>);
		private string _unit_acc_no = null;
		private string _inorder = null;
		private string _inoperator = null;
		private string _salesman = null;
		private string _remark = null;
		private string _outorder = null;
		private string _outoperator = null;
		private Nullable<DateTime> _out_time = default(Nullable<DateTime>);
		private Nullable<decimal> _roomcharge = default(Nullable<decimal>);
		private Nullable<decimal> _other = default(Nullable<decimal>);
		private string _member_code = null;
		private string _invoice_no = null;
		private string _park_no = null;
		private Nullable<short> _breakfast = default(Nullable<short>);
		private string _activity_code = null;
		private string _medi_code = null;
		private string _room_manage_state = null;
		private string _room_manage_remark = null;
		private Nullable<int> _is_handprice = default(Nullable<int>);
		private Nullable<short> _need_breakfast = default(Nullable<short>);
		private string _invoic_class_no = null;
		private string _invoic_operator = null;
		private string _member_acc_no = null;
		private string _room_code = null;
		private string _rela_code = null;
		private Nullable<DateTime> _invoic_time = default(Nullable<DateTime>);
		private Nullable<decimal> _credit_limit = default(Nullable<decimal>);
		private string _order_source = null;
		private string _order_type = null;
		private string _third_order_no = null;
		private Nullable<decimal> _room_credit_limit = default(Nullable<decimal>);
		private Nullable<decimal> _gift_flash_limit = default(Nullable<decimal>);
		private string _hotel_name = null;
		private string _inoperator_name = null;
		private string _outoperator_name = null;
		private string _invoic_operator_name = null;
		private string _receptionist = null;
		/// <summary>
		/// These last fields have no initializer, but as nullable or reference fields they still
		/// start as null, the same as the fields above them.
		/// </summary>
		private Nullable<short> _leave_attr;
		private string _leave_operator;
		private Nullable<DateTime> _leave_time;
		private string _leave_class_no;
		private Nullable<short> _roomprice_secrecy;
		private Nullable<short> _is_meeting;
        private string _room_price_code;
		#endregion
		
		#region Constructor
		
		/// <summary>
		/// Assigns fields directly instead of going through the setters, so a new instance reports
		/// IsChanged as false and raises no notifications during construction.
		/// </summary>
		public TUHistoryOrder():base()
		{
						
			// These assignments repeat the field defaults. They matter only as the place where a
			// non-null starting value is set, as happens for the meeting flag below.
			_member_acc_no = null; 
			_invoic_class_no = null; 
			_invoic_operator = null; 
			_invoic_time = default(Nullable<DateTime>);
			_need_breakfast = default(Nullable<short>);
			_is_handprice = default(Nullable<int>);
			_id = default(Nullable<long>);
			_checkinno = null; 
			_hotelcode = null; 
			_name = null; 
			_spell = null; 
			_type = null; 
			_idnumber = null; 
			_email = null; 
			_roomno = null; 
			_roomtypecode = null; 
			_standard_type = null; 
			_standard = null; 
			_price = default(Nullable<decimal>);
			_market_type = null; 
			_channel = null; 
			_checkintime = default(Nullable<DateTime>);
			_duecheckouttime = default(Nullable<DateTime>);
			_days = default(Nullable<int>);
			_info_secret = null; 
			_address = null; 
			_other_info = null; 
			_call_level = null; 
			_account_into = default(Nullable<short>);
			_call_free = default(Nullable<short>);
			_createtime = default(Nullable<DateTime>);
			_unit_acc_no = null; 
			_inorder = null; 
			_inoperator = null; 
			_salesman = null; 
			_remark = null; 
			_outorder = null; 
			_outoperator = null; 
			_out_time = default(Nullable<DateTime>);
			_roomcharge = default(Nullable<decimal>);
			_other = default(Nullable<decimal>);
			_member_code = null; 
			_invoice_no = null; 
			_park_no = null; 
			_breakfast = default(Nullable<short>);
			_activity_code = null; 
			_medi_code = null; 
			_room_code = null; 
			_rela_code = null; 
			_room_manage_state = null; 
			_room_manage_remark = null; 
			_credit_limit = default(Nullable<decimal>);
			_order_source = null; 
			_order_type = null; 
			_third_order_no = null; 
			_room_credit_limit = default(Nullable<decimal>);
			_gift_flash_limit = default(Nullable<decimal>);
			_hotel_name = null; 
			_inoperator_name = null; 
			_outoperator_name = null; 
			_invoic_operator_name = null; 
			_receptionist = null; 
			_leave_attr = default(Nullable<short>);
			_leave_operator = null; 
			_leave_time = default(Nullable<DateTime>);
			_leave_class_no = null; 
			_roomprice_secrecy = default(Nullable<short>);
			// The meeting flag is the one field given a non-null start: a new instance returns 0
			// from IsMeeting. Later setting IsMeeting to 0 leaves IsChanged false, while setting
			// it to null flips IsChanged to true.
			_is_meeting = (short)0;
            _room_price_code = null;
        }
		
		#endregion
		
		#region Public Properties

        /// <summary>
        /// 房价代码
        /// </summary>
        public string RoomPriceCode
        {
            // Returns the raw field; there is no fallback when it is null.
            get { return _room_price_code; }
            set
            {
                // No length limit is enforced here, unlike most string properties, so a string of
                // any length is stored. The comparison uses string value equality, so assigning an
                // equal but separate string does not flag a change.
                _isChanged |= _room_price_code != value;
                _room_price_code = value;
                RaisePropertyChanged("RoomPriceCode");
            }
        }

		/// <summary>
		///机打发票打印时是否需要打印房价,1为打印0为不打印
		/// </summary> 		
			
		public Nullable<short> RoompriceSecrecy
		{
			get
			{
				return _roomprice_secrecy;
			}
			set
			{
				// Nullable comparison treats two nulls as equal and null against any value as
				// different. Moving from null to 0 sets the flag, while assigning 1 over 1 does
				// not.
				_isChanged |= _roomprice_secrecy != value;
                _roomprice_secrecy = value;
                RaisePropertyChanged("RoompriceSecrecy");
			}
		}
		/// <summary>
		///离店属性
		/// </summary> 		
			
		public Nullable<short> LeaveAttr
		{
			get
			{
				return _leave_attr;
			}
			set
			{
				// A departure attribute set by itself counts as a change. Clearing it back to null
				// counts as one too.
				_isChanged |= _leave_attr != value;
                _leave_attr = value;
                RaisePropertyChanged("LeaveAttr");
			}
		}
		/// <summary>
		///离店操作员
		/// </summary> 		
			
		public string LeaveOperator
		{
			get
			{
				return _leave_operator;
			}
			set
			{
				// Null skips the check and is always accepted. A 32-character value passes and a
				// 33-character one throws before the field, the flag or the notification is
				// touched.
				if( value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for LeaveOperator", value, value.ToString());
				}
			
				// The flag is updated before the store so that the comparison still sees the old
				// value. Swapping these two lines would compare the value with itself and never
				// flag a change.
				_isChanged |= _leave_operator != value;
                _leave_operator = value;
                RaisePropertyChanged("LeaveOperator");
			}
		}
		/// <summary>
		///离店时间
		/// </summary> 		
			
		public Nullable<DateTime> LeaveTime
		{
			get
			{
				return _leave_time;
			}
			set
			{
				// DateTime equality compares ticks only and ignores Kind. Assigning the same clock
				// time with a different Kind is therefore treated as no change, although the new
				// Kind is still stored.
				_isChanged |= _leave_time != value;
                _leave_time = value;
                RaisePropertyChanged("LeaveTime");
			}
		}
		/// <summary>
		///离店班次
		/// </summary> 		
			
		public string LeaveClass
		{
			get
			{
				return _leave_class_no;
			}
			set
			{
				// The backing field is _leave_class_no while the property and its notification
				// name are LeaveClass. A rename must keep the literal passed to
				// RaisePropertyChanged in step with the property name.
				if( value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for LeaveClass", value, value.ToString());
				}
			
				_isChanged |= _leave_class_no != value;
                _leave_class_no = value;
                RaisePropertyChanged("LeaveClass");
			}
		}
		/// <summary>
		///送闪退余额
		/// </summary> 		
			
		public Nullable<decimal> Gift_flash_limit
		{
			get
			{
				return _gift_flash_limit;
			}
			set
			{
                // This setter marks the record changed when the value differs, then stores it
                // and raises the notification.
                _isChanged |= _gift_flash_limit != value;
                // The store and the notification run even when the value is equal, so listeners
                // are notified on every assignment and not only on real changes.
                _gift_flash_limit = value;
                RaisePropertyChanged("Gift_flash_limit");
			}
		}
		/// <summary>
		///房间信用额度
		/// </summary> 		
			
		public Nullable<decimal> RoomCreditLimit
		{
			get
			{
				return _room_credit_limit;
			}
			set
			{
				// Decimal equality compares numeric value and ignores scale. Assigning 100.00m
				// over 100m leaves IsChanged untouched but still stores the new scale, which then
				// shows when the value is formatted.
				_isChanged |= _room_credit_limit != value;
                _room_credit_limit = value;
                RaisePropertyChanged("RoomCreditLimit");
			}
		}
		/// <summary>
		///总台接待员
		/// </summary> 		
			
		public string Receptionist
		{
			get
			{
				return _receptionist;
			}
			set
			{
                // This setter has neither a length check nor a change-flag update. Changing only
                // the receptionist leaves IsChanged as it was, though listeners are still
                // notified.
                _receptionist = value;
                RaisePropertyChanged("Receptionist");
			}
		}
		/// <summary>
		///关联号
		/// </summary> 		
			
		public string RelaCode
		{
			get
			{
				return _rela_code;
			}
			set
			{
				// Same 32-character ceiling as most code-like fields, which is checked before any
				// state changes.
				if( value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for RelaCode", value, value.ToString());
				}
			
				_isChanged |= _rela_code != value;
                _rela_code = value;
                RaisePropertyChanged("RelaCode");
			}
		}
		/// <summary>
		///开票时间
		/// </summary> 		
			
		public Nullable<DateTime> InvoicTime
		{
			get
			{
				return _invoic_time;
			}
			set
			{
				// The invoice time follows the same nullable DateTime rule as the other time
				// fields: null to a value flags a change, and equal ticks do not.
				_isChanged |= _invoic_time != value;
                _invoic_time = value;
                RaisePropertyChanged("InvoicTime");
			}
		}
		/// <summary>
		///会员帐单号
		/// </summary> 		
			
		public string MemberAccNo
		{
			get
			{
				return _member_acc_no;
			}
			set
			{
				// Member bill numbers longer than 32 characters are rejected; an empty string
				// passes because only the length is tested.
				if( value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for MemberAccNo", value, value.ToString());
				}
			
				_isChanged |= _member_acc_no != value;
                _member_acc_no = value;
                RaisePropertyChanged("MemberAccNo");
			}
		}
		/// <summary>
		///房间码
		/// </summary> 		
			
		public string RoomCode
		{
			get
			{
				return _room_code;
			}
			set
			{
				// The room code is capped at 32 characters, and the exception carries the rejected
				// string as its actual value for diagnosis.
				if( value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for RoomCode", value, value.ToString());
				}
			
				_isChanged |= _room_code != value;
                _room_code = value;
                RaisePropertyChanged("RoomCode");
			}
		}
		/// <summary>
		///开票班次
		/// </summary> 		
			
		public string InvoicClassNo
		{
			get
			{
				return _invoic_class_no;
			}
			set
			{
				// The invoice shift number shares the 32-character limit, and null clears it
				// without any check.
				if( value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for InvoicClassNo", value, value.ToString());
				}
			
				_isChanged |= _invoic_class_no != value;
                _invoic_class_no = value;
                RaisePropertyChanged("InvoicClassNo");
			}
		}
		/// <summary>
		///开票操作员
		/// </summary> 		
			
		public string InvoicOperator
		{
			get
			{
				return _invoic_operator;
			}
			set
			{
				// The invoice operator code is limited to 32 characters. The operator's display
				// name below has no such limit.
				if( value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for InvoicOperator", value, value.ToString());
				}
			
				_isChanged |= _invoic_operator != value;
                _invoic_operator = value;
                RaisePropertyChanged("InvoicOperator");
			}
		}
		/// <summary>
		///信用额度
		/// </summary> 		
			
		public Nullable<decimal> CreditLimit
		{
			get
			{
				return _credit_limit;
			}
			set
			{
				// The credit limit accepts any decimal, including negatives, because no range
				// check is made.
				_isChanged |= _credit_limit != value;
                _credit_limit = value;
                RaisePropertyChanged("CreditLimit");
			}
		}
		/// <summary>
		///是否会议房
		/// </summary> 		
			
		public Nullable<short> IsMeeting
		{
			get
			{
				return _is_meeting;
			}
			set
			{
				// Starts at 0 from the constructor, not null, so null is the value that reads as a
				// change from a fresh instance.
				_isChanged |= _is_meeting != value;
                _is_meeting = value;
                RaisePropertyChanged("IsMeeting");
			}
		}
		/// <summary>
		///需要早餐
		/// </summary> 		
			
		public Nullable<short> NeedBreakfast
		{
			get
			{
				return _need_breakfast;
			}
			set
			{
				// Held as a nullable short with no range check, so any short value or null is
				// stored.
				_isChanged |= _need_breakfast != value;
                _need_breakfast = value;
                RaisePropertyChanged("NeedBreakfast");
			}
		}
		/// <summary>
		///是否手动改价
		/// </summary> 		
			
		public Nullable<int> IsHandPrice
		{
			get
			{
				return _is_handprice;
			}
			set
			{
				// Uses a nullable int where the other yes/no style fields use nullable short. The
				// comparison behaves the same way.
				_isChanged |= _is_handprice != value;
                _is_handprice = value;
                RaisePropertyChanged("IsHandPrice");
			}
		}
		/// <summary>
		///清扫状态备注
		/// </summary> 		
			
		public string RoomManageRemark
		{
			get
			{
				return _room_manage_remark;
			}
			set
			{
				// The remark allows up to 512 characters, while the related state field below
				// allows only 32.
				if( value != null && value.Length > 512)
				{
					throw new ArgumentOutOfRangeException("Invalid value for RoomManageRemark", value, value.ToString());
				}
			
				_isChanged |= _room_manage_remark != value;
                _room_manage_remark = value;
                RaisePropertyChanged("RoomManageRemark");
			}
		}
		/// <summary>
		///房态管理维护的可分配房的额外信息
		/// </summary> 		
			
		public string RoomManageState
		{
			get
			{
				return _room_manage_state;
			}
			set
			{
				// A 33-character state string throws here even though the remark field would
				// accept it.
				if( value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for RoomManageState", value, value.ToString());
				}
			
				_isChanged |= _room_manage_state != value;
                _room_manage_state = value;
                RaisePropertyChanged("RoomManageState");
			}
		}
		/// <summary>
		///媒体代码
		/// </summary> 		
			
		public string MediCode
		{
			get
			{
				return _medi_code;
			}
			set
			{
				// The media code is limited to 32 characters, and the check runs before the flag
				// update.
				if( value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for MediCode", value, value.ToString());
				}
			
				_isChanged |= _medi_code != value;
                _medi_code = value;
                RaisePropertyChanged("MediCode");
			}
		}
		/// <summary>
		///Id
		/// </summary> 		
			
		public Nullable<long> Id
		{
			get
			{
				return _id;
			}
			set
			{
				// The identifier gets no special treatment: it can be reassigned or cleared, and
				// each change sets IsChanged like any other field.
				_isChanged |= _id != value;
                _id = value;
                RaisePropertyChanged("Id");
			}
		}
		/// <summary>
		///入住号
		/// </summary> 		
			
		public string CheckInno
		{
			get
			{
				return _checkinno;
			}
			set
			{
				// The check-in number allows up to 50 characters, more than most code fields.
				if( value != null && value.Length > 50)
				{
					throw new ArgumentOutOfRangeException("Invalid value for CheckInno", value, value.ToString());
				}
			
				_isChanged |= _checkinno != value;
                _checkinno = value;
                RaisePropertyChanged("CheckInno");
			}
		}
		/// <summary>
		///酒店编码
		/// </summary> 		
			
		public string Hotelcode
		{
			get
			{
				return _hotelcode;
			}
			set
			{
				// The hotel code is capped at 50 characters. The hotel name property further down
				// has no limit.
				if( value != null && value.Length > 50)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Hotelcode", value, value.ToString());
				}
			
				_isChanged |= _hotelcode != value;
                _hotelcode = value;
                RaisePropertyChanged("Hotelcode");
			}
		}
		/// <summary>
		///客人姓名
		/// </summary> 		
			
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				// The limit counts UTF-16 code units, so a character outside the Basic
				// Multilingual Plane uses two of the 50 allowed.
				if( value != null && value.Length > 50)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Name", value, value.ToString());
				}
			
				_isChanged |= _name != value;
                _name = value;
                RaisePropertyChanged("Name");
			}
		}
		/// <summary>
		///拼音简称
		/// </summary> 		
			
		public string Spell
		{
			get
			{
				return _spell;
			}
			set
			{
				// The spelling field shares the 32-character limit with the code fields.
				if( value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Spell", value, value.ToString());
				}
			
				_isChanged |= _spell != value;
                _spell = value;
                RaisePropertyChanged("Spell");
			}
		}
		/// <summary>
		///类型
		/// </summary> 		
			
		public string Type
		{
			get
			{
				return _type;
			}
			set
			{
				// A type string longer than 32 characters throws, leaving the previous type in
				// place.
				if( value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Type", value, value.ToString());
				}
			
				_isChanged |= _type != value;
                _type = value;
                RaisePropertyChanged("Type");
			}
		}
		/// <summary>
		///证件号码
		/// </summary> 		
			
		public string Idnumber
		{
			get
			{
				return _idnumber;
			}
			set
			{
				// ID numbers may be up to 50 characters, and only the length is checked, not the
				// content.
				if( value != null && value.Length > 50)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Idnumber", value, value.ToString());
				}
			
				_isChanged |= _idnumber != value;
                _idnumber = value;
                RaisePropertyChanged("Idnumber");
			}
		}
		/// <summary>
		///Email
		/// </summary> 		
			
		public string Email
		{
			get
			{
				return _email;
			}
			set
			{
				// Only the 64-character length is enforced; no address format is checked.
				if( value != null && value.Length > 64)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Email", value, value.ToString());
				}
			
				_isChanged |= _email != value;
                _email = value;
                RaisePropertyChanged("Email");
			}
		}
		/// <summary>
		///房号
		/// </summary> 		
			
		public string Roomno
		{
			get
			{
				return _roomno;
			}
			set
			{
				// Room numbers longer than 32 characters are rejected.
				if( value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Roomno", value, value.ToString());
				}
			
				_isChanged |= _roomno != value;
                _roomno = value;
                RaisePropertyChanged("Roomno");
			}
		}
		/// <summary>
		///房间类型码
		/// </summary> 		
			
		public string Roomtypecode
		{
			get
			{
				return _roomtypecode;
			}
			set
			{
				if( value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Roomtypecode", value, value.ToString());
				}
			
				_isChanged |= _roomtypecode != value;
                _roomtypecode = value;
                RaisePropertyChanged("Roomtypecode");
			}
		}
		/// <summary>
		///房类
		/// </summary> 		
			
		public string StandardType
		{
			get
			{
				return _standard_type;
			}
			set
			{
				if( value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for StandardType", value, value.ToString());
				}
			
				_isChanged |= _standard_type != value;
                _standard_type = value;
                RaisePropertyChanged("StandardType");
			}
		}
		/// <summary>
		///标准
		/// </summary> 		
			
		public string Standard
		{
			get
			{
				return _standard;
			}
			set
			{
				if( value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Standard", value, value.ToString());
				}
			
				_isChanged |= _standard != value;
                _standard = value;
                RaisePropertyChanged("Standard");
			}
		}
		/// <summary>
		///房价
		/// </summary> 		
			
		public Nullable<decimal> Price
		{
			get
			{
				return _price;
			}
			set
			{
				// The price accepts any decimal with no range check, and the same scale rule as
				// the credit limits applies to the comparison.
				_isChanged |= _price != value;
                _price = value;
                RaisePropertyChanged("Price");
			}
		}
		/// <summary>
		///市场类型
		/// </summary> 		
			
		public string MarketType
		{
			get
			{
				return _market_type;
			}
			set
			{
				if( value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for MarketType", value, value.ToString());
				}
			
				_isChanged |= _market_type != value;
                _market_type = value;
                RaisePropertyChanged("MarketType");
			}
		}
		/// <summary>
		///渠道
		/// </summary> 		
			
		public string Channel
		{
			get
			{
				return _channel;
			}
			set
			{
				if( value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Channel", value, value.ToString());
				}
			
				_isChanged |= _channel != value;
                _channel = value;
                RaisePropertyChanged("Channel");
			}
		}
		/// <summary>
		///入住时间
		/// </summary> 		
			
		public Nullable<DateTime> CheckIntime
		{
			get
			{
				return _checkintime;
			}
			set
			{
				_isChanged |= _checkintime != value;
                _checkintime = value;
                RaisePropertyChanged("CheckIntime");
			}
		}
		/// <summary>
		///预离时间
		/// </summary> 		
			
		public Nullable<DateTime> Duecheckouttime
		{
			get
			{
				return _duecheckouttime;
			}
			set
			{
				_isChanged |= _duecheckouttime != value;
                _duecheckouttime = value;
                RaisePropertyChanged("Duecheckouttime");
			}
		}
		/// <summary>
		///入住天数
		/// </summary> 		
			
		public Nullable<int> Days
		{
			get
			{
				return _days;
			}
			set
			{
				// The day count is stored as given. It is not derived from the check-in and due
				// checkout times, and setting those times does not update it.
				_isChanged |= _days != value;
                _days = value;
                RaisePropertyChanged("Days");
			}
		}
		/// <summary>
		///公民身份、姓名保密、入住时间保密、保密离店时间、国籍保密
		/// </summary> 		
			
		public string InfoSecret
		{
			get
			{
				return _info_secret;
			}
			set
			{
				if( value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for InfoSecret", value, value.ToString());
				}
			
				_isChanged |= _info_secret != value;
                _info_secret = value;
                RaisePropertyChanged("InfoSecret");
			}
		}
		/// <summary>
		///地址
		/// </summary> 		
			
		public string Address
		{
			get
			{
				return _address;
			}
			set
			{
				// The address has the second-largest limit at 200 characters.
				if( value != null && value.Length > 200)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Address", value, value.ToString());
				}
			
				_isChanged |= _address != value;
                _address = value;
                RaisePropertyChanged("Address");
			}
		}
		/// <summary>
		///其它信息
		/// </summary> 		
			
		public string OtherInfo
		{
			get
			{
				return _other_info;
			}
			set
			{
				// Other info is capped at 100 characters.
				if( value != null && value.Length > 100)
				{
					throw new ArgumentOutOfRangeException("Invalid value for OtherInfo", value, value.ToString());
				}
			
				_isChanged |= _other_info != value;
                _other_info = value;
                RaisePropertyChanged("OtherInfo");
			}
		}
		/// <summary>
		///重要级，（按级别提示）
		/// </summary> 		
			
		public string CallLevel
		{
			get
			{
				return _call_level;
			}
			set
			{
				if( value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for CallLevel", value, value.ToString());
				}
			
				_isChanged |= _call_level != value;
                _call_level = value;
                RaisePropertyChanged("CallLevel");
			}
		}
		/// <summary>
		///是否记账
		/// </summary> 		
			
		public Nullable<short> AccountInto
		{
			get
			{
				return _account_into;
			}
			set
			{
				// Stored as a nullable short with no check on which numbers are allowed.
				_isChanged |= _account_into != value;
                _account_into = value;
                RaisePropertyChanged("AccountInto");
			}
		}
		/// <summary>
		///免费叫醒
		/// </summary> 		
			
		public Nullable<short> CallFree
		{
			get
			{
				return _call_free;
			}
			set
			{
				_isChanged |= _call_free != value;
                _call_free = value;
                RaisePropertyChanged("CallFree");
			}
		}
		/// <summary>
		///CreateTime
		/// </summary> 		
			
		public Nullable<DateTime> CreateTime
		{
			get
			{
				return _createtime;
			}
			set
			{
				_isChanged |= _createtime != value;
                _createtime = value;
                RaisePropertyChanged("CreateTime");
			}
		}
		/// <summary>
		///单位账号
		/// </summary> 		
			
		public string UnitAccNo
		{
			get
			{
				return _unit_acc_no;
			}
			set
			{
				if( value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for UnitAccNo", value, value.ToString());
				}
			
				_isChanged |= _unit_acc_no != value;
                _unit_acc_no = value;
                RaisePropertyChanged("UnitAccNo");
			}
		}
		/// <summary>
		///入店单号
		/// </summary> 		
			
		public string Inorder
		{
			get
			{
				return _inorder;
			}
			set
			{
				// The check-in order number has a tighter 20-character limit, so a 21-character
				// number throws.
				if( value != null && value.Length > 20)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Inorder", value, value.ToString());
				}
			
				_isChanged |= _inorder != value;
                _inorder = value;
                RaisePropertyChanged("Inorder");
			}
		}
		/// <summary>
		///入店操作员
		/// </summary> 		
			
		public string Inoperator
		{
			get
			{
				return _inoperator;
			}
			set
			{
				// Operator codes here are limited to 30 characters, unlike the 32 used by the
				// leave and invoice operators.
				if( value != null && value.Length > 30)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Inoperator", value, value.ToString());
				}
			
				_isChanged |= _inoperator != value;
                _inoperator = value;
                RaisePropertyChanged("Inoperator");
			}
		}
		/// <summary>
		///销售员
		/// </summary> 		
			
		public string Salesman
		{
			get
			{
				return _salesman;
			}
			set
			{
				// The salesman field shares the 30-character limit with the operator codes.
				if( value != null && value.Length > 30)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Salesman", value, value.ToString());
				}
			
				_isChanged |= _salesman != value;
                _salesman = value;
                RaisePropertyChanged("Salesman");
			}
		}
		/// <summary>
		///备注
		/// </summary> 		
			
		public string Remark
		{
			get
			{
				return _remark;
			}
			set
			{
				// The general remark allows 512 characters, the largest limit in the class.
				if( value != null && value.Length > 512)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
				}
			
				_isChanged |= _remark != value;
                _remark = value;
                RaisePropertyChanged("Remark");
			}
		}
		/// <summary>
		///退房单号
		/// </summary> 		
			
		public string Outorder
		{
			get
			{
				return _outorder;
			}
			set
			{
				// The checkout order number mirrors the check-in order number's 20-character
				// limit.
				if( value != null && value.Length > 20)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Outorder", value, value.ToString());
				}
			
				_isChanged |= _outorder != value;
                _outorder = value;
                RaisePropertyChanged("Outorder");
			}
		}
		/// <summary>
		///退房操作人
		/// </summary> 		
			
		public string Outoperator
		{
			get
			{
				return _outoperator;
			}
			set
			{
				// The checkout operator code is limited to 30 characters, matching the check-in
				// operator.
				if( value != null && value.Length > 30)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Outoperator", value, value.ToString());
				}
			
				_isChanged |= _outoperator != value;
                _outoperator = value;
                RaisePropertyChanged("Outoperator");
			}
		}
		/// <summary>
		///退房时间
		/// </summary> 		
			
		public Nullable<DateTime> OutTime
		{
			get
			{
				return _out_time;
			}
			set
			{
				// The checkout time is independent of the leave time above; setting one does not
				// touch the other.
				_isChanged |= _out_time != value;
                _out_time = value;
                RaisePropertyChanged("OutTime");
			}
		}
		/// <summary>
		///房间费用
		/// </summary> 		
			
		public Nullable<decimal> Roomcharge
		{
			get
			{
				return _roomcharge;
			}
			set
			{
				_isChanged |= _roomcharge != value;
                _roomcharge = value;
                RaisePropertyChanged("Roomcharge");
			}
		}
		/// <summary>
		///其他费用
		/// </summary> 		
			
		public Nullable<decimal> Other
		{
			get
			{
				return _other;
			}
			set
			{
				_isChanged |= _other != value;
                _other = value;
                RaisePropertyChanged("Other");
			}
		}
		/// <summary>
		///会员卡号
		/// </summary> 		
			
		public string MemberCode
		{
			get
			{
				return _member_code;
			}
			set
			{
				if( value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for MemberCode", value, value.ToString());
				}
			
				_isChanged |= _member_code != value;
                _member_code = value;
                RaisePropertyChanged("MemberCode");
			}
		}
		/// <summary>
		///发票号
		/// </summary> 		
			
		public string InvoiceNo
		{
			get
			{
				return _invoice_no;
			}
			set
			{
				if( value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for InvoiceNo", value, value.ToString());
				}
			
				_isChanged |= _invoice_no != value;
                _invoice_no = value;
                RaisePropertyChanged("InvoiceNo");
			}
		}
		/// <summary>
		///停车号
		/// </summary> 		
			
		public string ParkNo
		{
			get
			{
				return _park_no;
			}
			set
			{
				if( value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for ParkNo", value, value.ToString());
				}
			
				_isChanged |= _park_no != value;
                _park_no = value;
                RaisePropertyChanged("ParkNo");
			}
		}
		/// <summary>
		///早饭券份数
		/// </summary> 		
			
		public Nullable<short> Breakfast
		{
			get
			{
				return _breakfast;
			}
			set
			{
				_isChanged |= _breakfast != value;
                _breakfast = value;
                RaisePropertyChanged("Breakfast");
			}
		}
		/// <summary>
		///活动代码
		/// </summary> 		
			
		public string ActivityCode
		{
			get
			{
				return _activity_code;
			}
			set
			{
				if( value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for ActivityCode", value, value.ToString());
				}
			
				_isChanged |= _activity_code != value;
                _activity_code = value;
                RaisePropertyChanged("ActivityCode");
			}
		}
		
		/// <summary>
		///酒店名称
		/// </summary> 		
			
		public string HotelName
		{
			get
			{
				return _hotel_name;
			}
			set
			{
				// This display-name setter and the three below it apply no length limit but do
				// update the change flag.
				_isChanged |= _hotel_name != value;
                _hotel_name = value;
                RaisePropertyChanged("HotelName");
			}
		}
		/// <summary>
		///入店操作员姓名
		/// </summary> 		
			
		public string InoperatorName
		{
			get
			{
				return _inoperator_name;
			}
			set
			{
				_isChanged |= _inoperator_name != value;
                _inoperator_name = value;
                RaisePropertyChanged("InoperatorName");
			}
		}
		/// <summary>
		///退房操作员名字
		/// </summary> 		
			
		public string OutoperatorName
		{
			get
			{
				return _outoperator_name;
			}
			set
			{
				_isChanged |= _outoperator_name != value;
                _outoperator_name = value;
                RaisePropertyChanged("OutoperatorName");
			}
		}
		/// <summary>
		///开票操作员姓名
		/// </summary> 		
			
		public string InvoicOperatorName
		{
			get
			{
				return _invoic_operator_name;
			}
			set
			{
				_isChanged |= _invoic_operator_name != value;
                _invoic_operator_name = value;
                RaisePropertyChanged("InvoicOperatorName");
			}
		}
		/// <summary>
		/// Read-only to callers. It can only become true, through a setter or MarkAsDeleted, and
		/// nothing in this class resets it.
		/// </summary>
		public bool IsChanged
		{
			get { return _isChanged; }
		}
		/// <summary>
		/// True only after MarkAsDeleted has been called; there is no setter to undo it.
		/// </summary>
		public bool IsDeleted
		{
			get { return _isDeleted; }
		}
		/// <summary>
		///第三方订单号
		/// </summary> 		
			
		public string ThirdOrderNo
		{
			get
			{
				return _third_order_no;
			}
			set
			{
				// Third-party order numbers longer than 32 characters are rejected.
				if( value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for ThirdOrderNo", value, value.ToString());
				}
			
				_isChanged |= _third_order_no != value;
                _third_order_no = value;
                RaisePropertyChanged("ThirdOrderNo");
			}
		}
		/// <summary>
		///预订来源
		/// </summary> 		
			
		public string OrderSource
		{
			get
			{
				return _order_source;
			}
			set
			{
				// The order source and type setters below enforce no length, so long values reach
				// the field unchecked.
				_isChanged |= _order_source != value;
                _order_source = value;
                RaisePropertyChanged("OrderSource");
			}
		}
		/// <summary>
		///预订类型
		/// </summary> 		
			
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
		#endregion
		
                
        #region Public Methods   
        /// <summary>
        /// Sets both flags without raising a property-changed notification and leaves every data
        /// field as it was. Calling it again has no further effect.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            // The change flag is set as well, so a consumer that looks only at IsChanged still
            // picks up the deleted record.
            _isChanged = true;
        }
		#endregion            
	}
}
