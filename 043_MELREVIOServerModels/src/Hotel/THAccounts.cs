/*
 * Holds one account record as a serializable view model built from nullable fields. Most fields
 * are exposed through a property whose setter may reject an over-long string, notes whether the
 * value differs, stores it and usually raises a change notification through the inherited
 * RaisePropertyChanged. A rejection is thrown before anything is stored, so an
 * ArgumentOutOfRangeException leaves the field, the dirty flag and listeners untouched. Within
 * this class the private _isChanged flag only moves from false to true, through the setters or
 * through MarkAsDeleted, which also sets _isDeleted. The constructor assigns fields directly, so a
 * new instance starts unchanged and raises no notifications.
 */
using MELREVIO.Shared.BaseModel;
using System;
using System.Runtime.Serialization;

namespace MELREVIO.Server.Models.Hotel
{
	/// <summary>
	/// Marked serializable as a whole, and most public properties also carry DataMember with
	/// EmitDefaultValue=false, which asks a data-contract serializer to leave a member out while it
	/// holds its default (null for every nullable and reference type here).
	/// </summary>
	[global::System.Serializable]
	public	class THAccounts:BaseViewModel
	{

		/// <summary>
		/// Dirty flag fed by the setters with |=, so it is sticky: setting Money from 10 to 20
		/// turns it true, and setting it back to 10 leaves it true. Assigning an equal value never
		/// clears it, and nothing in this class resets it.
		/// </summary>
		private bool _isChanged;

		/// <summary>
		/// Set only by MarkAsDeleted and never cleared within this class.
		/// </summary>
		private bool _isDeleted;

		/// <summary>
		/// Backing fields for the public properties. All are nullable or reference types, so null
		/// means not set, and the constructor leaves each one at null except _is_meeting.
		/// </summary>
		private long? _id;
		private string _hotel_code;
		private string _no;
		private string _room_no;
		private DateTime? _consume_time;
		private DateTime? _consume_time2;
		private string _business_type;
		private string _business_type_like;
		private string _business_detail;
		private string _business_detaillike;
		private decimal? _money;
		private string _custom_acc_no;
		private string _acc_attr;
		private short? _red;
		private string _serial_no;
		private int? _num;
		private string _voucher_no;
		private string _archives_no;
		private string _class_no;
		private float? _room_night_no;
		private string _page;
		private string _creater;
		private string _remark;
		private DateTime? _create_time;
		private string _payment_method;
		private long? _rich_id;
		private string _rela_code;
		private string _where_in_no;
		private string _flag;
		private string _info;
		private THUnitAccount _hUnitAccount;
		private THAccounts _hAccounts_paid;
		private string _name;
		private string _room_code;
		private string _warehousecode;
		private string _received;
		private string _by_time;
		private string _by_orderno;
		private string _by_type;
		private string _model;
		private string _no_for_team;
		private string _relacode_for_alliance;
		private string _related_order_no;
		private string _source;
		private string _is_auto;
		private string _channel;
		private string _invoic_state;
		private string _invoic_shift;
		private DateTime? _invoic_time;
		private string _invoic_creater;
		private string _transfer_state;
		private long? _transfer_id;
		private string _split_state;
		private long? _split_id;
		private string _merge_state;
		private long? _merge_id;
		private string _payChannel;
		private DateTime? _valued_date;
		private string _pre_authorization;
		private long? _order_id;
		private string _site_code;
		private short? _business_source;

		/// <summary>
		/// Each assignment writes the field directly rather than through its property, so no length
		/// check runs, _isChanged stays false and no notification is raised. The values equal what
		/// the runtime would assign anyway, except _is_meeting, which becomes 0 instead of null.
		/// _pre_authorization and _valued_date are not listed and keep their default of null.
		/// </summary>
		public THAccounts()
		{
		 _by_orderno=null;
		 _by_type=null;
		 _by_time=null;
		 _received=null;
		 _hAccounts_paid=null;
		 _hUnitAccount=null;
		 _info=null;
		 _flag=null;
		 _where_in_no=null;
		 _id=default(long?);
		 _hotel_code=null;
		 _no=null;
		 _room_no=null;
		 _consume_time=default(DateTime?);
		 _consume_time2=default(DateTime?);
		 _business_type=null;
		 _business_type_like=null;
		 _business_detail=null;
		 _business_detaillike=null;
		 _money=default(decimal?);
		 _custom_acc_no=null;
		 _acc_attr=null;
		 _red=default(short?);
		 _serial_no=null;
		 _num=default(int?);
		 _voucher_no=null;
		 _archives_no=null;
		 _class_no=null;
		 _room_night_no=default(float?);
		 _page=null;
		 _creater=null;
		 _remark=null;
		 _create_time=default(DateTime?);
		 _payment_method=null;
		 _rich_id=default(long?);
		 _rela_code=null;
		 _name=null;
		 _room_code=null;
		 _warehousecode=null;
		 _no_for_team=null;
		 _model=null;
		 _relacode_for_alliance=null;
		 _related_order_no=null;
		 _source=null;
		 _is_auto=null;
		 _channel=null;
		 _invoic_state=null;
		 _invoic_shift=null;
		 _invoic_time=default(DateTime?);
		 _invoic_creater=null;
		 _transfer_state=null;
		 _transfer_id=default(long?);
		 _split_state=null;
		 _split_id=default(long?);
		 _merge_state=null;
		 _merge_id=default(long?);
		 _payChannel=null;
 _order_id=default(long?);
		 // These two fields are declared further down the class; the forward reference is legal
		 // because C# field declarations are visible throughout the class.
		 _WhereBeginNo=null;
		 _WhereEndNo=null;
		 _site_code=null;
		 _business_source=default(short?);
		     _account_id_djq=default(long?);
		     // Using 0 rather than null means IsMeeting reads 0 on a fresh instance, and because 0
		     // is not the default of short?, EmitDefaultValue=false does not drop it when
		     // serialized.
		     _is_meeting = 0;
		}

		/// <summary>
		/// Declared next to its property rather than with the other fields, and set to null in the
		/// constructor.
		/// </summary>
		private long? _account_id_djq;
		/// <summary>
		/// Carries no DataMember attribute, unlike most of the properties below.
		/// </summary>
		public long? AccountIdDJQ
		{
			get
			{
				return _account_id_djq;
			}
			set
			{
				// The comparison runs before the store, so it sees the old value: null to 5 gives
				// true, and 5 to 5 gives false, leaving the flag with whatever it already had.
				_isChanged |= _account_id_djq != value;
				_account_id_djq = value;
				RaisePropertyChanged("AccountIdDJQ");
			}
		}
		private string _WhereBeginNo;
  	
		/// <summary>
		/// WhereBeginNo and WhereEndNo have no length limit and no DataMember attribute, but they
		/// still mark the record changed and notify.
		/// </summary>
		public string WhereBeginNo
		{
			get
			{
				return _WhereBeginNo;
			}
			set
			{
				_isChanged |= _WhereBeginNo != value;
				_WhereBeginNo = value;
				RaisePropertyChanged("WhereBeginNo");
			}
		}
		private string _WhereEndNo;
  	
		public string WhereEndNo
		{
			get
			{
				return _WhereEndNo;
			}
			set
			{
				_isChanged |= _WhereEndNo != value;
				_WhereEndNo = value;
				RaisePropertyChanged("WhereEndNo");
			}
		}
		/// <summary>
		/// Source, PreAuthorization, IsAuto, Model and PayChannel store and notify but never touch
		/// _isChanged, so changing only these leaves _isChanged false.
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public string Source
		{
			get
			{
				return _source;
			}
			set
			{
				_source = value;
				RaisePropertyChanged("Source");
			}
		}

		/// <summary>
		/// No length limit, so any string is accepted, including empty.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public string PreAuthorization
		{
			get
			{
				return _pre_authorization;
			}
			set
			{
				_pre_authorization = value;
				RaisePropertyChanged("PreAuthorization");
			}
		}

		/// <summary>
		/// DateTime? comparison is lifted: null against any date counts as different. Two dates
		/// with the same ticks compare equal even if their Kind differs, so changing only the Kind
		/// does not set _isChanged.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public DateTime? ValuedDate
		{
			get
			{
				return _valued_date;
			}
			set
			{
				_isChanged |= _valued_date != value;
				_valued_date = value;
				RaisePropertyChanged("ValuedDate");
			}
		}
        /// <summary>
        /// Typed as string, so any text is stored, with no length check and no dirty tracking.
        /// </summary>
        [DataMember(EmitDefaultValue=false)]
		public string IsAuto
		{
			get
			{
				return _is_auto;
			}
			set
			{
				_is_auto = value;
				RaisePropertyChanged("IsAuto");
			}
		}

		[DataMember(EmitDefaultValue=false)]
		public string Model
		{
			get
			{
				return _model;
			}
			set
			{
				_model = value;
				RaisePropertyChanged("Model");
			}
		}

		/// <summary>
		/// The limit is inclusive: a 32-character value is accepted and 33 characters throw. The
		/// empty string passes because its length is 0.
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public string InvoicState
		{
			get
			{
				return _invoic_state;
			}
			set
			{
				// Null skips the check and is stored, which clears the field.
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						// The overload used is (paramName, actualValue, message), so the "Invalid
						// value for ..." text becomes the parameter name and the rejected string
						// appears both as the actual value and as the message.
						throw new ArgumentOutOfRangeException("Invalid value for InvoicState", value, value.ToString());
					}
				}
				// Reached only after validation passes, so a rejected value changes nothing: the
				// old value, the flag and listeners stay as they were.
				_isChanged |= _invoic_state != value;
				_invoic_state = value;
				RaisePropertyChanged("InvoicState");
			}
		}

		/// <summary>
		/// Same 32-character limit as InvoicState; the two are validated independently.
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public string InvoicShift
		{
			get
			{
				return _invoic_shift;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for InvoicShift", value, value.ToString());
					}
				}
				_isChanged |= _invoic_shift != value;
				_invoic_shift = value;
				RaisePropertyChanged("InvoicShift");
			}
		}

		[DataMember(EmitDefaultValue=false)]
		public DateTime? InvoicTime
		{
			get
			{
				return _invoic_time;
			}
			set
			{
				_isChanged |= _invoic_time != value;
				_invoic_time = value;
				RaisePropertyChanged("InvoicTime");
			}
		}

		[DataMember(EmitDefaultValue=false)]
		public string InvoicCreater
		{
			get
			{
				return _invoic_creater;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for InvoicCreater", value, value.ToString());
					}
				}
				_isChanged |= _invoic_creater != value;
				_invoic_creater = value;
				RaisePropertyChanged("InvoicCreater");
			}
		}

		/// <summary>
		/// TransferState, SplitState and MergeState each pair with an id property below. Each
		/// member of a pair is set independently, and nothing here keeps the two consistent.
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public string TransferState
		{
			get
			{
				return _transfer_state;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for TransferState", value, value.ToString());
					}
				}
				_isChanged |= _transfer_state != value;
				_transfer_state = value;
				RaisePropertyChanged("TransferState");
			}
		}

		[DataMember(EmitDefaultValue=false)]
		public string SplitState
		{
			get
			{
				return _split_state;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for SplitState", value, value.ToString());
					}
				}
				_isChanged |= _split_state != value;
				_split_state = value;
				RaisePropertyChanged("SplitState");
			}
		}

		[DataMember(EmitDefaultValue=false)]
		public string MergeState
		{
			get
			{
				return _merge_state;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for MergeState", value, value.ToString());
					}
				}
				_isChanged |= _merge_state != value;
				_merge_state = value;
				RaisePropertyChanged("MergeState");
			}
		}

		/// <summary>
		/// Lifted long? comparison treats 0 and null as different, so moving from null to 0 marks
		/// the record changed.
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public long? TransferId
		{
			get
			{
				return _transfer_id;
			}
			set
			{
				_isChanged |= _transfer_id != value;
				_transfer_id = value;
				RaisePropertyChanged("TransferId");
			}
		}

		[DataMember(EmitDefaultValue=false)]
		public long? SplitId
		{
			get
			{
				return _split_id;
			}
			set
			{
				_isChanged |= _split_id != value;
				_split_id = value;
				RaisePropertyChanged("SplitId");
			}
		}

		[DataMember(EmitDefaultValue=false)]
		public long? MergeId
		{
			get
			{
				return _merge_id;
			}
			set
			{
				_isChanged |= _merge_id != value;
				_merge_id = value;
				RaisePropertyChanged("MergeId");
			}
		}

		/// <summary>
		/// Channel is limited to 32 characters and dirty-tracked, while PayChannel further down has
		/// neither.
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public string Channel
		{
			get
			{
				return _channel;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for Channel", value, value.ToString());
					}
				}
				_isChanged |= _channel != value;
				_channel = value;
				RaisePropertyChanged("Channel");
			}
		}

		/// <summary>
		/// THAccounts does not overload == or !=, so this compares references. Assigning a
		/// different instance with identical contents still marks the record changed, while editing
		/// the nested object in place does not.
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public THAccounts HAccounts_paid
		{
			get
			{
				return _hAccounts_paid;
			}
			set
			{
				_isChanged |= (_hAccounts_paid != value);
				_hAccounts_paid = value;
				RaisePropertyChanged("HAccounts_paid");
			}
		}

		/// <summary>
		/// The != here uses whatever operator THUnitAccount defines, and reference comparison if it
		/// defines none.
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public THUnitAccount HUnitAccount
		{
			get
			{
				return _hUnitAccount;
			}
			set
			{
				_isChanged |= (_hUnitAccount != value);
				_hUnitAccount = value;
				RaisePropertyChanged("HUnitAccount");
			}
		}	

		[DataMember(EmitDefaultValue=false)]
		public string Received
		{
			get
			{
				return _received;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for Received", value, value.ToString());
					}
				}
				_isChanged |= _received != value;
				_received = value;
				RaisePropertyChanged("Received");
			}
		}

		[DataMember(EmitDefaultValue=false)]
		public string NoforTeam
		{
			get
			{
				return _no_for_team;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for NoforTeam", value, value.ToString());
					}
				}
				_isChanged |= _no_for_team != value;
				_no_for_team = value;
				RaisePropertyChanged("NoforTeam");
			}
		}

		[DataMember(EmitDefaultValue=false)]
		public string RelatedOrderNo
		{
			get
			{
				return _related_order_no;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for RelatedOrderNo", value, value.ToString());
					}
				}
				_isChanged |= _related_order_no != value;
				_related_order_no = value;
				RaisePropertyChanged("RelatedOrderNo");
			}
		}

		[DataMember(EmitDefaultValue=false)]
		public string RelaCodeForAlliance
		{
			get
			{
				return _relacode_for_alliance;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for RelaCodeForAlliance", value, value.ToString());
					}
				}
				_isChanged |= _relacode_for_alliance != value;
				_relacode_for_alliance = value;
				RaisePropertyChanged("RelaCodeForAlliance");
			}
		}

		/// <summary>
		/// Held as a string rather than a date, so it is not parsed and is limited to 32 characters
		/// like the code fields.
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public string ByTime
		{
			get
			{
				return _by_time;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for ByTime", value, value.ToString());
					}
				}
				_isChanged |= _by_time != value;
				_by_time = value;
				RaisePropertyChanged("ByTime");
			}
		}

		[DataMember(EmitDefaultValue=false)]
		public string ByOrderno
		{
			get
			{
				return _by_orderno;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for ByOrderno", value, value.ToString());
					}
				}
				_isChanged |= _by_orderno != value;
				_by_orderno = value;
				RaisePropertyChanged("ByOrderno");
			}
		}

		[DataMember(EmitDefaultValue=false)]
		public string ByType
		{
			get
			{
				return _by_type;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for ByType", value, value.ToString());
					}
				}
				_isChanged |= _by_type != value;
				_by_type = value;
				RaisePropertyChanged("ByType");
			}
		}	

		[DataMember(EmitDefaultValue=false)]
		public string WarehouseCode
		{
			get
			{
				return _warehousecode;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for WarehouseCode", value, value.ToString());
					}
				}
				_isChanged |= _warehousecode != value;
				_warehousecode = value;
				RaisePropertyChanged("WarehouseCode");
			}
		}

		[DataMember(EmitDefaultValue=false)]
		public string RoomCode
		{
			get
			{
				return _room_code;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for RoomCode", value, value.ToString());
					}
				}
				_isChanged |= _room_code != value;
				_room_code = value;
				RaisePropertyChanged("RoomCode");
			}
		}

		/// <summary>
		/// Name is limited to 32 characters; CreaterName further down has no limit.
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for Name", value, value.ToString());
					}
				}
				_isChanged |= _name != value;
				_name = value;
				RaisePropertyChanged("Name");
			}
		}

		
		/// <summary>
		/// The largest limit in the class: up to 50000 characters are accepted, and 50001 throw.
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public string Info
		{
			get
			{
				return _info;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 50000) {
						throw new ArgumentOutOfRangeException("Invalid value for Info", value, value.ToString());
					}
				}
				_isChanged |= _info != value;
				_info = value;
				RaisePropertyChanged("Info");
			}
		}

		[DataMember(EmitDefaultValue=false)]
		public string Flag
		{
			get
			{
				return _flag;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for Flag", value, value.ToString());
					}
				}
				_isChanged |= _flag != value;
				_flag = value;
				RaisePropertyChanged("Flag");
			}
		}	

		/// <summary>
		/// Assigning the same id again leaves _isChanged as it was; any different id, including
		/// null, sets it.
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public  long? Id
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
		[DataMember(EmitDefaultValue=false)]
		public long? RichId
		{
			get
			{
				return _rich_id;
			}
			set
			{
				_isChanged |= _rich_id != value;
				_rich_id = value;
				RaisePropertyChanged("RichId");
			}
		}	

		/// <summary>
		/// No length check here, unlike its neighbours, so a string of any length is stored.
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public string WhereInNo
		{
			get
			{
				return _where_in_no;
			}
			set
			{
				_isChanged |= _where_in_no != value;
				_where_in_no = value;
				RaisePropertyChanged("WhereInNo");
			}
		}

		[DataMember(EmitDefaultValue=false)]
		public string RelaCode
		{
			get
			{
				return _rela_code;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for RelaCode", value, value.ToString());
					}
				}
				_isChanged |= _rela_code != value;
				_rela_code = value;
				RaisePropertyChanged("RelaCode");
			}
		}

		[DataMember(EmitDefaultValue=false)]
		public string HotelCode
		{
			get
			{
				return _hotel_code;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
					}
				}
				_isChanged |= _hotel_code != value;
				_hotel_code = value;
				RaisePropertyChanged("HotelCode");
			}
		}

		[DataMember(EmitDefaultValue=false)]
		public string No
		{
			get
			{
				return _no;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for No", value, value.ToString());
					}
				}
				_isChanged |= _no != value;
				_no = value;
				RaisePropertyChanged("No");
			}
		}

		[DataMember(EmitDefaultValue=false)]
		public string RoomNo
		{
			get
			{
				return _room_no;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for RoomNo", value, value.ToString());
					}
				}
				_isChanged |= _room_no != value;
				_room_no = value;
				RaisePropertyChanged("RoomNo");
			}
		}	

		/// <summary>
		/// ConsumeTime and ConsumeTime2 are independent fields. Neither setter looks at the other,
		/// so ConsumeTime2 may be earlier than ConsumeTime or null.
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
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

		[DataMember(EmitDefaultValue=false)]
		public DateTime? ConsumeTime2
		{
			get
			{
				return _consume_time2;
			}
			set
			{
				_isChanged |= _consume_time2 != value;
				_consume_time2 = value;
				RaisePropertyChanged("ConsumeTime2");
			}
		}

		[DataMember(EmitDefaultValue=false)]
		public string BusinessType
		{
			get
			{
				return _business_type;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for BusinessType", value, value.ToString());
					}
				}
				_isChanged |= _business_type != value;
				_business_type = value;
				RaisePropertyChanged("BusinessType");
			}
		}

		[DataMember(EmitDefaultValue=false)]
		public string BusinessTypeLike
		{
			get
			{
				return _business_type_like;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for BusinessTypeLike", value, value.ToString());
					}
				}
				_isChanged |= _business_type_like != value;
				_business_type_like = value;
				RaisePropertyChanged("BusinessTypeLike");
			}
		}

		/// <summary>
		/// Limit 256: a 256-character detail is stored and 257 throws. BusinessDetaillike uses the
		/// same limit.
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public string BusinessDetail
		{
			get
			{
				return _business_detail;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 256) {
						throw new ArgumentOutOfRangeException("Invalid value for BusinessDetail", value, value.ToString());
					}
				}
				_isChanged |= _business_detail != value;
				_business_detail = value;
				RaisePropertyChanged("BusinessDetail");
			}
		}

		[DataMember(EmitDefaultValue=false)]
		public string BusinessDetaillike
		{
			get
			{
				return _business_detaillike;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 256) {
						throw new ArgumentOutOfRangeException("Invalid value for BusinessDetaillike", value, value.ToString());
					}
				}
				_isChanged |= _business_detaillike != value;
				_business_detaillike = value;
				RaisePropertyChanged("BusinessDetaillike");
			}
		}

		/// <summary>
		/// decimal? equality is numeric, so changing 10.0m to 10.00m does not set _isChanged, even
		/// though the new value with its different scale is stored.
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public  decimal? Money
		{
			get
			{
				return _money;
			}
			set
			{
				_isChanged |= _money != value;
				_money = value;
				RaisePropertyChanged("Money");
			}
		}	

		[DataMember(EmitDefaultValue=false)]
		public string CustomAccNo
		{
			get
			{
				return _custom_acc_no;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for CustomAccNo", value, value.ToString());
					}
				}
				_isChanged |= _custom_acc_no != value;
				_custom_acc_no = value;
				RaisePropertyChanged("CustomAccNo");
			}
		}

		/// <summary>
		/// Accepts up to 128 characters, between the 32 of the code fields and the 256 of
		/// BusinessDetail.
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public string AccAttr
		{
			get
			{
				return _acc_attr;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 128) {
						throw new ArgumentOutOfRangeException("Invalid value for AccAttr", value, value.ToString());
					}
				}
				_isChanged |= _acc_attr != value;
				_acc_attr = value;
				RaisePropertyChanged("AccAttr");
			}
		}	

		[DataMember(EmitDefaultValue=false)]
		public  short? Red
		{
			get
			{
				return _red;
			}
			set
			{
				_isChanged |= _red != value;
				_red = value;
				RaisePropertyChanged("Red");
			}
		}	

		[DataMember(EmitDefaultValue=false)]
		public string SerialNo
		{
			get
			{
				return _serial_no;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for SerialNo", value, value.ToString());
					}
				}
				_isChanged |= _serial_no != value;
				_serial_no = value;
				RaisePropertyChanged("SerialNo");
			}
		}

		[DataMember(EmitDefaultValue=false)]
		public string SiteCode
		{
			get
			{
				return _site_code;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString());
					}
				}
				_isChanged |= _site_code != value;
				_site_code = value;
				RaisePropertyChanged("SiteCode");
			}
		}	

		[DataMember(EmitDefaultValue=false)]
		public  short? BusinessSource
		{
			get
			{
				return _business_source;
			}
			set
			{
				_isChanged |= _business_source != value;
				_business_source = value;
			}
		}	

		/// <summary>
		/// Lifted int? comparison with no range check, so zero and negative counts are stored as
		/// given.
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public  int? Num
		{
			get
			{
				return _num;
			}
			set
			{
				_isChanged |= _num != value;
				_num = value;
				RaisePropertyChanged("Num");
			}
		}	

		[DataMember(EmitDefaultValue=false)]
		public string VoucherNo
		{
			get
			{
				return _voucher_no;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for VoucherNo", value, value.ToString());
					}
				}
				_isChanged |= _voucher_no != value;
				_voucher_no = value;
				RaisePropertyChanged("VoucherNo");
			}
		}

		[DataMember(EmitDefaultValue=false)]
		public string ArchivesNo
		{
			get
			{
				return _archives_no;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for ArchivesNo", value, value.ToString());
					}
				}
				_isChanged |= _archives_no != value;
				_archives_no = value;
				RaisePropertyChanged("ArchivesNo");
			}
		}

		[DataMember(EmitDefaultValue=false)]
		public string ClassNo
		{
			get
			{
				return _class_no;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for ClassNo", value, value.ToString());
					}
				}
				_isChanged |= _class_no != value;
				_class_no = value;
				RaisePropertyChanged("ClassNo");
			}
		}

		/// <summary>
		/// float? comparison: NaN never equals itself, so assigning NaN over NaN still sets
		/// _isChanged, while 0 and -0 compare equal and do not.
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public  float? RoomNightNo
		{
			get
			{
				return _room_night_no;
			}
			set
			{
				_isChanged |= _room_night_no != value;
				_room_night_no = value;
				RaisePropertyChanged("RoomNightNo");
			}
		}	

		/// <summary>
		/// The limit here is 255, one less than BusinessDetail's 256.
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public string Page
		{
			get
			{
				return _page;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 255) {
						throw new ArgumentOutOfRangeException("Invalid value for Page", value, value.ToString());
					}
				}
				_isChanged |= _page != value;
				_page = value;
				RaisePropertyChanged("Page");
			}
		}

		[DataMember(EmitDefaultValue=false)]
		public string Creater
		{
			get
			{
				return _creater;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
					}
				}
				_isChanged |= _creater != value;
				_creater = value;
				RaisePropertyChanged("Creater");
			}
		}

		/// <summary>
		/// Accepts up to 512 characters; 513 throw before anything is stored.
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public string Remark
		{
			get
			{
				return _remark;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 512) {
						throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
					}
				}
				_isChanged |= _remark != value;
				_remark = value;
				RaisePropertyChanged("Remark");
			}
		}

		/// <summary>
		/// Not filled in by the constructor, so it stays null until assigned.
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public DateTime? CreateTime
		{
			get
			{
				return _create_time;
			}
			set
			{
				_isChanged |= _create_time != value;
				_create_time = value;
				RaisePropertyChanged("CreateTime");
			}
		}

		[DataMember(EmitDefaultValue=false)]
		public string PaymentMethod
		{
			get
			{
				return _payment_method;
			}
			set
			{
				if (value != null) {
					// this is the length check for the setter
					if (value.Length > 32) {
						throw new ArgumentOutOfRangeException("Invalid value for PaymentMethod", value, value.ToString());
					}
				}
				_isChanged |= _payment_method != value;
				_payment_method = value;
				RaisePropertyChanged("PaymentMethod");
			}
		}
		/// <summary>
		/// No length limit and no dirty tracking; only the notification is raised.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public string PayChannel
		{
			get
			{
				return _payChannel;
			}
			set
			{
				_payChannel = value;
				RaisePropertyChanged("PayChannel");
			}
		}
		/// <summary>
		/// Auto-property without a listed backing field. The constructor does not touch it, and
		/// setting it checks no length, does not mark the record changed and raises no
		/// notification.
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		public string CreaterName{get;set;}	
		/// <summary>
		/// Starts null from the constructor, so assigning any id to a fresh instance sets
		/// _isChanged.
		/// </summary>
		[DataMember(EmitDefaultValue=false)]
		    public long? OrderId
		    {
		        get
		        {
		            return _order_id;
		        }
		        set
		        {
		            _isChanged |= _order_id != value;
		            _order_id = value;
		            RaisePropertyChanged("OrderId");
		        }
		    }
		private short? _is_meeting;

		/// <summary>
		/// Starts at 0 (see the constructor), so assigning 0 to a fresh instance does not set
		/// _isChanged, while assigning null does.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public short? IsMeeting
		{
		    get
		    {
		        return _is_meeting;
		    }
		    set
		    {
		        _isChanged |= _is_meeting != value;
		        _is_meeting = value;
		        RaisePropertyChanged("IsMeeting");
		    }
		}

		/// <summary>
		/// Flags the record deleted and forces it changed in one call. No notification is raised
		/// and no property value is cleared, and both flags stay set because nothing in the class
		/// resets them.
		/// </summary>
		public void MarkAsDeleted() {
			_isDeleted = true;
			_isChanged = true;
		}
	}
}
