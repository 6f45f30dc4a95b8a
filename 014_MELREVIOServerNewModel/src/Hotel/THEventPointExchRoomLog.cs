/*
 * Holds one record of a points-for-room exchange under an event as a serializable view model, with
 * codes, names, counts, times and a price. Each data setter follows the same path. It rejects an
 * over-long string where a limit exists, folds a difference test into a sticky change flag, stores
 * the value and then calls RaisePropertyChanged with the property name. Callers read the private
 * flags through IsChanged and IsDeleted, and the class itself offers no way to clear either flag
 * once set.
 */
namespace MELREVIO.Server.NewModel.Hotel
{
	using System;
	using MELREVIO.Shared.BaseModel;

	[Serializable]
	public sealed class THEventPointExchRoomLog : BaseViewModel
	{
		#region Fileds

		/// <summary>
		/// Sticky dirty flag: a setter turns it on whenever it sees a different value, and no
		/// setter turns it off, so setting HotelCode from A to B and back to A still leaves it
		/// true.
		/// </summary>
		private bool _isChanged;
		/// <summary>
		/// Starts false by default and is turned on only by MarkAsDeleted.
		/// </summary>
		private bool _isDeleted;

		private System.Nullable<Int64> _id;
		private string _hotel_code;
		private string _event_code;
		private System.Nullable<Int32> _use_points;
		private string _room_type_title;
		private System.Nullable<Int16> _exch_room_num;
		private System.Nullable<Int16> _day_num;
		private string _hotel_name;
		private string _operator;
		private string _room_type_code;
		private string _event_name;
		private System.Nullable<Int16> _check_in_type;
		private System.Nullable<DateTime> _in_time;
		private System.Nullable<DateTime> _exch_time;
		private string _acc_no;
		private string _vip_name;
        private System.Nullable<Decimal> _room_price;
        private string _card_no;
        private System.Nullable<DateTime> _exch_begin_time;
        private System.Nullable<DateTime> _exch_end_time;
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="THEventPointExchRoomLog"/> class.
		/// </summary>
		public THEventPointExchRoomLog()
		{
			// Starts every data field unset while the two flags keep their default false, so
			// assigning null to a fresh property later is not a difference and does not mark the
			// record changed.
			_id = null;
			_hotel_code = null;
			_event_code = null;
			_use_points = null;
			_room_type_title = null;
			_exch_room_num = null;
			_day_num = null;
			_hotel_name = null;
			_operator = null;
			_room_type_code = null;
			_event_name = null;
			_check_in_type = null;
			_in_time = null;
			_exch_time = null;
			_acc_no = null;
			_vip_name = null;
            _room_price = null;
            _card_no = null;
            _exch_begin_time = null;
            _exch_end_time = null;
		}

		#endregion

		#region Properties

		public Int64? Id
		{
			get { return _id; }
			set
			{
				// Lifted comparison on Int64?: null against null gives false and leaves the flag
				// as it was, while null against 5 gives true; because of the |= an equal
				// assignment never clears an earlier change.
				_isChanged |= _id != value;
				_id = value;
				// The notification call is made on every assignment, even when the value is the
				// same as before.
				RaisePropertyChanged("Id");
			}
		}

		public string HotelCode
		{
			get { return _hotel_code; }
			set
			{
                // The length check runs before any state change, so a rejected value leaves both
                // the field and the change flag untouched; null passes, 32 characters pass and 33
                // throw.
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                // String != compares by content, so assigning an equal string built elsewhere does
                // not mark the record changed.
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
				RaisePropertyChanged("HotelCode");
			}
		}

		public string EventCode
		{
			get { return _event_code; }
			set
			{
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for EventCode", value, value.ToString());
                _isChanged |= _event_code != value;
                _event_code = value;
				RaisePropertyChanged("EventCode");
			}
		}

		public Int32? UsePoints
		{
			get { return _use_points; }
			set
			{
				_isChanged |= _use_points != value;
				_use_points = value;
				RaisePropertyChanged("UsePoints");
			}
		}

		public string RoomTypeTitle
		{
			get { return _room_type_title; }
			set
			{
                // RoomTypeTitle, HotelName and EventName allow up to 128 characters, while the
                // code fields, Operator, AccNo and VipName stop at 32.
                if (value != null && value.Length > 128)
                    throw new ArgumentOutOfRangeException("Invalid value for RoomTypeTitle", value, value.ToString());
                _isChanged |= _room_type_title != value;
                _room_type_title = value;
				RaisePropertyChanged("RoomTypeTitle");
			}
		}

		public Int16? ExchRoomNum
		{
			get { return _exch_room_num; }
			set
			{
				_isChanged |= _exch_room_num != value;
				_exch_room_num = value;
				RaisePropertyChanged("ExchRoomNum");
			}
		}

		public Int16? DayNum
		{
			get { return _day_num; }
			set
			{
				_isChanged |= _day_num != value;
				_day_num = value;
				RaisePropertyChanged("DayNum");
			}
		}

		public string HotelName
		{
			get { return _hotel_name; }
			set
			{
                if (value != null && value.Length > 128)
                    throw new ArgumentOutOfRangeException("Invalid value for HotelName", value, value.ToString());
                _isChanged |= _hotel_name != value;
                _hotel_name = value;
				RaisePropertyChanged("HotelName");
			}
		}

		public string Operator
		{
			get { return _operator; }
			set
			{
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for Operator", value, value.ToString());
                _isChanged |= _operator != value;
                _operator = value;
				RaisePropertyChanged("Operator");
			}
		}

		public string RoomTypeCode
		{
			get { return _room_type_code; }
			set
			{
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for RoomTypeCode", value, value.ToString());
                _isChanged |= _room_type_code != value;
                _room_type_code = value;
				RaisePropertyChanged("RoomTypeCode");
			}
		}

		public string EventName
		{
			get { return _event_name; }
			set
			{
                if (value != null && value.Length > 128)
                    throw new ArgumentOutOfRangeException("Invalid value for EventName", value, value.ToString());
                _isChanged |= _event_name != value;
                _event_name = value;
				RaisePropertyChanged("EventName");
			}
		}

		public Int16? CheckInType
		{
			get { return _check_in_type; }
			set
			{
				_isChanged |= _check_in_type != value;
				_check_in_type = value;
				RaisePropertyChanged("CheckInType");
			}
		}

		public DateTime? ExchTime
		{
			get { return _exch_time; }
			set
			{
				_isChanged |= _exch_time != value;
				_exch_time = value;
				RaisePropertyChanged("ExchTime");
			}
		}

		public DateTime? InTime
		{
			get { return _in_time; }
			set
			{
				_isChanged |= _in_time != value;
				_in_time = value;
				RaisePropertyChanged("InTime");
			}
		}

		public string AccNo
		{
			get { return _acc_no; }
			set
			{
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for AccNo", value, value.ToString());
                _isChanged |= _acc_no != value;
                _acc_no = value;
				RaisePropertyChanged("AccNo");
			}
		}

		public string VipName
		{
			get { return _vip_name; }
			set
			{
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for VipName", value, value.ToString());
                _isChanged |= _vip_name != value;
                _vip_name = value;
				RaisePropertyChanged("VipName");
			}
		}

		/// <summary>
		/// 房价
		/// </summary>
		public Decimal? RoomPrice
		{
			get { return _room_price; }
			set
			{
				// Decimal equality is numeric, so changing 100.0 to 100.00 does not set the change
				// flag even though the scale differs.
				_isChanged |= _room_price != value;
				_room_price = value;
				RaisePropertyChanged("RoomPrice");
			}
		}

		public string CardNo
		{
			get { return _card_no; }
			set
			{
				// This setter has no length check, so any string, including null, is stored.
				_isChanged |= _card_no != value;
				_card_no = value;
				RaisePropertyChanged("CardNo");
			}
		}

		public DateTime? ExchBeginTime
		{
			get { return _exch_begin_time; }
			set
			{
				_isChanged |= _exch_begin_time != value;
				_exch_begin_time = value;
				RaisePropertyChanged("ExchBeginTime");
			}
		}

		public DateTime? ExchEndTime
		{
			get { return _exch_end_time; }
			set
			{
				_isChanged |= _exch_end_time != value;
				_exch_end_time = value;
				RaisePropertyChanged("ExchEndTime");
			}
		}

		/// <summary>
		/// True once any setter has seen a differing value or MarkAsDeleted has run, and it stays
		/// true for the rest of the instance's life.
		/// </summary>
		public bool IsChanged
		{
			get { return _isChanged; }
		}

		public bool IsDeleted
		{
			get { return _isDeleted; }
		}

		/// <summary>
		/// Deletion is recorded as a pair of flags rather than by clearing data, so every field
		/// keeps its value and the record also reports IsChanged true.
		/// </summary>
		public void MarkAsDeleted()
		{
			_isDeleted = true;
			_isChanged = true;
		}

		#endregion Properties
	}
}
