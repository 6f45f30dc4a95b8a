/*
 * Holds the header of a stock check as a bindable, serializable record. It carries check number,
 * warehouse, check time, totals, audit, creator and modifier stamps, hotel and site codes, state,
 * operator, a time range and source fields. Each setter sets a sticky change flag and stores the
 * value, and most of them also call RaisePropertyChanged with the property name. IsNewData and
 * WhereCheckWarehouseCode only update the flag. String setters with a length limit throw
 * ArgumentOutOfRangeException before any state changes. The constructor assigns fields directly,
 * so IsChanged starts false, CheckState starts at 0 and every other data property starts null.
 */
using System;
using MELREVIO.Shared.BaseModel;
///<summary>
///酒店物品盘点对象
///</summary>


namespace  StockModels.ModelSet{

	/// <summary>
	/// Sealed, so the change and deletion flags below can only be altered through this class's own
	/// setters and MarkAsDeleted.
	/// </summary>
	[Serializable]

	public sealed class CheckModel : BaseViewModel
	{
	#region Constructors
		/// <summary>
		/// Writing fields directly keeps a fresh header clean: no change flag, no notifications.
		/// </summary>
		public CheckModel(){
			_id=null;
			_check_no=null;
			_check_warehouse_code=null;
			_check_warehouse_name=null;
			_check_time=null;
			_total_items=null;
			_total_money=null;
			_remark=null;
			_auditor=null;
			_auditor_name=null;
			_audit_time=null;
			_creater=null;
			_creater_name=null;
			_create_time=null;
			_modifier=null;
			_modify_time=null;
			_hotel_code=null;
			_site_code=null;
			// The one non-null start value; CheckState reads 0 rather than null until a caller
			// assigns it.
			_check_state=(short)0;
			_operator=null;
			_begintime=null;
			_endtime=null;
			_business_source=null;
            _source_address = null;
            _where_check_carehouse_code = null;
            _is_new_data = null;
		}
		#endregion
		#region private members
        private int? _is_new_data;
        /// <summary>
        /// This setter updates the change flag but never calls RaisePropertyChanged, so listeners
        /// bound to IsNewData are not notified when it changes.
        /// </summary>
        public int? IsNewData
        {
            get { return _is_new_data; }
            set
            {
                _isChanged |= _is_new_data != value;
                _is_new_data = value;
            }
        }
        private string _where_check_carehouse_code;
        /// <summary>
        /// There is no length check and no notification here, and the backing field is named
        /// _where_check_carehouse_code. Callers that bind to this property will not see updates.
        /// </summary>
        public string WhereCheckWarehouseCode
        {
            get { return _where_check_carehouse_code; }
            set
            {
                _isChanged |= _where_check_carehouse_code != value;
                _where_check_carehouse_code = value;
            }
        }
		/// <summary>
		/// Becomes true only through MarkAsDeleted and is never cleared in this class.
		/// </summary>
		private bool	_isDeleted;
		/// <summary>
		/// Every setter ORs its inequality into this flag. Once any property receives a different
		/// value, IsChanged stays true for the life of the object, even if the old value is
		/// restored.
		/// </summary>
		private bool _isChanged;

		private long?  _id;
		private string _check_no;
		private string _check_warehouse_code;
		private string _check_warehouse_name;
		private DateTime?  _check_time;
		private int? _total_items;
		private long? _total_money;
		private string _remark;
		private string _auditor;
		private string _auditor_name;
		private DateTime?  _audit_time;
		private string _creater;
		private string _creater_name;
		private DateTime?  _create_time;
		private string _modifier;
		private DateTime?  _modify_time;
		private string _hotel_code;
		private string _site_code;
		/// <summary>
		/// Nullable, yet the constructor sets it to 0, so null appears only if a caller assigns it.
		/// </summary>
		private short?  _check_state;
		private string _operator;
		private DateTime?  _begintime;
		private DateTime?  _endtime;
		private short?  _business_source;
        private string _source_address;
		#endregion


		#region public members

        public long? Id
        {
            get { return _id;}
            set
            {
                 // The flag is updated before the store so that the comparison sees the old value;
                 // swapping the two lines would always compare equal and never mark a change.
                 _isChanged |=  _id != value;
                 _id = value;
                RaisePropertyChanged ("Id");
            }
        }
        public string CheckNo
        {
            get { return _check_no;}
            set
            {
                 // Null bypasses the check. A 32-character number is stored, while 33 throws and
                 // leaves _check_no, _isChanged and listeners as they were.
                 if (value != null && value.Length > 32)
                 {
                    throw new ArgumentOutOfRangeException("Invalid value for CheckNo", value, value.ToString());
                 }
                 _isChanged |=  _check_no != value;
                 _check_no = value;
                RaisePropertyChanged ("CheckNo");
            }
        }
        public string CheckWarehouseCode
        {
            get { return _check_warehouse_code;}
            set
            {
                 if (value != null && value.Length > 32)
                 {
                    throw new ArgumentOutOfRangeException("Invalid value for CheckWarehouseCode", value, value.ToString());
                 }
                 _isChanged |=  _check_warehouse_code != value;
                 _check_warehouse_code = value;
                RaisePropertyChanged ("CheckWarehouseCode");
            }
        }
        public string CheckWarehouseName
        {
            get { return _check_warehouse_name;}
            set
            {
                 if (value != null && value.Length > 32)
                 {
                    throw new ArgumentOutOfRangeException("Invalid value for CheckWarehouseName", value, value.ToString());
                 }
                 _isChanged |=  _check_warehouse_name != value;
                 _check_warehouse_name = value;
                RaisePropertyChanged ("CheckWarehouseName");
            }
        }
        public DateTime?  CheckTime
        {
            get { return _check_time;}
            set
            {
                 // Lifted != on DateTime? compares the full value including ticks, so a time
                 // differing only in milliseconds still marks the record changed; null against any
                 // time also counts as a change.
                 _isChanged |=  _check_time != value;
                 _check_time = value;
                RaisePropertyChanged ("CheckTime");
            }
        }
        public int? TotalItems
        {
            get { return _total_items;}
            set
            {
                 _isChanged |=  _total_items != value;
                 _total_items = value;
                RaisePropertyChanged ("TotalItems");
            }
        }
        public long? TotalMoney
        {
            get { return _total_money;}
            set
            {
                 _isChanged |=  _total_money != value;
                 _total_money = value;
                RaisePropertyChanged ("TotalMoney");
            }
        }
        public string Remark
        {
            get { return _remark;}
            set
            {
                 // The longest allowed text on the header: up to 512 characters.
                 if (value != null && value.Length > 512)
                 {
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                 }
                 _isChanged |=  _remark != value;
                 _remark = value;
                RaisePropertyChanged ("Remark");
            }
        }
        public string Auditor
        {
            get { return _auditor;}
            set
            {
                 if (value != null && value.Length > 32)
                 {
                    throw new ArgumentOutOfRangeException("Invalid value for Auditor", value, value.ToString());
                 }
                 _isChanged |=  _auditor != value;
                 _auditor = value;
                RaisePropertyChanged ("Auditor");
            }
        }
        public string AuditorName
        {
            get { return _auditor_name;}
            set
            {
                 if (value != null && value.Length > 32)
                 {
                    throw new ArgumentOutOfRangeException("Invalid value for AuditorName", value, value.ToString());
                 }
                 _isChanged |=  _auditor_name != value;
                 _auditor_name = value;
                RaisePropertyChanged ("AuditorName");
            }
        }
        public DateTime?  AuditTime
        {
            get { return _audit_time;}
            set
            {
                 _isChanged |=  _audit_time != value;
                 _audit_time = value;
                RaisePropertyChanged ("AuditTime");
            }
        }
        public string Creater
        {
            get { return _creater;}
            set
            {
                 if (value != null && value.Length > 32)
                 {
                    throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
                 }
                 _isChanged |=  _creater != value;
                 _creater = value;
                RaisePropertyChanged ("Creater");
            }
        }
        public string CreaterName
        {
            get { return _creater_name;}
            set
            {
                 if (value != null && value.Length > 32)
                 {
                    throw new ArgumentOutOfRangeException("Invalid value for CreaterName", value, value.ToString());
                 }
                 _isChanged |=  _creater_name != value;
                 _creater_name = value;
                RaisePropertyChanged ("CreaterName");
            }
        }
        public DateTime?  CreateTime
        {
            get { return _create_time;}
            set
            {
                 _isChanged |=  _create_time != value;
                 _create_time = value;
                RaisePropertyChanged ("CreateTime");
            }
        }
        public string Modifier
        {
            get { return _modifier;}
            set
            {
                 if (value != null && value.Length > 32)
                 {
                    throw new ArgumentOutOfRangeException("Invalid value for Modifier", value, value.ToString());
                 }
                 _isChanged |=  _modifier != value;
                 _modifier = value;
                RaisePropertyChanged ("Modifier");
            }
        }
        public DateTime?  ModifyTime
        {
            get { return _modify_time;}
            set
            {
                 _isChanged |=  _modify_time != value;
                 _modify_time = value;
                RaisePropertyChanged ("ModifyTime");
            }
        }
        public string HotelCode
        {
            get { return _hotel_code;}
            set
            {
                 if (value != null && value.Length > 32)
                 {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                 }
                 _isChanged |=  _hotel_code != value;
                 _hotel_code = value;
                RaisePropertyChanged ("HotelCode");
            }
        }
        public string SiteCode
        {
            get { return _site_code;}
            set
            {
                 if (value != null && value.Length > 32)
                 {
                    throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString());
                 }
                 _isChanged |=  _site_code != value;
                 _site_code = value;
                RaisePropertyChanged ("SiteCode");
            }
        }
        /// <summary>
        /// Any short value is accepted; the setter does no range check on the state.
        /// </summary>
        public short?  CheckState
        {
            get { return _check_state;}
            set
            {
                 _isChanged |=  _check_state != value;
                 _check_state = value;
                RaisePropertyChanged ("CheckState");
            }
        }
        public string Operator
        {
            get { return _operator;}
            set
            {
                 if (value != null && value.Length > 32)
                 {
                    throw new ArgumentOutOfRangeException("Invalid value for Operator", value, value.ToString());
                 }
                 _isChanged |=  _operator != value;
                 _operator = value;
                RaisePropertyChanged ("Operator");
            }
        }
        
        /// <summary>
        /// SourceAddress allows 64 characters, so 64 passes and 65 throws.
        /// </summary>
        public string SourceAddress
        {
            get { return _source_address; }
            set
            {
                if (value != null && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for SourceAddress", value, value.ToString());
                }
                _isChanged |= _source_address != value;
                _source_address = value;
                RaisePropertyChanged("SourceAddress");
            }
        }
        /// <summary>
        /// BeginTime and EndTime are set independently; nothing here compares them, so a caller can
        /// store an end earlier than the begin.
        /// </summary>
        public DateTime?  BeginTime
        {
            get { return _begintime;}
            set
            {
                 _isChanged |=  _begintime != value;
                 _begintime = value;
                RaisePropertyChanged ("BeginTime");
            }
        }
        public DateTime?  EndTime
        {
            get { return _endtime;}
            set
            {
                 _isChanged |=  _endtime != value;
                 _endtime = value;
                RaisePropertyChanged ("EndTime");
            }
        }
        public short?  BusinessSource
        {
            get { return _business_source;}
            set
            {
                 _isChanged |=  _business_source != value;
                 _business_source = value;
                RaisePropertyChanged ("BusinessSource");
            }
        }
		#endregion
		
		/// <summary>
		/// Read-only view of the sticky flag; there is no public way to clear it on this class.
		/// </summary>
		public bool IsChanged{get { return _isChanged;}}
		public bool IsDeleted { get { return _isDeleted; } }
		/// <summary>
		/// Deletion also counts as a change, so code that filters by IsChanged will include deleted
		/// headers.
		/// </summary>
		public void MarkAsDeleted() { _isDeleted = true;_isChanged = true; }
 }
}
