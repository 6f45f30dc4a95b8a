/*
 * Holds one member-card consumption line: who spent, on which card, hotel, room and order, when,
 * on what project, how much and how it was settled, plus invoice, reversal and gift markers. Most
 * setters compare the new value with the stored one, OR any difference into a single change flag,
 * and then raise a notification whatever the outcome. Source and Remark are exceptions, because
 * they only store the value. MarkAsDeleted sets the deleted and changed flags together, and no
 * member clears either flag. The class is not sealed, so it can be derived from.
 */
using MELREVIO.Server.Models;
using System;

namespace MELREVIO.Server.Models.Member
{
	[Serializable]
	public class TMemberCardConsume : MELREVIO.Shared.BaseModel.BaseViewModel
	{
		#region Private Fields
		private Boolean _isChanged;
		private Boolean _isDeleted;
		private DateTime? _consume_time;
		private String _card_no;
		private String _memberType_code;
		private String _member_name;
		private String _room_no;
		private String _order_no;
		private String _consume_name;
		private String _project_name;
		/// <summary>
		/// _money and _member_payment are separate values, and no setter derives one from the
		/// other.
		/// </summary>
		private Decimal? _money;
		private short? _red;
		private String _hotelcode;
		private String _hotelname;
		private Boolean _flag;
		private Boolean _isBeInvoice;
		private String _creater;
		private DateTime? _checkin_time;
		private DateTime? _out_time;
		private string _source;
		private string _remark;
		private string _salesman;
		private string _site_name;
		private Boolean _isAdditional;
		private short? _cash_out;
		private decimal? _member_payment;
		#endregion

		#region Constructors
		/// <summary>
		/// Every field is already null or false before this body runs, because the CLR zeroes
		/// fields. _order_no and _isAdditional are not listed here, so they also start null and
		/// false.
		/// </summary>
		public TMemberCardConsume()
		{
			_consume_time = null;
			_memberType_code = null;
			_consume_name = null;
			_room_no = null;
			_card_no = null;
			_consume_name = null;
			_project_name = null;
			_money = null;
			_member_name = null;
			_red = null;
			_hotelcode = null;
			_hotelname = null;
			_flag = false;
			_isBeInvoice = false;
			_creater = null;
			_checkin_time = null;
			_out_time = null;
			_source = null;
			_remark = null;
			_salesman = null;
			_site_name = null;
			_cash_out = null;
			_member_payment = null;
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// MemberPayment, CashOut, SiteName, SalesMan and Creater raise PropertyChanged and
		/// set the change flag when their value differs.
		/// </summary>
		public decimal? MemberPayment
		{
			get { return _member_payment; }
			set {
				_isChanged |= _member_payment != value;
				_member_payment = value;
				RaisePropertyChanged("MemberPayment");
			}
		}

		/// <summary>
		/// CashOut is a nullable short, so null and 0 are distinct, and changing 0 to null marks
		/// the record changed.
		/// </summary>
		public short? CashOut
		{
			get { return _cash_out; }
			set
			{
				_isChanged |= _cash_out != value;
				_cash_out = value;
				RaisePropertyChanged("CashOut");
			}
		}

		/// <summary>
		/// Unlike the coded fields below, SiteName, SalesMan and Creater take strings of any
		/// length.
		/// </summary>
		public String SiteName
		{
			get
			{
				return _site_name;
			}
			set
			{
				_isChanged |= _site_name != value;
				_site_name = value;
				RaisePropertyChanged("SiteName");
			}
		}

		public String SalesMan
		{
			get
			{
				return _salesman;
			}
			set
			{
				_isChanged |= _salesman != value;
				_salesman = value;
				RaisePropertyChanged("SalesMan");
			}
		}
		public String Creater
		{
			get
			{
				return _creater;
			}
			set
			{
				_isChanged |= _creater != value;
				_creater = value;
				RaisePropertyChanged("Creater");
			}
		}
		/// <summary>
		/// 交易金额
		/// </summary>
		public Decimal? Money
		{
			get
			{
				return _money;
			}
			set
			{
				// Decimal equality ignores scale, so replacing 10.0 with 10.00 does not set the
				// change flag.
				_isChanged |= _money != value;
				_money = value;
				RaisePropertyChanged("Money");
			}
		}
		/// <summary>
		/// 会员名称
		/// </summary>
		public String MemberName
		{
			get
			{
				return _member_name;
			}
			set
			{
				// MemberName, HotelCode, HotelName, ProjectName, OrderNo, CardNo, MemberTypeCode,
				// ConsumeName and RoomNo all cap at 32 characters. A 33-character value throws and
				// leaves the field, the flag and the notification untouched.
				if (value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for MemberName", value, value.ToString());
				}
				_isChanged |= _member_name != value;
				_member_name = value;
				RaisePropertyChanged("MemberName");
			}
		}
		/// <summary>
		/// 酒店编码
		/// </summary>
		public String HotelCode
		{
			get
			{
				return _hotelcode;
			}
			set
			{
				if (value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
				}
				_isChanged |= _hotelcode != value;
				_hotelcode = value;
				RaisePropertyChanged("HotelCode");
			}
		}
		/// <summary>
		/// 酒店名称
		/// </summary>
		public String HotelName
		{
			get
			{
				return _hotelname;
			}
			set
			{
				if (value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for HotelName", value, value.ToString());
				}
				_isChanged |= _hotelname != value;
				_hotelname = value;
				RaisePropertyChanged("HotelName");
			}
		}
		/// <summary>
		/// 消费项目名称
		/// </summary>
		public String ProjectName
		{
			get
			{
				return _project_name;
			}
			set
			{
				if (value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for ProjectName", value, value.ToString());
				}
				_isChanged |= _project_name != value;
				_project_name = value;
				RaisePropertyChanged("ProjectName");
			}
		}
		/// <summary>
		/// 订单号
		/// </summary>
		public String OrderNo
		{
			get
			{
				return _order_no;
			}
			set
			{
				if (value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for OrderNo", value, value.ToString());
				}
				_isChanged |= _order_no != value;
				_order_no = value;
				RaisePropertyChanged("OrderNo");
			}
		}
		/// <summary>
		/// 会员卡号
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
				// No ordering check ties ConsumeTime, CheckInTime and OutTime together, so any
				// combination, including OutTime before CheckInTime, is stored as given.
				_isChanged |= _consume_time != value;
				_consume_time = value;
				RaisePropertyChanged("ConsumeTime");
			}
		}


		//checkin_time
		public DateTime? CheckInTime
		{
			get
			{
				return _checkin_time;
			}
			set
			{
				_isChanged |= _checkin_time != value;
				_checkin_time = value;
				RaisePropertyChanged("CheckInTime");
			}
		}

		//out_time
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
		
		/// <summary>
		/// 会员类型
		/// </summary>
		public String MemberTypeCode
		{
			get
			{
				return _memberType_code;
			}
			set
			{
				if (value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for MemberTypeCode", value, value.ToString());
				}
				_isChanged |= _memberType_code != value;
				_memberType_code = value;
				RaisePropertyChanged("MemberTypeCode");
			}
		}
		/// <summary>
		/// 消费名称编码
		/// </summary>
		public String ConsumeName
		{
			get
			{
				return _consume_name;
			}
			set
			{
				if (value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for ConsumeName", value, value.ToString());
				}
				_isChanged |= _consume_name != value;
				_consume_name = value;
				RaisePropertyChanged("ConsumeName");
			}
		}
		public String RoomNo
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

		/// <summary>
		/// 冲红俩家联系人的返回值、冲红返回评价编码
		/// </summary>
		public short? Red
		{
			get
			{
				return _red;
			}
			set
			{
				// Red has no range check, so any short value, or null, is accepted.
				_isChanged |= _red != value;
				_red = value;
				RaisePropertyChanged("Red");
			}
		}
		/// <summary>
		/// 冲红返回的标签
		/// 
		/// 标签标示这条消费记录是主冲红记录 还是 被冲红记录
		/// 
		/// 主冲红记录 - 冲红时，标识为1的记录为主冲红记录
		/// 主冲红记录 - 非冲红时，标识为0
		/// 
		/// 被冲红记录 - 当消费记录被冲红时，Flag为1
		/// 主记录未冲红前 Flag 为0
		/// </summary>
		public Boolean Flag
		{
			get
			{
				return _flag;
			}
			set
			{
				// Flag is a plain bool that defaults to false, so it cannot express "unknown".
				// Assigning false to a new record does not mark it changed.
				_isChanged |= _flag != value;
				_flag = value;
				RaisePropertyChanged("Flag");
			}
		}
		/// <summary>
		/// 是否开发票0：未开，1已开
		/// </summary>
		public Boolean IsBeInvoice
		{
			get
			{
				return _isBeInvoice;
			}
			set
			{
				// IsBeInvoice also starts false, and only a switch to true, or back again, sets
				// the change flag.
				_isChanged |= _isBeInvoice != value;
				_isBeInvoice = value;
				RaisePropertyChanged("IsBeInvoice");
			}
		}
		/// <summary>
		/// 是否赠送项目：0 否， 1是赠送
		/// </summary>
		public Boolean IsAdditional
		{
			get
			{
				return _isAdditional;
			}
			set
			{
				_isChanged |= _isAdditional != value;
				_isAdditional = value;
				RaisePropertyChanged("IsAdditional");
			}
		}

		#endregion

		#region Utility Properties
		/// <summary>
		/// This is a read-only view of the shared flag. It is true after the first differing
		/// assignment through a tracked setter, or after MarkAsDeleted, and is never false again.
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

		public String Source
		{
			get
			{
				return _source;
			}
			set
			{
			    // Assignments here bypass change tracking and notification. An object whose only
			    // edit is to Source or Remark therefore still reports IsChanged as false.
			    _source = value;
			}
		}

		public String Remark
		{
			get
			{
				return _remark;
			}
			set
			{
				_remark = value;
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Forces IsChanged true even when no property differed; the data fields are left as they
		/// were.
		/// </summary>
		public void MarkAsDeleted()
		{
			_isDeleted = true;
			_isChanged = true;
		}
		#endregion
	}
}
