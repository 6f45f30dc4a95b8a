// 补写：首次提交缺少此类（MELREVIO.Server.Models.User.TUOrder，在住订单），按调用方（遍及各部分：022 各契约、041 UserConnect/HotelConnect、003、008、
// 015 AccountsOrder、019、050、051、052、053 等）用到的成员写出，照它的姊妹行 TUHistoryOrder（历史订单）。
namespace MELREVIO.Server.Models.User
{
	using System;
	using MELREVIO.Shared.BaseModel;

	/// <summary>
	/// 在住订单: setters record changes in _isChanged and raise a property-change notification.
	/// </summary>
	[Serializable]
	public class TUOrder : BaseViewModel
	{
		#region Fileds

		/// <summary>
		/// _isChanged starts false because the class has no constructor, and each setter ORs in
		/// whether its new value differs, so it turns true on the first real edit and never goes
		/// back.
		/// </summary>
		private bool _isChanged;
		/// <summary>
		/// These fields are private and written only by their setters, so properties added by a
		/// derived class cannot set _isChanged, and a derived class's own members never count as
		/// changes here.
		/// </summary>
		private System.Nullable<Int64> _id;
		private string _order_no;
		private string _hotelcode;
		private string _archives_no;
		private string _name;
		private string _spell;
		private string _cred_type_code;
		private string _cred_no;
		private string _email;
		private string _address;
		private string _room_no;
		private string _room_code;
		private string _room_type_code;
		private System.Nullable<Int16> _standard_type;
		private string _standard;
		private string _room_price_code;
		private System.Nullable<Decimal> _price;
		private System.Nullable<Int32> _is_hand_price;
		private string _market_type;
		private string _channel;
		private string _medi_code;
		private System.Nullable<DateTime> _check_in_time;
		private System.Nullable<DateTime> _due_check_out_time;
		private System.Nullable<Int32> _days;
		private System.Nullable<DateTime> _create_time;
		private string _order_type;
		private string _order_source;
		private string _third_order_no;
		private string _group_mark;
		private string _rela_code;
		private string _member_acc_no;
		private string _unit_acc_no;
		private string _activity_code;
		private string _salesman;
		private string _sale_man_name;
		private string _receptionist;
		private string _receptionist_name;
		private string _in_creater;
		private string _in_class_no;
		private string _in_state1;
		private string _in_state2;
		private System.Nullable<Int16> _call_level;
		private System.Nullable<Int16> _account_to;
		private System.Nullable<Int16> _free_talk;
		private System.Nullable<Int16> _secrecy;
		private System.Nullable<Int16> _keep_guest_info_secret;
		private System.Nullable<Int16> _roomprice_secrecy;
		private System.Nullable<Int16> _need_breakfast;
		private string _breakfast;
		private System.Nullable<Int16> _is_meeting;
		private System.Nullable<Decimal> _credit_limit;
		private System.Nullable<Decimal> _room_credit_limit;
		private System.Nullable<Decimal> _gift_flash_limit;
		private string _guarantee_no;
		private string _invoice_no;
		private string _park_no;
		private string _others;
		private string _remark;
		private string _room_manage_state;
		private string _room_manage_remark;
		private string _cancel__auto;
		private string _the_customer;
		#endregion

		#region Properties

		/// <summary>
		/// Each setter computes the comparison before storing the value; comparing after the
		/// assignment would always find the two equal and never set the flag.
		/// </summary>
		public System.Nullable<Int64> Id
		{
			get { return _id; }
			set
			{
				_isChanged |= _id != value;
				_id = value;
				// RaisePropertyChanged is called whether or not the value differed, so listeners
				// also hear about assignments that leave the order unchanged; the string passed
				// must match the property name.
				RaisePropertyChanged("Id");
			}
		}

		/// <summary>
		/// OrderNo compares ordinally and case-sensitively, so changing "a1" to "A1" marks the
		/// order changed.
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

		public string ArchivesNo
		{
			get { return _archives_no; }
			set
			{
				_isChanged |= _archives_no != value;
				_archives_no = value;
				RaisePropertyChanged("ArchivesNo");
			}
		}

		/// <summary>
		/// Name and Spell are stored separately; no setter here derives one from the other.
		/// </summary>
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

		public string Spell
		{
			get { return _spell; }
			set
			{
				_isChanged |= _spell != value;
				_spell = value;
				RaisePropertyChanged("Spell");
			}
		}

		public string CredTypeCode
		{
			get { return _cred_type_code; }
			set
			{
				_isChanged |= _cred_type_code != value;
				_cred_type_code = value;
				RaisePropertyChanged("CredTypeCode");
			}
		}

		/// <summary>
		/// CredNo and CredTypeCode are set independently; changing the type does not clear the
		/// number.
		/// </summary>
		public string CredNo
		{
			get { return _cred_no; }
			set
			{
				_isChanged |= _cred_no != value;
				_cred_no = value;
				RaisePropertyChanged("CredNo");
			}
		}

		/// <summary>
		/// Email is stored as given; no format is checked, so any string, including an empty one or
		/// null, is accepted and compared ordinally.
		/// </summary>
		public string Email
		{
			get { return _email; }
			set
			{
				_isChanged |= _email != value;
				_email = value;
				RaisePropertyChanged("Email");
			}
		}

		public string Address
		{
			get { return _address; }
			set
			{
				_isChanged |= _address != value;
				_address = value;
				RaisePropertyChanged("Address");
			}
		}

		/// <summary>
		/// RoomNo, RoomCode and RoomTypeCode are three separate strings; none is looked up or
		/// refreshed from another when one is set.
		/// </summary>
		public string RoomNo
		{
			get { return _room_no; }
			set
			{
				_isChanged |= _room_no != value;
				_room_no = value;
				RaisePropertyChanged("RoomNo");
			}
		}

		public string RoomCode
		{
			get { return _room_code; }
			set
			{
				_isChanged |= _room_code != value;
				_room_code = value;
				RaisePropertyChanged("RoomCode");
			}
		}

		public string RoomTypeCode
		{
			get { return _room_type_code; }
			set
			{
				_isChanged |= _room_type_code != value;
				_room_type_code = value;
				RaisePropertyChanged("RoomTypeCode");
			}
		}

		/// <summary>
		/// StandardType is a nullable short here, while TUOrderRela holds StandardType as a string,
		/// so moving the value between the two needs an explicit conversion.
		/// </summary>
		public System.Nullable<Int16> StandardType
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

		public string RoomPriceCode
		{
			get { return _room_price_code; }
			set
			{
				_isChanged |= _room_price_code != value;
				_room_price_code = value;
				RaisePropertyChanged("RoomPriceCode");
			}
		}

		/// <summary>
		/// Price compares as decimal, whose equality ignores trailing zeros: assigning 298.00m over
		/// 298.0m leaves the flag unchanged, while null over 0m counts as a change.
		/// </summary>
		public System.Nullable<Decimal> Price
		{
			get { return _price; }
			set
			{
				_isChanged |= _price != value;
				_price = value;
				RaisePropertyChanged("Price");
			}
		}

		/// <summary>
		/// IsHandPrice is stored beside Price with no link between them; no setter here checks or
		/// updates one when the other changes.
		/// </summary>
		public System.Nullable<Int32> IsHandPrice
		{
			get { return _is_hand_price; }
			set
			{
				_isChanged |= _is_hand_price != value;
				_is_hand_price = value;
				RaisePropertyChanged("IsHandPrice");
			}
		}

		/// <summary>
		/// MarketType, Channel and MediCode hold whatever code strings the caller gives; this class
		/// does not validate them.
		/// </summary>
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

		public string Channel
		{
			get { return _channel; }
			set
			{
				_isChanged |= _channel != value;
				_channel = value;
				RaisePropertyChanged("Channel");
			}
		}

		public string MediCode
		{
			get { return _medi_code; }
			set
			{
				_isChanged |= _medi_code != value;
				_medi_code = value;
				RaisePropertyChanged("MediCode");
			}
		}

		/// <summary>
		/// DateTime equality compares ticks only and ignores Kind, so assigning the same clock
		/// value marked Local instead of Unspecified leaves the flag false.
		/// </summary>
		public System.Nullable<DateTime> CheckInTime
		{
			get { return _check_in_time; }
			set
			{
				_isChanged |= _check_in_time != value;
				_check_in_time = value;
				RaisePropertyChanged("CheckInTime");
			}
		}

		/// <summary>
		/// No check keeps DueCheckOutTime after CheckInTime; an earlier value or null is stored as
		/// given.
		/// </summary>
		public System.Nullable<DateTime> DueCheckOutTime
		{
			get { return _due_check_out_time; }
			set
			{
				_isChanged |= _due_check_out_time != value;
				_due_check_out_time = value;
				RaisePropertyChanged("DueCheckOutTime");
			}
		}

		/// <summary>
		/// Days is stored, not derived: changing CheckInTime or DueCheckOutTime does not recompute
		/// it, so callers that move either date must also set Days if it has to agree.
		/// </summary>
		public System.Nullable<Int32> Days
		{
			get { return _days; }
			set
			{
				_isChanged |= _days != value;
				_days = value;
				RaisePropertyChanged("Days");
			}
		}

		/// <summary>
		/// CreateTime counts as a change like every other field here; in TUOrderRela, by contrast,
		/// only CreateTime and not the create-time range members does.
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

		public string OrderSource
		{
			get { return _order_source; }
			set
			{
				_isChanged |= _order_source != value;
				_order_source = value;
				RaisePropertyChanged("OrderSource");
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
		/// RelaCode and GroupMark also appear on TUOrderRela; the two are separate objects, and
		/// setting one here does not update the other.
		/// </summary>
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

		public string MemberAccNo
		{
			get { return _member_acc_no; }
			set
			{
				_isChanged |= _member_acc_no != value;
				_member_acc_no = value;
				RaisePropertyChanged("MemberAccNo");
			}
		}

		public string UnitAccNo
		{
			get { return _unit_acc_no; }
			set
			{
				_isChanged |= _unit_acc_no != value;
				_unit_acc_no = value;
				RaisePropertyChanged("UnitAccNo");
			}
		}

		public string ActivityCode
		{
			get { return _activity_code; }
			set
			{
				_isChanged |= _activity_code != value;
				_activity_code = value;
				RaisePropertyChanged("ActivityCode");
			}
		}

		/// <summary>
		/// Salesman and SaleManName, like Receptionist and ReceptionistName, are separate fields;
		/// no setter fills one from the other.
		/// </summary>
		public string Salesman
		{
			get { return _salesman; }
			set
			{
				_isChanged |= _salesman != value;
				_salesman = value;
				RaisePropertyChanged("Salesman");
			}
		}

		public string SaleManName
		{
			get { return _sale_man_name; }
			set
			{
				_isChanged |= _sale_man_name != value;
				_sale_man_name = value;
				RaisePropertyChanged("SaleManName");
			}
		}

		public string Receptionist
		{
			get { return _receptionist; }
			set
			{
				_isChanged |= _receptionist != value;
				_receptionist = value;
				RaisePropertyChanged("Receptionist");
			}
		}

		public string ReceptionistName
		{
			get { return _receptionist_name; }
			set
			{
				_isChanged |= _receptionist_name != value;
				_receptionist_name = value;
				RaisePropertyChanged("ReceptionistName");
			}
		}

		/// <summary>
		/// Every field starts null, so filling an order through these setters turns IsChanged true
		/// as soon as any non-null value is assigned.
		/// </summary>
		public string InCreater
		{
			get { return _in_creater; }
			set
			{
				_isChanged |= _in_creater != value;
				_in_creater = value;
				RaisePropertyChanged("InCreater");
			}
		}

		public string InClassNo
		{
			get { return _in_class_no; }
			set
			{
				_isChanged |= _in_class_no != value;
				_in_class_no = value;
				RaisePropertyChanged("InClassNo");
			}
		}

		/// <summary>
		/// InState1 and InState2 are independent strings, and no set of allowed values is checked
		/// here; any value, including null or an empty string, is stored and compared as given.
		/// </summary>
		public string InState1
		{
			get { return _in_state1; }
			set
			{
				_isChanged |= _in_state1 != value;
				_in_state1 = value;
				RaisePropertyChanged("InState1");
			}
		}

		public string InState2
		{
			get { return _in_state2; }
			set
			{
				_isChanged |= _in_state2 != value;
				_in_state2 = value;
				RaisePropertyChanged("InState2");
			}
		}

		/// <summary>
		/// The short flags from CallLevel to IsMeeting take any short or null; nothing restricts
		/// them to 0 and 1, and null compares unequal to 0.
		/// </summary>
		public System.Nullable<Int16> CallLevel
		{
			get { return _call_level; }
			set
			{
				_isChanged |= _call_level != value;
				_call_level = value;
				RaisePropertyChanged("CallLevel");
			}
		}

		public System.Nullable<Int16> AccountTo
		{
			get { return _account_to; }
			set
			{
				_isChanged |= _account_to != value;
				_account_to = value;
				RaisePropertyChanged("AccountTo");
			}
		}

		public System.Nullable<Int16> FreeTalk
		{
			get { return _free_talk; }
			set
			{
				_isChanged |= _free_talk != value;
				_free_talk = value;
				RaisePropertyChanged("FreeTalk");
			}
		}

		public System.Nullable<Int16> Secrecy
		{
			get { return _secrecy; }
			set
			{
				_isChanged |= _secrecy != value;
				_secrecy = value;
				RaisePropertyChanged("Secrecy");
			}
		}

		public System.Nullable<Int16> KeepGuestInfoSecret
		{
			get { return _keep_guest_info_secret; }
			set
			{
				_isChanged |= _keep_guest_info_secret != value;
				_keep_guest_info_secret = value;
				RaisePropertyChanged("KeepGuestInfoSecret");
			}
		}

		/// <summary>
		/// RoompriceSecrecy counts as a change here, whereas TUOrderRela's property of the same
		/// name skips _isChanged.
		/// </summary>
		public System.Nullable<Int16> RoompriceSecrecy
		{
			get { return _roomprice_secrecy; }
			set
			{
				_isChanged |= _roomprice_secrecy != value;
				_roomprice_secrecy = value;
				RaisePropertyChanged("RoompriceSecrecy");
			}
		}

		/// <summary>
		/// NeedBreakfast and Breakfast are stored separately; setting NeedBreakfast does not clear
		/// or fill Breakfast.
		/// </summary>
		public System.Nullable<Int16> NeedBreakfast
		{
			get { return _need_breakfast; }
			set
			{
				_isChanged |= _need_breakfast != value;
				_need_breakfast = value;
				RaisePropertyChanged("NeedBreakfast");
			}
		}

		public string Breakfast
		{
			get { return _breakfast; }
			set
			{
				_isChanged |= _breakfast != value;
				_breakfast = value;
				RaisePropertyChanged("Breakfast");
			}
		}

		public System.Nullable<Int16> IsMeeting
		{
			get { return _is_meeting; }
			set
			{
				_isChanged |= _is_meeting != value;
				_is_meeting = value;
				RaisePropertyChanged("IsMeeting");
			}
		}

		/// <summary>
		/// The three limits accept any decimal, including negative values, and for change tracking
		/// null differs from zero.
		/// </summary>
		public System.Nullable<Decimal> CreditLimit
		{
			get { return _credit_limit; }
			set
			{
				_isChanged |= _credit_limit != value;
				_credit_limit = value;
				RaisePropertyChanged("CreditLimit");
			}
		}

		public System.Nullable<Decimal> RoomCreditLimit
		{
			get { return _room_credit_limit; }
			set
			{
				_isChanged |= _room_credit_limit != value;
				_room_credit_limit = value;
				RaisePropertyChanged("RoomCreditLimit");
			}
		}

		/// <summary>
		/// Gift_flash_limit keeps its underscore form in both the property and the notification
		/// name, so bindings must use exactly that spelling.
		/// </summary>
		public System.Nullable<Decimal> Gift_flash_limit
		{
			get { return _gift_flash_limit; }
			set
			{
				_isChanged |= _gift_flash_limit != value;
				_gift_flash_limit = value;
				RaisePropertyChanged("Gift_flash_limit");
			}
		}

		/// <summary>
		/// GuaranteeNo, InvoiceNo and ParkNo are free text here; the class enforces no uniqueness
		/// or format on them.
		/// </summary>
		public string GuaranteeNo
		{
			get { return _guarantee_no; }
			set
			{
				_isChanged |= _guarantee_no != value;
				_guarantee_no = value;
				RaisePropertyChanged("GuaranteeNo");
			}
		}

		public string InvoiceNo
		{
			get { return _invoice_no; }
			set
			{
				_isChanged |= _invoice_no != value;
				_invoice_no = value;
				RaisePropertyChanged("InvoiceNo");
			}
		}

		public string ParkNo
		{
			get { return _park_no; }
			set
			{
				_isChanged |= _park_no != value;
				_park_no = value;
				RaisePropertyChanged("ParkNo");
			}
		}

		public string Others
		{
			get { return _others; }
			set
			{
				_isChanged |= _others != value;
				_others = value;
				RaisePropertyChanged("Others");
			}
		}

		public string Remark
		{
			get { return _remark; }
			set
			{
				_isChanged |= _remark != value;
				_remark = value;
				RaisePropertyChanged("Remark");
			}
		}

		/// <summary>
		/// RoomManageState and RoomManageRemark change independently; setting the state leaves the
		/// remark as it was.
		/// </summary>
		public string RoomManageState
		{
			get { return _room_manage_state; }
			set
			{
				_isChanged |= _room_manage_state != value;
				_room_manage_state = value;
				RaisePropertyChanged("RoomManageState");
			}
		}

		public string RoomManageRemark
		{
			get { return _room_manage_remark; }
			set
			{
				_isChanged |= _room_manage_remark != value;
				_room_manage_remark = value;
				RaisePropertyChanged("RoomManageRemark");
			}
		}

		/// <summary>
		/// Cancel_Auto is backed by _cancel__auto, with a double underscore; the notification name
		/// follows the property, not the field.
		/// </summary>
		public string Cancel_Auto
		{
			get { return _cancel__auto; }
			set
			{
				_isChanged |= _cancel__auto != value;
				_cancel__auto = value;
				RaisePropertyChanged("Cancel_Auto");
			}
		}

		/// <summary>
		/// TheCustomer is the last tracked property; a new field added to this class needs the same
		/// compare-then-assign setter to take part in IsChanged.
		/// </summary>
		public string TheCustomer
		{
			get { return _the_customer; }
			set
			{
				_isChanged |= _the_customer != value;
				_the_customer = value;
				RaisePropertyChanged("TheCustomer");
			}
		}

		/// <summary>
		/// IsChanged has no setter and nothing in this class clears _isChanged, so it reports any
		/// edit since construction, including values that were later set back.
		/// </summary>
		public bool IsChanged
		{
			get { return _isChanged; }
		}

		#endregion
	}
}
