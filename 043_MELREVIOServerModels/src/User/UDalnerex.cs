/*
 * Holds three change-tracking data models: a reserved room row, a room price row and a taxi
 * registration row, each built from mostly nullable backing fields behind properties. Every
 * property setter follows the same path. String setters first reject values over a fixed length by
 * throwing. Then each setter ORs a changed bit into the object's private _isChanged flag and
 * raises a property-changed notification through the inherited RaisePropertyChanged. Constructors
 * assign fields directly, so a new object starts with IsChanged and IsDeleted false, and
 * MarkAsDeleted is the only way to set IsDeleted; neither flag is cleared anywhere in these
 * classes.
 */
using System;

namespace MELREVIO.Server.Models.User
 {
    /// <summary>
    /// Room reservation row. Besides the tracked columns it carries two auto-properties,
    /// isModifyRemark and OldRemark, that no setter reads or updates and that never affect
    /// IsChanged.
    /// </summary>
    [Serializable]
    public class TUReserveRoom : MELREVIO.Shared.BaseModel.BaseViewModel
    {
        
        /// <summary>
        /// Sticky dirty bit: setters only OR into it, so once a value differs it stays true even if
        /// the old value is later restored. For example, setting Amount from 2 to 3 and back to 2
        /// still leaves IsChanged true.
        /// </summary>
        private bool _isChanged;
        /// <summary>
        /// Set only by MarkAsDeleted; the row's values are kept as they are.
        /// </summary>
        private bool _isDeleted;
        private long? _id;
        private string _order_no;
        private string _roomtype_code;
        private int? _amount;
        private string _unit_acc_no;
        private decimal? _price;
        private string _room_code;
        private string _remark;
        private DateTime? _create_time;
        private string _hotelcode;
        private string _state;
        private int? _is_handprice;
        private string _main_order_no;
        private long? _breakfast;
        private string _activity_code;
        private string _event_name;
        private string _event_type;
        
		/// <summary>
		/// Assigns fields directly rather than through the setters. Construction therefore raises
		/// no notifications and leaves _isChanged false, even for the non-null defaults below.
		/// </summary>
		public TUReserveRoom()
		{
			this._id = null;
			this._order_no = null;
			this._roomtype_code = null;
			this._amount = null;
			this._unit_acc_no = null;
			this._price = null;
			this._room_code = null;
			this._remark = null;
			// The only field given a live default: local clock time at construction, not UTC. Code
			// that loads an existing row and overwrites it through CreateTime will normally see
			// that as a change.
			this._create_time = DateTime.Now;			
			this._hotelcode = null;
			this._state = null;
			this._is_handprice = null;
			this._main_order_no = null;
			this._breakfast = null;
			this._activity_code = null;
			this._event_name = null;
			this._event_type = null;
			// Non-null defaults: the voucher count is 0 and IsMeeting holds 0 rather than null,
			// while MeetingNumber stays null.
			this._breakfast_voucher_num = 0;
			this._is_meeting = 0;
			this._meeting_number = null;
		}
        
        
		public long? Id
		{
			get
			{
				return _id;
			}
			set
			{
				// object.Equals on the nullables treats null and null as equal and otherwise
				// compares values, so assigning the same Id leaves the flag alone. The
				// notification is still raised on every assignment, equal or not.
				this._isChanged |= !object.Equals(_id, value);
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
        // Length is checked before any field is touched, so a rejected value leaves the old value,
        // the dirty flag and listeners untouched. Null passes; exactly 32 characters is accepted
        // and 33 throws. The exception's arguments put the text into the parameter-name slot and
        // the rejected string itself into the message.
        if (value != null && value.Length > 32)
        {
          throw new ArgumentOutOfRangeException("Invalid value for OrderNo", value, value.ToString());
        }
				// String != compares contents ordinally, so a different instance with the same
				// characters is not a change, but a difference only in letter case is.
				this._isChanged |= this._order_no != value;
				_order_no = value;
				RaisePropertyChanged("OrderNo");
			}
		}
		
		
    public long? BreakFast
    {
      get
      {
        return _breakfast;
      }
      set
      {
        // Lifted != on long?: null to null is no change, while null to 0 is a change.
        this._isChanged |= this._breakfast != value;
        _breakfast = value;
        RaisePropertyChanged("BreakFast");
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
        if (value != null && value.Length > 32)
        {
          throw new ArgumentOutOfRangeException("Invalid value for ActivityCode", value, value.ToString());
        }
        this._isChanged |= this._activity_code != value;
        _activity_code = value;
        RaisePropertyChanged("ActivityCode");
      }
    }

    public string EventName
    {
      get
      {
        return _event_name;
      }
      set
      {
        // EventName is the one field in this class allowed up to 128 characters.
        if (value != null && value.Length > 128)
        {
          throw new ArgumentOutOfRangeException("Invalid value for EventName", value, value.ToString());
        }
        this._isChanged |= this._event_name != value;
        _event_name = value;
        RaisePropertyChanged("EventName");
      }
    }

    public string EventType
    {
      get
      {
        return _event_type;
      }
      set
      {
        if (value != null && value.Length > 32)
        {
          throw new ArgumentOutOfRangeException("Invalid value for EventType", value, value.ToString());
        }
        this._isChanged |= this._event_type != value;
        _event_type = value;
        RaisePropertyChanged("EventType");
      }
    }
	  		
    public string RoomtypeCode
    {
      get
      {
        return _roomtype_code;
      }
      set
      {
        if (value != null && value.Length > 32)
        {
          throw new ArgumentOutOfRangeException("Invalid value for RoomtypeCode", value, value.ToString());
        }
        this._isChanged |= this._roomtype_code != value;
        _roomtype_code = value;
        RaisePropertyChanged("RoomtypeCode");
      }
    }
				
    public int? Amount
    {
      get
      {
        return _amount;
      }
      set
      {
        this._isChanged |= !object.Equals(_amount, value);
        _amount = value;
        RaisePropertyChanged("Amount");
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
        if (value != null && value.Length > 32)
        {
          throw new ArgumentOutOfRangeException("Invalid value for UnitAccNo", value, value.ToString());
        }
        this._isChanged |= this._unit_acc_no != value;
        _unit_acc_no = value;
        RaisePropertyChanged("UnitAccNo");
      }
    }
				
    public decimal? Price
    {
      get
      {
        return _price;
      }
      set
      {
        // Decimal equality is by numeric value, so replacing 100.0 with 100.00 is not flagged as a
        // change even though the scale differs.
        this._isChanged |= !object.Equals(_price, value);
        _price = value;
        RaisePropertyChanged("Price");
      }
    }
			
    public string RoomCode
    {
      get
      {
        return _room_code;
      }
      set
      {
        if (value != null && value.Length > 32)
        {
          throw new ArgumentOutOfRangeException("Invalid value for RoomCode", value, value.ToString());
        }
        this._isChanged |= this._room_code != value;
        _room_code = value;
        RaisePropertyChanged("RoomCode");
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
        // Remark allows up to 512 characters: 512 is stored and 513 throws. isModifyRemark and
        // OldRemark are not updated here.
        if (value != null && value.Length > 512)
        {
          throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
        }
        this._isChanged |= this._remark != value;
        _remark = value;
        RaisePropertyChanged("Remark");
      }
    }
			
    public DateTime? CreateTime
    {
      get
      {
        return _create_time;
      }
      set
      {
        // DateTime comparison looks at ticks only, so two values with the same ticks but a
        // different Kind count as equal and do not set the flag.
        this._isChanged |= _create_time != value;
        _create_time = value;
        RaisePropertyChanged("CreateTime");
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
        if (value != null && value.Length > 32)
        {
          throw new ArgumentOutOfRangeException("Invalid value for Hotelcode", value, value.ToString());
        }
        this._isChanged |= this._hotelcode != value;
        _hotelcode = value;
        RaisePropertyChanged("Hotelcode");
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
        // State has the tightest limit in this class, 10 characters; an 11-character value throws.
        if (value != null && value.Length > 10)
        {
          throw new ArgumentOutOfRangeException("Invalid value for State", value, value.ToString());
        }
        this._isChanged |= this._state != value;
        _state = value;
        RaisePropertyChanged("State");
      }
    }

    public int? IsHandPrice
    {
      get
      {
        return _is_handprice;
      }
      set
      {
        this._isChanged |= !object.Equals(_is_handprice, value);
        _is_handprice = value;
        RaisePropertyChanged("IsHandPrice");
      }
    }
			
    public string MainOrderNo
    {
      get
      {
        return _main_order_no;
      }
      set
      {
        if (value != null && value.Length > 32)
        {
          throw new ArgumentOutOfRangeException("Invalid value for MainOrderNo", value, value.ToString());
        }
        this._isChanged |= this._main_order_no != value;
        _main_order_no = value;
        RaisePropertyChanged("MainOrderNo");
      }
    }
  		
        /// <summary>
        /// Read-only to callers. No member here resets the underlying field, so the flag covers
        /// every change since construction.
        /// </summary>
        public bool IsChanged
        {
			get
			{
				return _isChanged;
			}
        }
        
        public bool IsDeleted
        {
			get
			{
				return _isDeleted;
			}
        }

        //是否修改备注
        public bool isModifyRemark { get; set; }
        //旧的备注
        public string OldRemark { get; set; }

        //早餐券数量
        private int _breakfast_voucher_num;
        /// <summary>
        /// Non-nullable, so it never reports null; plain int inequality decides the dirty bit.
        /// </summary>
        public int BreakfastVoucherNum
        {
          get
          {
            return _breakfast_voucher_num;
          }
          set
          {
            this._isChanged |= this._breakfast_voucher_num != value;
            _breakfast_voucher_num = value;
            RaisePropertyChanged("BreakfastVoucherNum");
          }
        }

        private short? _is_meeting;
        public short? IsMeeting
        {
          get
          {
            return _is_meeting;
          }
          set
          {
            // short? comparison: changing from the constructor's 0 to null is a change, and so is
            // null back to 0.
            this._isChanged |= this._is_meeting != value;
            _is_meeting = value;
            RaisePropertyChanged("IsMeeting");
          }
        }

        private int? _meeting_number;
        public int? MeetingNumber
        {
          get
          {
            return _meeting_number;
          }
          set
          {
            this._isChanged |= this._meeting_number != value;
            _meeting_number = value;
            RaisePropertyChanged("MeetingNumber");
          }
        }
		
		/// <summary>
		/// Flags the row for deletion and marks it changed in one step, without raising a
		/// notification and without clearing any values. This class offers no way to undo it.
		/// </summary>
		public void MarkAsDeleted()
		{
			_isDeleted = true;
			_isChanged = true;
		}
    }
	
    
	/// <summary>
	/// Room price row following the same setter pattern. Unlike TUReserveRoom, its constructor
	/// leaves every field null, LastModTime included.
	/// </summary>
	[Serializable]
    public class TURoomPrice : MELREVIO.Shared.BaseModel.BaseViewModel
    {
        
        private bool _isChanged;
        private bool _isDeleted;
        private long? _id;
        private string _type_code;
        private string _roomtype_code;
        private decimal? _discount_price;
        private int? _breakfast_num;
        private decimal? _first_deposit;
        private decimal? _start_price;
        private decimal? _add_unit_time_price;
        private decimal? _add_top_money;
        private DateTime? _last_mod_time;
        private string _remark;
        private string _hotel_code;
        
		/// <summary>
		/// Every field starts null through direct assignment, so IsChanged is false and the first
		/// assignment of any non-null value counts as a change.
		/// </summary>
		public TURoomPrice()
		{
			this._id = null;
			this._type_code = null;
			this._roomtype_code = null;
			this._discount_price = null;
			this._breakfast_num = null;
			this._first_deposit = null;
			this._start_price = null;
			this._add_unit_time_price = null;
			this._add_top_money = null;
			this._last_mod_time = null;
			this._remark = null;
			this._hotel_code = null;
		}
        
        public decimal? StartPrice
		{
			get
			{
				return _start_price;
			}
			set
			{
				this._isChanged |= !object.Equals(_start_price, value);
				_start_price = value;
				RaisePropertyChanged("StartPrice");
			}
		}
        
        public decimal? AddUnitTimePrice
		{
			get
			{
				return _add_unit_time_price;
			}
			set
			{
				this._isChanged |= !object.Equals(_add_unit_time_price, value);
				_add_unit_time_price = value;
				RaisePropertyChanged("AddUnitTimePrice");
			}
		}
        
        public decimal? AddTopMoney
		{
			get
			{
				return _add_top_money;
			}
			set
			{
				this._isChanged |= !object.Equals(_add_top_money, value);
				_add_top_money = value;
				RaisePropertyChanged("AddTopMoney");
			}
		}
        
        public DateTime? LastModTime
		{
			get
			{
				return _last_mod_time;
			}
			set
			{
				// LastModTime is stored as given. No setter in this class stamps it, so changing a
				// price does not update it.
				this._isChanged |= !object.Equals(_last_mod_time, value);
				_last_mod_time = value;
				RaisePropertyChanged("LastModTime");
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
        // Same 512-character limit as the reservation Remark, checked before the dirty flag is
        // touched.
        if (value != null && value.Length > 512)
        {
          throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
        }
				this._isChanged |= this._remark != value;
				_remark = value;
				RaisePropertyChanged("Remark");
			}
		}
		
		
		public string HotelCode
		{
			get
			{
				return _hotel_code;
			}
			set
			{
        if (value != null && value.Length > 32)
        {
          throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
        }
				this._isChanged |= this._hotel_code != value;
				_hotel_code = value;
				RaisePropertyChanged("HotelCode");
			}
		}
		
        
        
		public long? Id
		{
			get
			{
				return _id;
			}
			set
			{
				this._isChanged |= !object.Equals(_id, value);
				_id = value;
				RaisePropertyChanged("Id");
			}
		}
				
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
				this._isChanged |= this._type_code != value;
				_type_code = value;
				RaisePropertyChanged("TypeCode");
			}
		}
		
		
		public string RoomtypeCode
		{
			get
			{
				return _roomtype_code;
			}
			set
			{
        if (value != null && value.Length > 32)
        {
          throw new ArgumentOutOfRangeException("Invalid value for RoomtypeCode", value, value.ToString());
        }
				this._isChanged |= this._roomtype_code != value;
				_roomtype_code = value;
				RaisePropertyChanged("RoomtypeCode");
			}
		}
		
        
        public decimal? DiscountPrice
		{
			get
			{
				return _discount_price;
			}
			set
			{
				this._isChanged |= !object.Equals(_discount_price, value);
				_discount_price = value;
				RaisePropertyChanged("DiscountPrice");
			}
		}
        
        public int? BreakfastNum
		{
			get
			{
				return _breakfast_num;
			}
			set
			{
				this._isChanged |= !object.Equals(_breakfast_num, value);
				_breakfast_num = value;
				RaisePropertyChanged("BreakfastNum");
			}
		}
        
        public decimal? FirstDeposit
		{
			get
			{
				return _first_deposit;
			}
			set
			{
				this._isChanged |= !object.Equals(_first_deposit, value);
				_first_deposit = value;
				RaisePropertyChanged("FirstDeposit");
			}
		}
  		
        public bool IsChanged
        {
			get
			{
				return _isChanged;
			}
        }
        
        public bool IsDeleted
        {
			get
			{
				return _isDeleted;
			}
        }
		
		/// <summary>
		/// Same deletion behaviour as in TUReserveRoom: both flags are set, and values and
		/// listeners are left untouched.
		/// </summary>
		public void MarkAsDeleted()
		{
			_isDeleted = true;
			_isChanged = true;
		}
    }
    
    
	/// <summary>
	/// Taxi registration row with the same tracking pattern. Every string column except Remark is
	/// capped at 32 characters; Remark is capped at 512.
	/// </summary>
	[Serializable]
    public class TUTaxiRegistra : MELREVIO.Shared.BaseModel.BaseViewModel
    {
        
        private bool _isChanged;
        private bool _isDeleted;
        private long? _id;
        private string _order_no;
        private string _car_no;
        private string _name;
        private string _mobile;
        private decimal? _price;
        private DateTime? _create_time;
        private string _creater;
        private string _shift;
        private string _remark;
        
		public TUTaxiRegistra()
		{
			this._id = null;
			this._order_no = null;
			this._car_no = null;
			this._name = null;
			this._mobile = null;
			this._price = null;
			// Unlike the reservation model, CreateTime starts null here and is not stamped on
			// construction.
			this._create_time = null;
			this._creater = null;
			this._shift = null;
			this._remark = null;
		}
        
        
		public long? Id
		{
			get
			{
				return _id;
			}
			set
			{
				this._isChanged |= !object.Equals(_id, value);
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
        // Shares the 32-character cap with TUReserveRoom.OrderNo, so a value that fits one model
        // fits the other.
        if (value != null && value.Length > 32)
        {
          throw new ArgumentOutOfRangeException("Invalid value for OrderNo", value, value.ToString());
        }
				this._isChanged |= this._order_no != value;
				_order_no = value;
				RaisePropertyChanged("OrderNo");
			}
		}
		
		
		public string CarNo
		{
			get
			{
				return _car_no;
			}
			set
			{
        if (value != null && value.Length > 32)
        {
          throw new ArgumentOutOfRangeException("Invalid value for CarNo", value, value.ToString());
        }
				this._isChanged |= this._car_no != value;
				_car_no = value;
				RaisePropertyChanged("CarNo");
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
        if (value != null && value.Length > 32)
        {
          throw new ArgumentOutOfRangeException("Invalid value for Name", value, value.ToString());
        }
				this._isChanged |= this._name != value;
				_name = value;
				RaisePropertyChanged("Name");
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
        if (value != null && value.Length > 32)
        {
          throw new ArgumentOutOfRangeException("Invalid value for Mobile", value, value.ToString());
        }
				this._isChanged |= this._mobile != value;
				_mobile = value;
				RaisePropertyChanged("Mobile");
			}
		}
		
        
        public decimal? Price
		{
			get
			{
				return _price;
			}
			set
			{
				this._isChanged |= !object.Equals(_price, value);
				_price = value;
				RaisePropertyChanged("Price");
			}
		}
        
        public DateTime? CreateTime
		{
			get
			{
				return _create_time;
			}
			set
			{
				// Uses object.Equals where TUReserveRoom.CreateTime uses the lifted !=. Both treat
				// null to null as no change and compare set values by ticks.
				this._isChanged |= !object.Equals(_create_time, value);
				_create_time = value;
				RaisePropertyChanged("CreateTime");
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
        if (value != null && value.Length > 32)
        {
          throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
        }
				this._isChanged |= this._creater != value;
				_creater = value;
				RaisePropertyChanged("Creater");
			}
		}
		
		
		public string Shift
		{
			get
			{
				return _shift;
			}
			set
			{
        if (value != null && value.Length > 32)
        {
          throw new ArgumentOutOfRangeException("Invalid value for Shift", value, value.ToString());
        }
				this._isChanged |= this._shift != value;
				_shift = value;
				RaisePropertyChanged("Shift");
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
        if (value != null && value.Length > 512)
        {
          throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
        }
				this._isChanged |= this._remark != value;
				_remark = value;
				RaisePropertyChanged("Remark");
			}
		}
  		
        public bool IsChanged
        {
			get
			{
				return _isChanged;
			}
        }
        
        public bool IsDeleted
        {
			get
			{
				return _isDeleted;
			}
        }
		
		/// <summary>
		/// Sets both flags without notifying listeners. Later property sets still change values and
		/// leave IsDeleted true.
		/// </summary>
		public void MarkAsDeleted()
		{
			_isDeleted = true;
			_isChanged = true;
		}
    }
	
    
}
