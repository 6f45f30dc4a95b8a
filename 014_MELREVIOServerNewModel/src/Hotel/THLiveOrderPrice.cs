// 补写：首次提交缺少此类（MELREVIO.Server.NewModel.Hotel.THLiveOrderPrice，在住订单每日房价），
// 按调用方（022 IOrderPriceService/IRRoomService/IHotelService/IUOrderService、041、003、015、019、051、053）用到的成员写出，
// 照它的姊妹行 THReserveOrderPrice（预订每日房价）。
namespace MELREVIO.Server.NewModel.Hotel
{
	using System;
	using MELREVIO.Shared.BaseModel;

	/// <summary>
	/// 在住订单的每日房价: every setter ORs into _isChanged. Unlike THReserveOrderPrice the callers
	/// also set IsChanged themselves (to mark or unmark a day whose price was edited).
	/// </summary>
	[Serializable]
	public class THLiveOrderPrice : BaseViewModel
	{
		#region Fileds

		/// <summary>
		/// Starts false and every setter ORs into it; unlike the other tracked rows in this folder,
		/// it can also be overwritten through IsChanged.
		/// </summary>
		private bool _isChanged;
		/// <summary>
		/// A plain long, so a new row's Id is 0 until it is set.
		/// </summary>
		private long _id;
		private string _live_order_no;
		private decimal _price;
		/// <summary>
		/// The Int16 flags accept any value; the range is never checked.
		/// </summary>
		private Int16 _is_use;
		/// <summary>
		/// The only nullable value field, so a day row can exist before its date is set.
		/// </summary>
		private DateTime? _date;
		private Int16 _check_in_type;
		private Int16 _is_hand_price;
		private Int16 _is_reserve_price;
		#endregion

		#region Properties

		public long Id
		{
			get { return _id; }
			set
			{
				_isChanged |= _id != value;
				_id = value;
				RaisePropertyChanged("Id");
			}
		}

		public string LiveOrderNo
		{
			get { return _live_order_no; }
			set
			{
				_isChanged |= _live_order_no != value;
				_live_order_no = value;
				RaisePropertyChanged("LiveOrderNo");
			}
		}

		public decimal Price
		{
			get { return _price; }
			set
			{
				// Decimal equality ignores scale, so changing 199.9 to 199.90 compares equal and
				// is not counted as a change.
				_isChanged |= _price != value;
				_price = value;
				RaisePropertyChanged("Price");
			}
		}

		public Int16 IsUse
		{
			get { return _is_use; }
			set
			{
				_isChanged |= _is_use != value;
				_is_use = value;
				RaisePropertyChanged("IsUse");
			}
		}

		public DateTime? Date
		{
			get { return _date; }
			set
			{
				_isChanged |= _date != value;
				_date = value;
				RaisePropertyChanged("Date");
			}
		}

		public Int16 CheckInType
		{
			get { return _check_in_type; }
			set
			{
				_isChanged |= _check_in_type != value;
				_check_in_type = value;
				RaisePropertyChanged("CheckInType");
			}
		}

		public Int16 IsHandPrice
		{
			get { return _is_hand_price; }
			set
			{
				_isChanged |= _is_hand_price != value;
				_is_hand_price = value;
				RaisePropertyChanged("IsHandPrice");
			}
		}

		public Int16 IsReservePrice
		{
			get { return _is_reserve_price; }
			set
			{
				_isChanged |= _is_reserve_price != value;
				_is_reserve_price = value;
				RaisePropertyChanged("IsReservePrice");
			}
		}

		public bool IsChanged
		{
			get { return _isChanged; }
			// Assigning here overwrites the flag outright, in either direction, and, unlike the
			// other setters, raises no notification.
			set { _isChanged = value; }
		}

		#endregion
	}
}
