/*
 * Holds a return-goods record together with warehouse and supplier details, a begin/end time pair
 * and some display fields, all as one change-tracking view model. Each setter compares the new
 * value with its backing field and ORs the outcome into the shared _isChanged flag, so one real
 * change makes IsChanged true, and nothing in the class resets it. Strings with a limit throw
 * ArgumentOutOfRangeException before the field or the flag changes. The limits are 32, 64, 128,
 * 256 or 512 characters depending on the property. AmountDecimal is the only property that also
 * calls RaisePropertyChanged, inherited from BaseViewModel.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
	public class YWReturnGoodsSupplierWHouseModel : BaseViewModel
	{
        /// <summary>
        /// Written by every setter, including the warehouse and supplier setters further down.
        /// Since it is only ever ORed, it moves from false to true and never back.
        /// </summary>
        private bool _isChanged;
		private bool _isDeleted;
		private long? _id;
		private string _return_goods_no;
		private short? _return_goods_state;
		private string _supplier_code;
		private string _return_warehouse_code;
		private DateTime? _return_goods_time;
		private int _total_items;
		private long? _total_money;
		private string _remark;
		private string _auditor;
		private DateTime? _audit_time;
		private DateTime? _create_time;
		private string _creater;
		private string _modifier;
		private DateTime? _modify_time;
		private string _hotel_code;
		private string _site_code;
		private short _is_confirm;
		private string _operator;
		private int _consult_money;
		/// <summary>
		/// Begin and end times are stored independently, and no setter checks that BeginTime comes
		/// before EndTime.
		/// </summary>
		private DateTime? _begin_time;
		private DateTime? _end_time;
	    private string _creater_name;
	    private string _auditor_name;
	    private short? _business_source;

        private string _return_name;

        private int? _amount_decimal;

	    /// <summary>
	    /// Fields declared further down, such as the warehouse, supplier and WhereWarehouse fields,
	    /// are still set here because member order in a C# class does not matter. Fields are
	    /// assigned directly, so IsChanged stays false after construction.
	    /// </summary>
	    public YWReturnGoodsSupplierWHouseModel()
	    {
	        _id = null;
	        _return_goods_no = null;
	        _return_goods_state = 0;
	        _supplier_code = null;
	        _return_warehouse_code = null;
	        _return_goods_time = null;
	        _total_items = 0;
	        _total_money = 0;
	        _remark = null;
	        _auditor = null;
	        _audit_time = null;
	        _create_time = null;
	        _creater = null;
	        _modifier = null;
	        _modify_time = null;
	        _hotel_code = null;
	        _site_code = null;
	        _is_confirm = 0;
	        _operator = null;
	        _consult_money = 0;
	        _begin_time = null;
	        _end_time = null;
	        _business_source = null;
            _warehouse_code = null;
            _warehouse_name = null;
            _is_delete = 0;
            _warehouse_state = 0;
            // This nullable id starts at 0, not null, while supplier_id below starts null. Setting
            // warehouse_id to null later therefore counts as a change.
            _warehouse_id = 0;
            _supplier_id = null;
            _supplier_title = null;
            // Stop is nullable but starts at 0, so a fresh instance reports 0 rather than null.
            _stop = 0;
            _linkman = null;
            _tel = null;
            _fax = null;
            _address = null;
            _bank = null;
            _account_name = null;
            _account_no = null;
	        _creater_name = null;
	        _auditor_name = null;
	        _return_name = null;
            _amount_decimal = null;
            _where_warehouse = null;
	    }
        /// <summary>
        /// Declared beside its property rather than with the other fields. The constructor above
        /// still nulls it.
        /// </summary>
        private string _where_warehouse;
        /// <summary>
        /// Unlike most string properties here, this one has no length limit.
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

        public int? AmountDecimal
        {
            get { return _amount_decimal; }
            set
            {
                _isChanged |= (_amount_decimal != value);
                _amount_decimal = value;
                // Runs on every assignment, even when the value equals the stored one, so
                // listeners are notified whether or not IsChanged moved. Assigning any other
                // property raises no notification from this class.
                this.RaisePropertyChanged("AmountDecimal");
            }
        }

        public string CreaterName
        {
            get { return _creater_name; }
            set
            {
                _isChanged |= (_creater_name != value);
                _creater_name = value;
            }
        }

        public string AuditorName
        {
            get { return _auditor_name; }
            set
            {
                _isChanged |= (_auditor_name != value);
                _auditor_name = value;
            }
        }

        /// <summary>
        /// ReturnName, like CreaterName and AuditorName, has no length limit.
        /// </summary>
        public string ReturnName
        {
            get { return _return_name; }
            set
            {
                _isChanged |= (_return_name != value);
                _return_name = value;
            }
        }
        
        public long? Id
		{
			get { return _id; }
			set
			{
				_isChanged |= (_id != value);
				_id = value;
			}
		}
		
		public string ReturnGoodsNo
		{
			get { return _return_goods_no; }
			set
			{
				// Null skips the check. A 32-character number is stored, while a 33-character one
				// throws and leaves the old number and the change flag as they were.
				if(value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for ReturnGoodsNo", value, value);
				}
				_isChanged |= (_return_goods_no != value);
				_return_goods_no = value;
			}
		}
		
		public short? BusinessSource
		{
			get { return _business_source; }
			set
			{
				_isChanged |= (_business_source != value);
				_business_source = value;
			}
		}
		
		public short? ReturnGoodsState
		{
			get { return _return_goods_state; }
			set
			{
				_isChanged |= (_return_goods_state != value);
				_return_goods_state = value;
			}
		}
		
		public string SupplierCode
		{
			get { return _supplier_code; }
			set
			{
				if(value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for SupplierCode", value, value);
				}
				_isChanged |= (_supplier_code != value);
				_supplier_code = value;
			}
		}
		
		public string ReturnWarehouseCode
		{
			get { return _return_warehouse_code; }
			set
			{
				if(value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for ReturnWarehouseCode", value, value);
				}
				_isChanged |= (_return_warehouse_code != value);
				_return_warehouse_code = value;
			}
		}
		
		public DateTime? ReturnGoodsTime
		{
			get { return _return_goods_time; }
			set
			{
				_isChanged |= (_return_goods_time != value);
				_return_goods_time = value;
			}
		}
		
		public DateTime? BeginTime
		{
			get { return _begin_time; }
			set
			{
				// Nullable DateTime values compare by value, so assigning the same moment again
				// does not mark the record changed. Null and any date count as different.
				_isChanged |= (_begin_time != value);
				_begin_time = value;
			}
		}
		
		
		public DateTime? EndTime
		{
			get { return _end_time; }
			set
			{
				_isChanged |= (_end_time != value);
				_end_time = value;
			}
		}
		
		
		public int TotalItems
		{
			get { return _total_items; }
			set
			{
				_isChanged |= (_total_items != value);
				_total_items = value;
			}
		}
		
		public long? TotalMoney
		{
			get { return _total_money; }
			set
			{
				_isChanged |= (_total_money != value);
				_total_money = value;
			}
		}
		
		public string Remark
		{
			get { return _remark; }
			set
			{
				// Remark has the highest limit in this class at 512 characters. Among the other
				// limited strings, SupplierTitle allows 128 and Address 256.
				if(value != null && value.Length > 512)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value);
				}
				_isChanged |= (_remark != value);
				_remark = value;
			}
		}
		
		public string Auditor
		{
			get { return _auditor; }
			set
			{
				if(value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Auditor", value, value);
				}
				_isChanged |= (_auditor != value);
				_auditor = value;
			}
		}
		
		public DateTime? AuditTime
		{
			get { return _audit_time; }
			set
			{
				_isChanged |= (_audit_time != value);
				_audit_time = value;
			}
		}
		
		public DateTime? CreateTime
		{
			get { return _create_time; }
			set
			{
				_isChanged |= (_create_time != value);
				_create_time = value;
			}
		}
		
		public string Creater
		{
			get { return _creater; }
			set
			{
				if(value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value);
				}
				_isChanged |= (_creater != value);
				_creater = value;
			}
		}
		
		public string Modifier
		{
			get { return _modifier; }
			set
			{
				if(value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Modifier", value, value);
				}
				_isChanged |= (_modifier != value);
				_modifier = value;
			}
		}
		
		public DateTime? ModifyTime
		{
			get { return _modify_time; }
			set
			{
				_isChanged |= (_modify_time != value);
				_modify_time = value;
			}
		}
		
		public string HotelCode
		{
			get { return _hotel_code; }
			set
			{
				if(value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value);
				}
				_isChanged |= (_hotel_code != value);
				_hotel_code = value;
			}
		}
		
		public string SiteCode
		{
			get { return _site_code; }
			set
			{
				if(value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value);
				}
				_isChanged |= (_site_code != value);
				_site_code = value;
			}
		}
		
		public short IsConfirm
		{
			get { return _is_confirm; }
			set
			{
				_isChanged |= (_is_confirm != value);
				_is_confirm = value;
			}
		}
		
		public string Operator
		{
			get { return _operator; }
			set
			{
				if(value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for Operator", value, value);
				}
				_isChanged |= (_operator != value);
				_operator = value;
			}
		}
		
		public int ConsultMoney
		{
			get { return _consult_money; }
			set
			{
				_isChanged |= (_consult_money != value);
				_consult_money = value;
			}
		}
        
        /// <summary>
        /// Becomes true after the first assignment that differs from the stored value, and no
        /// method in this class resets it.
        /// </summary>
        public bool IsChanged
        {
          get { return _isChanged; }
		}
		
		/// <summary>
		/// Read-only and separate from IsDelete below, which is a settable short.
		/// </summary>
		public bool IsDeleted
        {
          get { return _isDeleted; }
        }
        /// <summary>
        /// The warehouse and supplier fields are grouped after the return-goods members, and the
        /// constructor above gives each of them its starting value.
        /// </summary>
        private long? _warehouse_id;
        private string _warehouse_code;
        private string _warehouse_name;
	    private short _is_delete;
        private short _warehouse_state;
        private long? _supplier_id;
        private string _supplier_title;
        private short? _stop;
        private string _linkman;
        private string _tel;
        private string _fax;
        private string _address;
        private string _bank;
        private string _account_name;
        private string _account_no;
        /// <summary>
        /// Unlike the other properties, this name is lower-case, so any code that refers to it by
        /// name must use warehouse_id exactly.
        /// </summary>
        public long? warehouse_id
        {
            get { return _warehouse_id; }
            set
            {
                _isChanged |= (_warehouse_id != value);
                _warehouse_id = value;
            }
        }

        public string WarehouseCode
        {
            get { return _warehouse_code; }
            set
            {
                // Codes longer than 32 characters throw before anything is stored.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for WarehouseCodes", value, value);
                }
                _isChanged |= (_warehouse_code != value);
                _warehouse_code = value;
            }
        }

        public string WarehouseName
        {
            get { return _warehouse_name; }
            set
            {
                // Warehouse names allow 64 characters, twice the limit for the code.
                if (value != null && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for WarehouseName", value, value);
                }
                _isChanged |= (_warehouse_name != value);
                _warehouse_name = value;
            }
        }

        /// <summary>
        /// A short rather than a bool. It starts at 0, and any short value is stored without a
        /// range check.
        /// </summary>
        public short IsDelete
        {
            get { return _is_delete; }
            set
            {
                _isChanged |= (_is_delete != value);
                _is_delete = value;
            }
        }

        /// <summary>
        /// Starts at 0 and is stored as given, with no range check.
        /// </summary>
        public short WarehouseState
        {
            get { return _warehouse_state; }
            set
            {
                _isChanged |= (_warehouse_state != value);
                _warehouse_state = value;
            }
        }
        #region 供应商仓库信息

        /// <summary>
        /// Lower-case like warehouse_id, but it starts null in the constructor where warehouse_id
        /// starts at 0.
        /// </summary>
        public long? supplier_id
        {
            get { return _supplier_id; }
            set
            {
                _isChanged |= (_supplier_id != value);
                _supplier_id = value;
            }
        }

        public string SupplierTitle
        {
            get { return _supplier_title; }
            set
            {
                // The title allows 128 characters, and 129 throws before the field or the flag
                // changes.
                if (value != null && value.Length > 128)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for SupplierTitle", value, value);
                }
                _isChanged |= (_supplier_title != value);
                _supplier_title = value;
            }
        }

        public short? Stop
        {
            get { return _stop; }
            set
            {
                // The constructor stored 0, so assigning null later counts as a change, while
                // assigning 0 does not.
                _isChanged |= (_stop != value);
                _stop = value;
            }
        }

        public string Linkman
        {
            get { return _linkman; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Linkman", value, value);
                }
                _isChanged |= (_linkman != value);
                _linkman = value;
            }
        }
        
        public string Tel
        {
            get { return _tel; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Tel", value, value);
                }
                _isChanged |= (_tel != value);
                _tel = value;
            }
        }
        
        public string Fax
        {
            get { return _fax; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Fax", value, value);
                }
                _isChanged |= (_fax != value);
                _fax = value;
            }
        }
        
        public string Address
        {
            get { return _address; }
            set
            {
                // Address allows 256 characters, the largest limit among the supplier fields.
                if (value != null && value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Address", value, value);
                }
                _isChanged |= (_address != value);
                _address = value;
            }
        }
        
        public string Bank
        {
            get { return _bank; }
            set
            {
                // Bank names allow 64 characters, while the account name and number below stop at
                // 32.
                if (value != null && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Bank", value, value);
                }
                _isChanged |= (_bank != value);
                _bank = value;
            }
        }
        
        public string AccountName
        {
            get { return _account_name; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for AccountName", value, value);
                }
                _isChanged |= (_account_name != value);
                _account_name = value;
            }
        }

        public string AccountNo
        {
            get { return _account_no; }
            set
            {
                // Longer than 32 characters throws. Null is allowed and clears the stored number.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for AccountNo", value, value);
                }
                _isChanged |= (_account_no != value);
                _account_no = value;
            }
        }
        #endregion
	}

}
