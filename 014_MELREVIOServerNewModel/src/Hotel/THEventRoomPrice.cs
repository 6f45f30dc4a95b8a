/*
 * Serializable view model for an event's room price rule, holding rule, event, hotel and room-type
 * codes, a pattern number, a decimal Value and a check-in type. Setters reject strings over 32
 * characters before touching state, fold each difference into a sticky change flag, store the
 * value and call RaisePropertyChanged with the property name. MarkAsDeleted marks the record both
 * deleted and changed, and the class offers no way to clear either flag.
 */
namespace MELREVIO.Server.NewModel.Hotel
{
	using System;
	using MELREVIO.Shared.BaseModel;

	[Serializable]
	public sealed class THEventRoomPrice : BaseViewModel
	{
		#region Fileds

		/// <summary>
		/// Stays true after any real difference, so setting EventPattern from 1 to 2 and back to 1
		/// leaves it true.
		/// </summary>
		private bool _isChanged;
		private bool _isDeleted;

		private System.Nullable<Int64> _id;
		private string _event_rule_code;
		private string _event_code;
		private string _hotel_code;
		private System.Nullable<Int32> _event_pattern;
		private System.Nullable<Decimal> _value;
		private string _room_type_code;
		private System.Nullable<Int16> _check_in_type;
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="THEventRoomPrice"/> class.
		/// </summary>
		public THEventRoomPrice()
		{
			_id = null;
			_event_rule_code = null;
			_event_code = null;
			_hotel_code = null;
			_event_pattern = null;
			_value = null;
			_room_type_code = null;
			_check_in_type = null;
		}

		#endregion

		#region Properties

		public Int64? Id
		{
			get { return _id; }
			set
			{
				// Null to null is not a change, while null to a number is.
				_isChanged |= _id != value;
				_id = value;
				RaisePropertyChanged("Id");
			}
		}

		/// <summary>
		/// 优惠活动规则编码. 由当前模块隐形字段自动生成
		/// </summary>
		public string EventRuleCode
		{
			get { return _event_rule_code; }
			set
			{
                // Every string property in this class shares the 32-character limit; a longer
                // value throws before the field or flag changes, and null is accepted.
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for EventRuleCode", value, value.ToString());
                _isChanged |= _event_rule_code != value;
                _event_rule_code = value;
				RaisePropertyChanged("EventRuleCode");
			}
		}

		/// <summary>
		/// 优惠活动编码
		/// </summary>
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

		/// <summary>
		/// 客栈
		/// </summary>
		public string HotelCode
		{
			get { return _hotel_code; }
			set
			{
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
				RaisePropertyChanged("HotelCode");
			}
		}

		/// <summary>
		/// 活动模式(1-打折 2-减价  3-返现 4-特价)
		/// </summary>
		public Int32? EventPattern
		{
			get { return _event_pattern; }
			set
			{
				_isChanged |= _event_pattern != value;
				_event_pattern = value;
				RaisePropertyChanged("EventPattern");
			}
		}

		/// <summary>
		/// Stored without a range check, so zero and negative amounts are kept; decimal equality is
		/// numeric, so 0.8 and 0.80 count as the same value for the change flag.
		/// </summary>
		public Decimal? Value
		{
			get { return _value; }
			set
			{
				_isChanged |= _value != value;
				_value = value;
				RaisePropertyChanged("Value");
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

		public bool IsChanged
		{
			get { return _isChanged; }
		}

		public bool IsDeleted
		{
			get { return _isDeleted; }
		}

		/// <summary>
		/// Sets both flags while every field keeps its value.
		/// </summary>
		public void MarkAsDeleted()
		{
			_isDeleted = true;
			_isChanged = true;
		}

		#endregion Properties
	}
}
