/*
 * Holds one return-goods record as a change-tracking view model whose setters check string lengths
 * and record whether any value differs from the stored one. Every setter compares the incoming
 * value with its backing field and ORs the result into the shared _isChanged flag, so the flag
 * turns true on the first real change and stays true. Setters with a length limit throw
 * ArgumentOutOfRangeException before touching the field or the flag, so a rejected value leaves
 * the record as it was. MarkAsDeleted sets both the deleted and changed flags, and none of the
 * setters raise property-change notifications.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
	[Serializable]
	public sealed class YWReturnGoodsModel : BaseViewModel
	{
        /// <summary>
        /// Shared by every setter, and nothing in this class clears it, so after one differing
        /// assignment IsChanged stays true even if the old value is later put back.
        /// </summary>
        private bool _isChanged;
		/// <summary>
		/// Only MarkAsDeleted writes this field, and nothing here sets it back to false.
		/// </summary>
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

	    private string _creater_name;
	    private string _auditor_name;
	    private short? _business_source;

        private int? _is_new_data;
        
        private string _rela_id;
        
        /// <summary>
        /// Most fields start null, but the state, item count, both money fields and the confirm
        /// flag start at 0, so a new instance reports ReturnGoodsState 0 and TotalMoney 0 rather
        /// than null. Fields are written directly, so IsChanged is false after construction.
        /// </summary>
        public YWReturnGoodsModel()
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
	        _creater_name = null;
	        _auditor_name = null;
	        _business_source = null;
	        _is_new_data = null;
	        _rela_id = null;
	    }

        public string RelaId
        {
            get { return _rela_id; }
            set
            {
                // Strings compare by content, so assigning another string with the same characters
                // does not mark the record changed, while null and any non-null string count as
                // different.
                _isChanged |= (_rela_id != value);
                _rela_id = value;
            }
        }

        public int? IsNewData
        {
            get { return _is_new_data; }
            set
            {
                // Nullable comparison treats null and 0 as different, so moving IsNewData from
                // null to 0 marks the record changed.
                _isChanged |= (_is_new_data != value);
                _is_new_data = value;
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
				// throws before the field or the change flag is updated.
				if(value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("Invalid value for ReturnGoodsNo", value, value);
				}
				_isChanged |= (_return_goods_no != value);
				_return_goods_no = value;
			}
		}
		
		public short? ReturnGoodsState
		{
			get { return _return_goods_state; }
			set
			{
				// The constructor stores 0 here, so assigning 0 to a new instance leaves IsChanged
				// false, but assigning null counts as a change.
				_isChanged |= (_return_goods_state != value);
				_return_goods_state = value;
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
		
		public int TotalItems
		{
			get { return _total_items; }
			set
			{
				// No range check is applied, so negative counts are stored as given. Unlike
				// TotalMoney, this int has no null state.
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
				// Remark allows up to 512 characters, the highest limit in this class. Every other
				// limited string here stops at 32.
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
				// IsConfirm is a non-nullable short that starts at 0, so it has no null state the
				// way ReturnGoodsState does.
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
        /// Read-only. Only the setters and MarkAsDeleted can turn it true, and nothing here turns
        /// it back to false.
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
        /// Also raises the changed flag, so a deleted record reports IsChanged true even if no
        /// property was ever assigned. The property values themselves are kept.
        /// </summary>
        public void MarkAsDeleted()
        {
          _isDeleted = true;
          _isChanged = true;
        }
	}

}
