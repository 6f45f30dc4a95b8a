// 补写：首次提交缺少此类（MELREVIO.Server.Models.User.TUOrderRela，订单关系：主单/联房/团队），按调用方（022 各契约、041 UserConnect/HotelConnect、
// 003、008、019、039、050、051、052、053 等）用到的成员写出；015 的 Model.OrderRelaModel 与 Model.UserModels.OrderQueryModel
// 派生自它，并带上订单本身（UOrder）。
namespace MELREVIO.Server.Models.User
{
	using System;
	using MELREVIO.Shared.BaseModel;

	/// <summary>
	/// 订单关系: setters record changes in _isChanged and raise a property-change notification.
	/// CreateBeginTime/CreateEndTime and the Where* members are search conditions only and do not
	/// count as changes.
	/// </summary>
	[Serializable]
	public class TUOrderRela : BaseViewModel
	{
		#region Fileds

		/// <summary>
		/// _isChanged only collects changes to the stored fields from Id through CreateTime; the
		/// search-condition and invoice members below write their fields directly and never touch
		/// it.
		/// </summary>
		private bool _isChanged;
		/// <summary>
		/// The class declares no constructor, so every field starts null and IsChanged starts
		/// false.
		/// </summary>
		private System.Nullable<Int64> _id;
		private string _order_no;
		private string _hotelcode;
		private string _rela_code;
		private string _related_order_no;
		private string _main_mark;
		private string _group_mark;
		private string _in_state;
		private string _invoic_state;
		private string _name;
		private string _roomn;
		private string _standard_type;
		private string _standard;
		private string _market_type;
		private string _order_type;
		private string _source;
		private string _guest_source;
		private string _customer;
		private string _sales_man;
		private string _go_why;
		private string _ledger;
		private string _third_order_no;
		private string _o_t_a_no;
		private System.Nullable<Single> _nights;
		private System.Nullable<Decimal> _ff;
		private System.Nullable<DateTime> _create_time;
		private System.Nullable<DateTime> _create_begin_time;
		private System.Nullable<DateTime> _create_end_time;
		private System.Nullable<DateTime> _where_begin_time;
		private System.Nullable<DateTime> _where_end_time;
		private System.Nullable<DateTime> _where_check_in_time;
		private System.Nullable<DateTime> _where_check_in_time2;
		private System.Nullable<DateTime> _where_due_check_out_time;
		private System.Nullable<DateTime> _where_due_check_out_time2;
		private System.Nullable<DateTime> _where_out_time;
		private System.Nullable<DateTime> _where_out_time2;
		private string _where_condition;
		private System.Nullable<DateTime> _invoic_time;
		private string _invoic_shift;
		private string _invoic_creater;
		private System.Nullable<Int16> _roomprice_secrecy;
		#endregion

		#region Properties

		/// <summary>
		/// Setters compare before assigning so the flag sees the old value; after the assignment
		/// the two would always be equal.
		/// </summary>
		public System.Nullable<Int64> Id
		{
			get { return _id; }
			set
			{
				_isChanged |= _id != value;
				_id = value;
				RaisePropertyChanged("Id");
			}
		}

		/// <summary>
		/// OrderNo compares ordinally, so a change of letter case alone marks the row changed.
		/// </summary>
		public string OrderNo
		{
			get { return _order_no; }
			set
			{
				_isChanged |= _order_no != value;
				_order_no = value;
				RaisePropertyChanged("OrderNo");
			}
		}

		public string Hotelcode
		{
			get { return _hotelcode; }
			set
			{
				_isChanged |= _hotelcode != value;
				_hotelcode = value;
				RaisePropertyChanged("Hotelcode");
			}
		}

		public string RelaCode
		{
			get { return _rela_code; }
			set
			{
				_isChanged |= _rela_code != value;
				_rela_code = value;
				RaisePropertyChanged("RelaCode");
			}
		}

		/// <summary>
		/// OrderNo and RelatedOrderNo are stored independently; the class does not check that they
		/// differ or that either is non-empty.
		/// </summary>
		public string RelatedOrderNo
		{
			get { return _related_order_no; }
			set
			{
				_isChanged |= _related_order_no != value;
				_related_order_no = value;
				RaisePropertyChanged("RelatedOrderNo");
			}
		}

		/// <summary>
		/// MainMark and GroupMark accept any string or null; no rule across rows that share a
		/// RelaCode is enforced in this class.
		/// </summary>
		public string MainMark
		{
			get { return _main_mark; }
			set
			{
				_isChanged |= _main_mark != value;
				_main_mark = value;
				RaisePropertyChanged("MainMark");
			}
		}

		public string GroupMark
		{
			get { return _group_mark; }
			set
			{
				_isChanged |= _group_mark != value;
				_group_mark = value;
				RaisePropertyChanged("GroupMark");
			}
		}

		/// <summary>
		/// InState and InvoicState are free strings and both count as changes; no allowed values
		/// are checked.
		/// </summary>
		public string InState
		{
			get { return _in_state; }
			set
			{
				_isChanged |= _in_state != value;
				_in_state = value;
				RaisePropertyChanged("InState");
			}
		}

		public string InvoicState
		{
			get { return _invoic_state; }
			set
			{
				_isChanged |= _invoic_state != value;
				_invoic_state = value;
				RaisePropertyChanged("InvoicState");
			}
		}

		public string Name
		{
			get { return _name; }
			set
			{
				_isChanged |= _name != value;
				_name = value;
				RaisePropertyChanged("Name");
			}
		}

		public string Roomn
		{
			get { return _roomn; }
			set
			{
				_isChanged |= _roomn != value;
				_roomn = value;
				RaisePropertyChanged("Roomn");
			}
		}

		/// <summary>
		/// StandardType is a string here but a nullable short on TUOrder; calling ToString on a
		/// null short? gives an empty string rather than null, and that counts as a change against
		/// a stored null.
		/// </summary>
		public string StandardType
		{
			get { return _standard_type; }
			set
			{
				_isChanged |= _standard_type != value;
				_standard_type = value;
				RaisePropertyChanged("StandardType");
			}
		}

		public string Standard
		{
			get { return _standard; }
			set
			{
				_isChanged |= _standard != value;
				_standard = value;
				RaisePropertyChanged("Standard");
			}
		}

		public string MarketType
		{
			get { return _market_type; }
			set
			{
				_isChanged |= _market_type != value;
				_market_type = value;
				RaisePropertyChanged("MarketType");
			}
		}

		public string OrderType
		{
			get { return _order_type; }
			set
			{
				_isChanged |= _order_type != value;
				_order_type = value;
				RaisePropertyChanged("OrderType");
			}
		}

		public string Source
		{
			get { return _source; }
			set
			{
				_isChanged |= _source != value;
				_source = value;
				RaisePropertyChanged("Source");
			}
		}

		/// <summary>
		/// Source and GuestSource are separate fields; setting one leaves the other unchanged.
		/// </summary>
		public string GuestSource
		{
			get { return _guest_source; }
			set
			{
				_isChanged |= _guest_source != value;
				_guest_source = value;
				RaisePropertyChanged("GuestSource");
			}
		}

		public string Customer
		{
			get { return _customer; }
			set
			{
				_isChanged |= _customer != value;
				_customer = value;
				RaisePropertyChanged("Customer");
			}
		}

		/// <summary>
		/// SalesMan is tracked like the other strings; TUOrder spells its counterpart Salesman, so
		/// code that maps by property name must allow for the different casing.
		/// </summary>
		public string SalesMan
		{
			get { return _sales_man; }
			set
			{
				_isChanged |= _sales_man != value;
				_sales_man = value;
				RaisePropertyChanged("SalesMan");
			}
		}

		public string GoWhy
		{
			get { return _go_why; }
			set
			{
				_isChanged |= _go_why != value;
				_go_why = value;
				RaisePropertyChanged("GoWhy");
			}
		}

		public string Ledger
		{
			get { return _ledger; }
			set
			{
				_isChanged |= _ledger != value;
				_ledger = value;
				RaisePropertyChanged("Ledger");
			}
		}

		public string ThirdOrderNo
		{
			get { return _third_order_no; }
			set
			{
				_isChanged |= _third_order_no != value;
				_third_order_no = value;
				RaisePropertyChanged("ThirdOrderNo");
			}
		}

		/// <summary>
		/// OTANo and ThirdOrderNo are separate tracked strings; the class does not copy one into
		/// the other.
		/// </summary>
		public string OTANo
		{
			get { return _o_t_a_no; }
			set
			{
				_isChanged |= _o_t_a_no != value;
				_o_t_a_no = value;
				RaisePropertyChanged("OTANo");
			}
		}

		/// <summary>
		/// Nights is a nullable float, so a half night such as 0.5f is stored exactly, but
		/// float.NaN never equals itself, and assigning it sets the flag every time.
		/// </summary>
		public System.Nullable<Single> Nights
		{
			get { return _nights; }
			set
			{
				_isChanged |= _nights != value;
				_nights = value;
				RaisePropertyChanged("Nights");
			}
		}

		/// <summary>
		/// Ff compares as decimal: 100m and 100.00m are equal, so that assignment leaves IsChanged
		/// false, while null against 0m counts as a change.
		/// </summary>
		public System.Nullable<Decimal> Ff
		{
			get { return _ff; }
			set
			{
				_isChanged |= _ff != value;
				_ff = value;
				RaisePropertyChanged("Ff");
			}
		}

		/// <summary>
		/// CreateTime is the only DateTime member whose setter updates _isChanged, so filling any
		/// other date below leaves IsChanged as it was.
		/// </summary>
		public System.Nullable<DateTime> CreateTime
		{
			get { return _create_time; }
			set
			{
				_isChanged |= _create_time != value;
				_create_time = value;
				RaisePropertyChanged("CreateTime");
			}
		}

		/// <summary>
		/// No check keeps CreateBeginTime at or before CreateEndTime; a reversed pair is stored as
		/// given, and either may be null.
		/// </summary>
		public System.Nullable<DateTime> CreateBeginTime
		{
			get { return _create_begin_time; }
			// These setters have no comparison, so they raise the notification on every
			// assignment, including when the same value is assigned again.
			set { _create_begin_time = value; RaisePropertyChanged("CreateBeginTime"); }
		}

		public System.Nullable<DateTime> CreateEndTime
		{
			get { return _create_end_time; }
			set { _create_end_time = value; RaisePropertyChanged("CreateEndTime"); }
		}

		public System.Nullable<DateTime> WhereBeginTime
		{
			get { return _where_begin_time; }
			set { _where_begin_time = value; RaisePropertyChanged("WhereBeginTime"); }
		}

		public System.Nullable<DateTime> WhereEndTime
		{
			get { return _where_end_time; }
			set { _where_end_time = value; RaisePropertyChanged("WhereEndTime"); }
		}

		/// <summary>
		/// Each Where pair, such as WhereCheckInTime and WhereCheckInTime2, is stored
		/// independently; neither setter orders or validates the other.
		/// </summary>
		public System.Nullable<DateTime> WhereCheckInTime
		{
			get { return _where_check_in_time; }
			set { _where_check_in_time = value; RaisePropertyChanged("WhereCheckInTime"); }
		}

		public System.Nullable<DateTime> WhereCheckInTime2
		{
			get { return _where_check_in_time2; }
			set { _where_check_in_time2 = value; RaisePropertyChanged("WhereCheckInTime2"); }
		}

		public System.Nullable<DateTime> WhereDueCheckOutTime
		{
			get { return _where_due_check_out_time; }
			set { _where_due_check_out_time = value; RaisePropertyChanged("WhereDueCheckOutTime"); }
		}

		public System.Nullable<DateTime> WhereDueCheckOutTime2
		{
			get { return _where_due_check_out_time2; }
			set { _where_due_check_out_time2 = value; RaisePropertyChanged("WhereDueCheckOutTime2"); }
		}

		public System.Nullable<DateTime> WhereOutTime
		{
			get { return _where_out_time; }
			set { _where_out_time = value; RaisePropertyChanged("WhereOutTime"); }
		}

		public System.Nullable<DateTime> WhereOutTime2
		{
			get { return _where_out_time2; }
			set { _where_out_time2 = value; RaisePropertyChanged("WhereOutTime2"); }
		}

		/// <summary>
		/// WhereCondition is stored as given text; the class neither parses nor checks it.
		/// </summary>
		public string WhereCondition
		{
			get { return _where_condition; }
			set { _where_condition = value; RaisePropertyChanged("WhereCondition"); }
		}

		/// <summary>开票时间、班次、开票人与房价保密：041 从查询结果填入，只作显示</summary>
		public System.Nullable<DateTime> InvoicTime
		{
			// Setting InvoicTime, InvoicShift or InvoicCreater leaves IsChanged untouched, while
			// InvoicState above does count as a change.
			get { return _invoic_time; }
			set { _invoic_time = value; RaisePropertyChanged("InvoicTime"); }
		}

		public string InvoicShift
		{
			get { return _invoic_shift; }
			set { _invoic_shift = value; RaisePropertyChanged("InvoicShift"); }
		}

		public string InvoicCreater
		{
			get { return _invoic_creater; }
			set { _invoic_creater = value; RaisePropertyChanged("InvoicCreater"); }
		}

		/// <summary>
		/// RoompriceSecrecy here skips _isChanged, unlike TUOrder.RoompriceSecrecy, so a value
		/// copied in from an order never marks this row changed.
		/// </summary>
		public System.Nullable<Int16> RoompriceSecrecy
		{
			get { return _roomprice_secrecy; }
			set { _roomprice_secrecy = value; RaisePropertyChanged("RoompriceSecrecy"); }
		}

		/// <summary>
		/// No member clears the flag, so once a setter sees any difference IsChanged stays true
		/// even if the value is set back; for example, Name set from "A" to "B" and back to "A"
		/// still reports true.
		/// </summary>
		public bool IsChanged
		{
			get { return _isChanged; }
		}

		#endregion
	}
}
