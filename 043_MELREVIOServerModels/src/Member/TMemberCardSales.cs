/*
 * Holds one member-card sales record: the card and its type, the buyer's name and phone, the
 * seller, selling place and date, the partner agreement number, check-in standard, stay nights and
 * fee totals. It follows the same tracking pattern as the other member models: each setter ORs an
 * inequality test into one change flag and raises a notification on every assignment. All eight
 * string properties cap at 32 characters and throw before storing anything longer. MarkAsDeleted
 * sets the deleted and changed flags, and nothing resets them.
 */
using System;

namespace MELREVIO.Server.Models.Member
{
	[Serializable]
	public class TMemberCardSales: MELREVIO.Shared.BaseModel.BaseViewModel
	{
		#region Private Fields
		private Boolean _isChanged;
		private Boolean _isDeleted;
		private DateTime? _consume_time;
		private String _salesman;
		private String _card_no;
		/// <summary>
		/// _nights is a float rather than a decimal, so fractional nights such as 0.5 are allowed
		/// and comparisons follow floating-point rules.
		/// </summary>
		private float? _nights;
		private Decimal? _room_fee;
		private Decimal? _other_fee;
		private Decimal? _sum_money;
		private String _member_name;
		private String _tel;
		private String _card_type;
		private DateTime? _sell_Date;
		private String _sell_place;
		private String _checkin_standard;
		private String _acc_no;
		#endregion

		#region Constructors
		public TMemberCardSales()
		{
			_card_no = null;
			_card_type = null;
			_consume_time = null;
			_member_name = null;
			_nights = null;
			_other_fee = null;
			_room_fee = null;
			_salesman = null;
			_sell_Date = null;
			_sell_place = null;
			_sum_money = null;
			_tel = null;
			_checkin_standard = null;
			_acc_no = null;
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// 房晚数
		/// </summary>
		public float? Nights
		{
			get
			{
				return _nights;
			}
			set
			{
				// Float equality: NaN never equals itself, so assigning NaN over NaN still sets
				// the change flag, while 1.5 over 1.5 does not.
				_isChanged |= _nights != value;
				_nights = value;
				RaisePropertyChanged("Nights");
			}
		}
		/// <summary>
		/// 房费
		/// </summary>
		public Decimal? RoomFee
		{
			get
			{
				return _room_fee;
			}
			set
			{
				_isChanged |= _room_fee != value;
				_room_fee = value;
				RaisePropertyChanged("RoomFee");
			}
		}
		/// <summary>
		/// 其他费用
		/// </summary>
		public Decimal? OtherFee
		{
			get
			{
				return _other_fee;
			}
			set
			{
				_isChanged |= _other_fee != value;
				_other_fee = value;
				RaisePropertyChanged("OtherFee");
			}
		}
		/// <summary>
		/// 总金额
		/// </summary>
		public Decimal? SumMoney
		{
			get
			{
				return _sum_money;
			}
			set
			{
				// SumMoney is stored independently. Setting RoomFee to 300 and OtherFee to 50
				// leaves SumMoney at whatever was last assigned, not 350.
				_isChanged |= _sum_money != value;
				_sum_money = value;
				RaisePropertyChanged("SumMoney");
			}
		}
		/// <summary>
		/// 销售人员
		/// </summary>
		public String SalesMan
		{
			get
			{
				return _salesman;
			}
			set
			{
				// A 33-character name throws before assignment, so the previous salesman, the
				// change flag and any listeners stay as they were. Null and empty values are
				// accepted.
				if (value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for SalesMan", value, value.ToString());
				}
				_isChanged |= _salesman != value;
				_salesman = value;
				RaisePropertyChanged("SalesMan");
			}
		}
		/// <summary>
		/// 卡号
		/// </summary>
		public String CardNo
		{
			get
			{
				return _card_no;
			}
			set
			{
				if (value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for CardNo", value, value.ToString());
				}
				_isChanged |= _card_no != value;
				_card_no = value;
				RaisePropertyChanged("CardNo");
			}
		}
		
		
		/// <summary>
		/// 合作单位协议号
		/// </summary>
		public String AccNo
		{
			get
			{
				return _acc_no;
			}
			set
			{
				if (value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for AccNo", value, value.ToString());
				}
				_isChanged |= _acc_no != value;
				_acc_no = value;
				RaisePropertyChanged("AccNo");
			}
		}

		/// <summary>
		/// 卡种
		/// </summary>
		public String CardType
		{
			get
			{
				return _card_type;
			}
			set
			{
				if (value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for CardType", value, value.ToString());
				}
				_isChanged |= _card_type != value;
				_card_type = value;
				RaisePropertyChanged("CardType");
			}
		}
		/// <summary>
		/// 会员姓名
		/// </summary>
		public String MemberName
		{
			get
			{
				return _member_name;
			}
			set
			{
				if (value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for MemberValue", value, value.ToString());
				}
				_isChanged |= _member_name != value;
				_member_name = value;
				RaisePropertyChanged("MemberName");
			}
		}
		/// <summary>
		/// 电话号码
		/// </summary>
		public String Tel
		{
			get
			{
				return _tel;
			}
			set
			{
				// Tel is kept as text, so leading zeros and symbols are preserved. Only the
				// 32-character length is checked, not the format.
				if (value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Tel", value, value.ToString());
				}
				_isChanged |= _tel != value;
				_tel = value;
				RaisePropertyChanged("Tel");
			}
		}
		/// <summary>
		/// 入住标准
		/// </summary>
		public String CheckinStandard
		{
			get
			{
				return _checkin_standard;
			}
			set
			{
				if (value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for CheckinStandard", value, value.ToString());
				}
				_isChanged |= _checkin_standard != value;
				_checkin_standard = value;
				RaisePropertyChanged("CheckinStandard");
			}
		}
		/// <summary>
		/// 办卡地点
		/// </summary>
		public String SellPlace
		{
			get
			{
				return _sell_place;
			}
			set
			{
				if (value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for SellPlace", value, value.ToString());
				}
				_isChanged |= _sell_place != value;
				_sell_place = value;
				RaisePropertyChanged("SellPlace");
			}
		}
		/// <summary>
		/// 办卡日期
		/// </summary>
		public DateTime? SellDate
		{
			get
			{
				return _sell_Date;
			}
			set
			{
				// SellDate and ConsumeTime are independent, and nothing requires the sale to come
				// before the consumption.
				_isChanged |= _sell_Date != value;
				_sell_Date = value;
				RaisePropertyChanged("SellDate");
			}
		}
		/// <summary>
		/// 消费时间
		/// </summary>
		public DateTime? ConsumeTime
		{
			get
			{
				return _consume_time;
			}
			set
			{
				_isChanged |= _consume_time != value;
				_consume_time = value;
				RaisePropertyChanged("ConsumeTime");
			}
		}
		#endregion

		#region Utility Properties
		/// <summary>
		/// The flag stays true once any tracked setter has seen a different value, even if the
		/// original is later restored: 100 to 120 and back to 100 still reports changed.
		/// </summary>
		public Boolean IsChanged
		{
			get
			{
				return _isChanged;
			}
		}

		public Boolean IsDeleted
		{
			get
			{
				return _isDeleted;
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Marks the record for deletion without clearing any data; IsDeleted then stays true for
		/// the object's lifetime.
		/// </summary>
		public void MarkAsDeleted()
		{
			_isDeleted = true;
			_isChanged = true;
		}
		#endregion
	}
}
