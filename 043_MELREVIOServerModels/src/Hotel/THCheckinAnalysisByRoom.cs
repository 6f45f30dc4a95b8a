/*
 * Holds per-room check-in analysis figures for a hotel: a date and a begin/end time window, room
 * type, code and number, room and other prices, a count, a short state, a room count and a rent
 * rate. Setters follow the tracked pattern. The four code and number strings have a 32-character
 * cap checked first, then a value-difference test is OR-ed into a sticky change flag, and finally
 * the value is stored and the name is notified. MarkAsDeleted sets both flags.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    public sealed class THCheckinAnalysisByRoom : BaseViewModel
    {
        #region 内部状态声明
        /// <summary>
        /// Sticky: setters only OR into it, so a change is never undone by assigning the old value
        /// back.
        /// </summary>
        private bool _isChanged = false;
        private bool _isDeleted = false;
        #endregion
        
		#region Primitive Properties

		private Nullable<long> _id; 
		private string _hotel_code; 
		private Nullable<System.DateTime> _date; 
		private Nullable<System.DateTime> _begintime; 
		private Nullable<System.DateTime> _endtime; 
		private string _room_type_code; 
		private string _room_code; 
		private string _room_no; 
		private Nullable<decimal> _roomPrice; 
		private Nullable<decimal> _otherPrice; 
		private Nullable<double> _num; 
		private Nullable<short> _state; 
		private Nullable<int> _room_num; 
		private Nullable<decimal> _rent_rate;
        /// <summary>
        /// The constructor does not assign RoomTypeTitle, but as a string field it still starts as
        /// null. Its setter has no length cap.
        /// </summary>
        private string _room_type_title;
		public THCheckinAnalysisByRoom()
		{
			this._id = null;			
			this._hotel_code = null;
			this._date = null;
			this._begintime = null;
			this._endtime = null;
			this._room_type_code = null;
			this._room_code = null;
			this._room_no = null;
			this._roomPrice = null;
			this._otherPrice = null;
			this._num = null;
			this._state = null;
			this._room_num = null;
			this._rent_rate = null;				
			
        }
		public Nullable<long> Id
		{
			get
			{
				return _id;
			}
			set
			{
				_isChanged |= _id != value;
				_id = value;
				RaisePropertyChanged("Id");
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
			    // The 32-character cap here is shared by RoomTypeCode, RoomCode and RoomNo. A
			    // 33-character value throws before any state changes.
			    if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
 		        }
				_isChanged |= _hotel_code != value;
				_hotel_code = value;
				RaisePropertyChanged("HotelCode");
			}
		}
		public Nullable<System.DateTime> Date
		{
			get
			{
				return _date;
			}
			set
			{
				_isChanged |= _date != value;
				_date = value;
				RaisePropertyChanged("Date");
			}
		}
		public Nullable<System.DateTime> Begintime
		{
			get
			{
				return _begintime;
			}
			set
			{
				// Begintime and Endtime are independent; no setter checks that the end is after
				// the begin.
				_isChanged |= _begintime != value;
				_begintime = value;
				RaisePropertyChanged("Begintime");
			}
		}
		public Nullable<System.DateTime> Endtime
		{
			get
			{
				return _endtime;
			}
			set
			{
				_isChanged |= _endtime != value;
				_endtime = value;
				RaisePropertyChanged("Endtime");
			}
		}
		public string RoomTypeCode
		{
			get
			{
				return _room_type_code;
			}
			set
			{
			    if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for RoomTypeCode", value, value.ToString());
 		        }
				_isChanged |= _room_type_code != value;
				_room_type_code = value;
				RaisePropertyChanged("RoomTypeCode");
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
				_isChanged |= _room_code != value;
				_room_code = value;
				RaisePropertyChanged("RoomCode");
			}
		}
		public string RoomNo
		{
			get
			{
				return _room_no;
			}
			set
			{
			    if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for RoomNo", value, value.ToString());
 		        }
				_isChanged |= _room_no != value;
				_room_no = value;
				RaisePropertyChanged("RoomNo");
			}
		}
		public Nullable<decimal> RoomPrice
		{
			get
			{
				return _roomPrice;
			}
			set
			{
				_isChanged |= _roomPrice != value;
				_roomPrice = value;
				RaisePropertyChanged("RoomPrice");
			}
		}
		public Nullable<decimal> OtherPrice
		{
			get
			{
				return _otherPrice;
			}
			set
			{
				_isChanged |= _otherPrice != value;
				_otherPrice = value;
				RaisePropertyChanged("OtherPrice");
			}
		}
		public Nullable<double> Num
		{
			get
			{
				return _num;
			}
			set
			{
				// Num is a nullable double, so the comparison is exact floating-point equality.
				// Storing 0.1 + 0.2 and then assigning 0.3 counts as a change, and assigning NaN
				// over NaN always sets the flag.
				_isChanged |= _num != value;
				_num = value;
				RaisePropertyChanged("Num");
			}
		}
		public Nullable<short> State
		{
			get
			{
				return _state;
			}
			set
			{
				_isChanged |= _state != value;
				_state = value;
				RaisePropertyChanged("State");
			}
		}
		public Nullable<int> RoomNum
		{
			get
			{
				return _room_num;
			}
			set
			{
				_isChanged |= _room_num != value;
				_room_num = value;
				RaisePropertyChanged("RoomNum");
			}
		}
		public Nullable<decimal> RentRate
		{
			get
			{
				return _rent_rate;
			}
			set
			{
				// RentRate has no range check, so any decimal, including values above 1 or below
				// 0, is stored.
				_isChanged |= _rent_rate != value;
				_rent_rate = value;
				RaisePropertyChanged("RentRate");
			}
		}
        public string RoomTypeTitle
		{
			get
			{
				return _room_type_title;
			}
			set
			{				
				_isChanged |= _room_type_title != value;
				_room_type_title = value;
				RaisePropertyChanged("RoomTypeTitle");
			}
		}

		#endregion
		public void MarkAsDeleted()
		{
			// Sets the same two flags as the other tracked models, in the opposite order; the
			// effect is identical.
			_isChanged = true;
			_isDeleted = true;
		}
    }
}
