/*
 * Holds one stock adjustment document as a bindable record: number, warehouse, type, state,
 * totals, audit and creation fields, plus time-range and Where fields. Each setter compares the
 * incoming value with the stored one and ORs the result into one shared changed flag. The flag
 * therefore turns true on the first real change, and nothing in this class turns it back. Most
 * setters then call RaisePropertyChanged with the property's name, and many string setters reject
 * over-long values before storing anything. MarkAsDeleted sets both the deleted flag and the
 * changed flag.
 */
namespace StockModels.ModelSet
{
	using System;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using MELREVIO.Shared.BaseModel;

	/// <summary>
	/// Marks the type for runtime serialization of its fields, so the private values, including the
	/// changed and deleted flags, are part of what gets serialized.
	/// </summary>
	[global::System.Serializable]
	public sealed class AdjustModel : BaseViewModel
	{
		#region Raw Values
		/// <summary>
		/// Shared by every setter below and only ever set to true here. Each setter ORs in whether
		/// its value differed, and MarkAsDeleted sets it outright; no member of this class clears
		/// it.
		/// </summary>
		private bool _isChanged;
		/// <summary>
		/// Written only by MarkAsDeleted; no member here resets it to false.
		/// </summary>
		private bool _isDeleted;

		private long? _id = null;
		private string _adjust_no = null;
		private string _adjust_warehouse_code = null;
		private string _adjust_warehouse_name = null;
		private DateTime? _adjust_time = null;
		private int? _adjust_type = null;
		/// <summary>
		/// These totals start at 0 rather than null, so a fresh model reads 0. Writing 0 back does
		/// not count as a change. Writing null does, because null and 0 compare unequal for
		/// nullable values.
		/// </summary>
		private int? _total_items = new int?(0);
		private long? _total_money = new long?(0);
		private short? _adjust_state = null;
		private string _remark = null;
		private string _auditor = null;
		private string _auditor_name = null;
		private DateTime? _audit_time = null;
		private string _creater = null;
		private string _creater_name = null;
		private DateTime? _create_time = null;
		private string _modifier = null;
		private DateTime? _modify_time = null;
		private string _hotel_code = null;
		private string _site_code = null;
		private string _sale_address;
		private short? _business_source;
		private string _operator;
		private DateTime? _begintime;
		private DateTime? _endtime;
        private int? _is_new_data;
        private string _where_warehouse;
		#endregion
		#region Properties
        /// <summary>
        /// Unlike most properties here, this setter updates the changed flag but raises no
        /// property-change notification and has no length check.
        /// </summary>
        public string WhereWarehouse
        {
            get { return _where_warehouse; }
            set
            {
                _isChanged |= (_where_warehouse != value);
                _where_warehouse = value;
            }
        }
        /// <summary>
        /// Same pattern as WhereWarehouse: it is tracked for changes, sends no notification and
        /// accepts any value, including null.
        /// </summary>
        public int? IsNewData
        {
            get { return _is_new_data; }
            set
            {
                _isChanged |= (_is_new_data != value);
                _is_new_data = value;
            }
        }
		/// <summary>
        /// PK
		/// </summary>
        public long? Id
		{
			get { return _id; }
			// The comparison runs on the nullable values. Assigning null over null, or 5 over 5,
			// leaves the flag untouched, while 5 over null sets it. RaisePropertyChanged is called
			// on every assignment, whether the value changed or not.
			set { _isChanged |= (_id != value); _id = value; this.RaisePropertyChanged("Id"); }
		}
		/// <summary>
		/// 调拨单号
		/// </summary>
        public string AdjustNo
		{
			get { return _adjust_no; }
			set
			{
				// Values longer than 32 characters throw before any field is written, so the
				// stored value and the changed flag stay as they were. Null and strings of up to
				// 32 characters pass: a 33-character number throws, while a 32-character one is
				// stored.
				if (value != null
					&& value.Length > 32) {
					// The first argument fills the exception's parameter name, and the rejected
					// string is passed both as the actual value and as the message.
					throw new ArgumentOutOfRangeException("Invalid value for AdjustNo", value, value == null ? "<null>" : value.ToString());
				}
				// String != compares contents, so assigning an equal string held in a different
				// instance does not mark the model changed.
				_isChanged |= (_adjust_no != value); _adjust_no = value; this.RaisePropertyChanged("AdjustNo");
			}
		}
		/// <summary>
		/// 仓库编码
		/// </summary>
        public string AdjustWarehouseCode
		{
			get { return _adjust_warehouse_code; }
			set
			{
				if (value != null
					&& value.Length > 32) {
					throw new ArgumentOutOfRangeException("Invalid value for AdjustWarehouseCode", value, value == null ? "<null>" : value.ToString());
				}
				_isChanged |= (_adjust_warehouse_code != value); _adjust_warehouse_code = value; this.RaisePropertyChanged("AdjustWarehouseCode");
			}
		}
		/// <summary>
		/// 仓库名称
		/// </summary>
        public string AdjustWarehouseName
		{
			get { return _adjust_warehouse_name; }
			set
			{
				if (value != null
					&& value.Length > 32) {
					throw new ArgumentOutOfRangeException("Invalid value for AdjustWarehouseName", value, value == null ? "<null>" : value.ToString());
				}
				_isChanged |= (_adjust_warehouse_name != value); _adjust_warehouse_name = value; this.RaisePropertyChanged("AdjustWarehouseName");
			}
		}
		/// <summary>
		/// 单据时间
		/// </summary>
        public DateTime? AdjustTime
		{
			get { return _adjust_time; }
			set { _isChanged |= (_adjust_time != value); _adjust_time = value; this.RaisePropertyChanged("AdjustTime"); }
		}
		/// <summary>
		/// 单据类型：132调入，133调出
		/// </summary>
        public int? AdjustType
		{
			get { return _adjust_type; }
			set { _isChanged |= (_adjust_type != value); _adjust_type = value; this.RaisePropertyChanged("AdjustType"); }
		}
		/// <summary>
		/// 总项数（不累计重复数据）
		/// </summary>
        public int? TotalItems
		{
			get { return _total_items; }
			set { _isChanged |= (_total_items != value); _total_items = value; this.RaisePropertyChanged("TotalItems"); }
		}
		/// <summary>
		/// 单据总金额(分)
		/// </summary>
        public long? TotalMoney
		{
			get { return _total_money; }
			set { _isChanged |= (_total_money != value); _total_money = value; this.RaisePropertyChanged("TotalMoney"); }
		}
		/// <summary>
		/// 单据状态：0暂存，1审核完
		/// </summary>
        public short? AdjustState
		{
			get { return _adjust_state; }
			set { _isChanged |= (_adjust_state != value); _adjust_state = value; this.RaisePropertyChanged("AdjustState"); }
		}
		/// <summary>
		/// 备注
		/// </summary>
        public string Remark
		{
			get { return _remark; }
			set
			{
				if (value != null
					&& value.Length > 512) {
					throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value == null ? "<null>" : value.ToString());
				}
				_isChanged |= (_remark != value); _remark = value; this.RaisePropertyChanged("Remark");
			}
		}
		/// <summary>
		/// 审核人
		/// </summary>
        public string Auditor
		{
			get { return _auditor; }
			set
			{
				if (value != null
					&& value.Length > 32) {
					throw new ArgumentOutOfRangeException("Invalid value for Auditor", value, value == null ? "<null>" : value.ToString());
				}
				_isChanged |= (_auditor != value); _auditor = value; this.RaisePropertyChanged("Auditor");
			}
		}
		/// <summary>
		/// 审核人
		/// </summary>
        public string AuditorName
		{
			get { return _auditor_name; }
			set
			{
				if (value != null
					&& value.Length > 32) {
					throw new ArgumentOutOfRangeException("Invalid value for AuditorName", value, value == null ? "<null>" : value.ToString());
				}
				_isChanged |= (_auditor_name != value); _auditor_name = value; this.RaisePropertyChanged("AuditorName");
			}
		}
		/// <summary>
		/// 审核时间
		/// </summary>
        public DateTime? AuditTime
		{
			get { return _audit_time; }
			set { _isChanged |= (_audit_time != value); _audit_time = value; this.RaisePropertyChanged("AuditTime"); }
		}
		/// <summary>
		/// 创建者
		/// </summary>
        public string Creater
		{
			get { return _creater; }
			set
			{
				if (value != null
					&& value.Length > 32) {
					throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value == null ? "<null>" : value.ToString());
				}
				_isChanged |= (_creater != value); _creater = value; this.RaisePropertyChanged("Creater");
			}
		}
		/// <summary>
		/// 创建者
		/// </summary>
        public string CreaterName
		{
			get { return _creater_name; }
			set
			{
				if (value != null
					&& value.Length > 32) {
					throw new ArgumentOutOfRangeException("Invalid value for CreaterName", value, value == null ? "<null>" : value.ToString());
				}
				_isChanged |= (_creater_name != value); _creater_name = value; this.RaisePropertyChanged("CreaterName");
			}
		}
		/// <summary>
		/// 创建时间
		/// </summary>
        public DateTime? CreateTime
		{
			get { return _create_time; }
			set { _isChanged |= (_create_time != value); _create_time = value; this.RaisePropertyChanged("CreateTime"); }
		}
		/// <summary>
		/// 修改者
		/// </summary>
        public string Modifier
		{
			get { return _modifier; }
			set
			{
				if (value != null
					&& value.Length > 32) {
					throw new ArgumentOutOfRangeException("Invalid value for Modifier", value, value == null ? "<null>" : value.ToString());
				}
				_isChanged |= (_modifier != value); _modifier = value; this.RaisePropertyChanged("Modifier");
			}
		}
		/// <summary>
		/// 修改时间
		/// </summary>
        public DateTime? ModifyTime
		{
			get { return _modify_time; }
			set { _isChanged |= (_modify_time != value); _modify_time = value; this.RaisePropertyChanged("ModifyTime"); }
		}

        /// <summary>
        /// Validated and tracked like the other 32-character code fields, and it raises a
        /// notification on each assignment.
        /// </summary>
        public string HotelCode
        {
			get { return _hotel_code; }
			set
			{
				if (value != null
					&& value.Length > 32) {
					throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value == null ? "<null>" : value.ToString());
				}
				_isChanged |= (_hotel_code != value); _hotel_code = value;	this.RaisePropertyChanged("HotelCode");
			}
        }

        public string SiteCode
        {
			get { return _site_code; }
			set
			{
				if (value != null
					&& value.Length > 32) {
					throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value == null ? "<null>" : value.ToString());
				}
				_isChanged |= (_site_code != value); _site_code = value; this.RaisePropertyChanged("SiteCode");
			}
        }

        /// <summary>
        /// Unlike the neighbouring string properties, SaleAddress has no length limit; it is still
        /// change-tracked and notified.
        /// </summary>
        public string SaleAddress
        {
            get { return _sale_address; }
            set { _isChanged |= (_sale_address != value); _sale_address = value; this.RaisePropertyChanged("SaleAddress"); }
        }

        public short? BusinessSource
        {
            get { return _business_source; }
            set { _isChanged |= (_business_source != value); _business_source = value; this.RaisePropertyChanged("BusinessSource"); }
        }

        public string Operator
        {
            get { return _operator; }
            set
            {
                if (value != null
                    && value.Length > 32) {
                    throw new ArgumentOutOfRangeException("Invalid value for Operator", value, value == null ? "<null>" : value.ToString());
                }
                _isChanged |= (_operator != value); _operator = value; this.RaisePropertyChanged("Operator");
            }
        }

        /// <summary>
        /// The setters do not compare BeginTime with EndTime, so either may be null, and their
        /// order is left to callers.
        /// </summary>
        public DateTime? BeginTime
        {
            get { return _begintime; }
            set { _isChanged |= (_begintime != value); _begintime = value; this.RaisePropertyChanged("BeginTime"); }
        }

        public DateTime? EndTime
        {
            get { return _endtime; }
            set { _isChanged |= (_endtime != value); _endtime = value; this.RaisePropertyChanged("EndTime"); }
        }

		#endregion
		#region Object Overrides
        /// <summary>
        /// 创建默认Model
        /// </summary>
        public AdjustModel()
        {
        }
        #region IEditableObject Members

		/// <summary>
		/// A read-only view of the shared flag; it can change only through the property setters or
		/// MarkAsDeleted.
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
		/// Also sets the changed flag, so a deleted model reports IsChanged true even if no
		/// property was edited. It raises no property-change notification, and nothing in this
		/// class undoes it.
		/// </summary>
		public void MarkAsDeleted()
        {
			_isDeleted = true;
			_isChanged = true;
		}
		#endregion
		#endregion
	}
}
