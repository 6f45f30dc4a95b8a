/*
 * Carries a flat set of sale-out data in one bindable object. It holds document header fields
 * (numbers, state, creator, auditor, times, site), warehouse fields, one detail line's goods,
 * quantity and unit, and query inputs such as a begin/end time and a warehouse filter string.
 * Every setter ORs an old-versus-new comparison into a private _isChanged flag that IsChanged
 * reports, so the flag records whether any property was ever given a different value. Many setters
 * also call RaisePropertyChanged from BaseViewModel with the property name, while the warehouse,
 * time-range, name and filter properties skip it. String setters with a length limit throw
 * ArgumentOutOfRangeException before storing.
 */
using System;
using System.Xml.Serialization;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
	/// <summary>
	/// [Model] 销售Model
	/// </summary>
	[Serializable]
	 public class YWSaleOutDetailWarehouseModel : BaseViewModel
	{
		   
		/// <summary>
		/// 默认构造函数
		/// </summary>
		public YWSaleOutDetailWarehouseModel()
		{
			// Fields are set directly, bypassing the setters, so a new instance has IsChanged
			// false. TotalItems, TotalMoney, Amount and IsDelete start at zero, and everything
			// else starts as null.
			_id = null;
			_sale_no = null;
			_account_no = null;
			_sale_state = null;
			_sale_time = null;
			_creater = null;
			_create_time = null;
			_total_items = 0;
			_total_money = 0;
			_remark = null;
			_auditor = null;
			_audit_time = null;
			_modifier = null;
			_modify_time = null;
			_hotel_code = null;
			_site_code = null;
			_is_confirm = null;
			_operator = null;
            _WarehouseId = null;
            _warehouse_code = null;
            _warehouse_name = null;
            _responsible_by = null;
            _is_delete = 0;
            _warehouse_state = null;
            _SaleOutDetailId = null;
            _goods_code = null;
            _goods_name = null;
            _sale_warehouse_code = null;
            _amount = 0;
            _is_difference = null;
            _sale_unit_code = null;
            _begin_time = null;
            _end_time = null;
            _creater_name = null;
            _auditor_name = null;
            _business_source = null;
            _return_name = null;
            _sale_total_money = null;
            _amount_decimal = null;
            _where_warehouse = null;
		}

        /// <summary>
        /// 过滤仓库条件
        /// </summary>
        public string WhereWarehouse
        {
            get
            {
                return _where_warehouse;
            }
            set
            {
                // The filter string is stored with no length limit and no notification; only the
                // change flag records it.
                _isChanged |= _where_warehouse != value;
                _where_warehouse = value;
            }
        }

        /// <summary>
        /// 销售数量小数位
        /// </summary>
        public int? AmountDecimal
        {
            get
            {
                return _amount_decimal;
            }
            set
            {
                // The flag only turns on: restoring an earlier value does not clear it. With int?,
                // null to 3 sets it, while 3 to 3 and null to null do not.
                _isChanged |= _amount_decimal != value;
                _amount_decimal = value;
                RaisePropertyChanged("AmountDecimal");
            }
        }


        /// <summary>
        /// 业务来源
        /// </summary>
        public short? BusinessSource
        {
            get
            {
                return _business_source;
            }
            set
            {
                // BusinessSource and IsDifference store any short value or null without a range
                // check.
                _isChanged |= _business_source != value;
                _business_source = value;
                RaisePropertyChanged("BusinessSource");
            }
        }


        /// <summary>
        /// 差异标识
        /// </summary>
        public short? IsDifference
        {
            get
            {
                return _is_difference;
            }
            set
            {
                _isChanged |= _is_difference != value;
                _is_difference = value;
                RaisePropertyChanged("IsDifference");
            }
        }


        /// <summary>
        /// 退货人姓名
        /// </summary>
        public string ReturnName
        {
            get
            {
                return _return_name;
            }
            set
            {
                // ReturnName has no length limit and raises no notification.
                _isChanged |= _return_name != value;
                _return_name = value;
            }
        }	
		/// <summary>
		/// 标识ID
		/// </summary>
		public long? Id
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
		
		/// <summary>
		/// 出库单号
		/// </summary>
		public string SaleNo
		{
			get
			{
				return _sale_no;
			}
			set
			{
				// The length check comes before any write, so a throw leaves field and flag
				// unchanged. Null passes; 32 characters are stored and 33 throw.
				if (value != null && value.Length > 32)
				{
                    throw new ArgumentOutOfRangeException("Invalid value for SaleNo" , value , value.ToString() );
				}
				_isChanged |= _sale_no != value;
				_sale_no = value;
				RaisePropertyChanged("SaleNo");
			}
		}
		
		/// <summary>
		/// 账务单号
		/// </summary>
		public string AccountNo
		{
			get
			{
				return _account_no;
			}
			set
			{
				if (value != null && value.Length > 32)
				{
                    throw new ArgumentOutOfRangeException("Invalid value for AccountNo" , value , value.ToString() );
				}
				_isChanged |= _account_no != value;
				_account_no = value;
				RaisePropertyChanged("AccountNo");
			}
		}
		
		/// <summary>
		/// 出库单状态 1:等待出仓 2:结算 -1:已取消  
		/// </summary>
		public short? SaleState
		{
			get
			{
				return _sale_state;
			}
			set
			{
				// The listed states are not enforced: any short value or null is stored as given.
				_isChanged |= _sale_state != value;
				_sale_state = value;
				RaisePropertyChanged("SaleState");
			}
		}
		
		/// <summary>
		/// 出库时间
		/// </summary>
		public DateTime? SaleTime
		{
			get
			{
				return _sale_time;
			}
			set
			{
				// DateTime equality compares ticks and ignores Kind, so the same tick count with a
				// different Kind counts as unchanged.
				_isChanged |= _sale_time != value;
				_sale_time = value;
				RaisePropertyChanged("SaleTime");
			}
		}
		
		/// <summary>
		/// 创建人编码
		/// </summary>
		public string Creater
		{
			get
			{
				return _creater;
			}
			set
			{
				if (value != null && value.Length > 32)
				{
                    throw new ArgumentOutOfRangeException("Invalid value for Creater" , value , value.ToString() );
				}
				_isChanged |= _creater != value;
				_creater = value;
				RaisePropertyChanged("Creater");
			}
		}
		
		/// <summary>
		/// 创建时间
		/// </summary>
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
		
		/// <summary>
		/// 品项数
		/// </summary>
		public int TotalItems
		{
			get
			{
				return _total_items;
			}
			set
			{
				_isChanged |= _total_items != value;
				_total_items = value;
				RaisePropertyChanged("TotalItems");
			}
		}
		
		/// <summary>
		/// 合计金额
		/// </summary>
		public int TotalMoney
		{
			get
			{
				return _total_money;
			}
			set
			{
				// TotalMoney is an int field kept separately from the long? SaleTotalMoney;
				// neither is computed from the other.
				_isChanged |= _total_money != value;
				_total_money = value;
				RaisePropertyChanged("TotalMoney");
			}
		}
		
		/// <summary>
		/// 备注
		/// </summary>
		public string Remark
		{
			get
			{
				return _remark;
			}
			set
			{
				if (value != null && value.Length > 512)
				{
                    throw new ArgumentOutOfRangeException("Invalid value for Remark" , value , value.ToString() );
				}
				_isChanged |= _remark != value;
				_remark = value;
				RaisePropertyChanged("Remark");
			}
		}
		
		/// <summary>
		/// 审核人编码
		/// </summary>
		public string Auditor
		{
			get
			{
				return _auditor;
			}
			set
			{
				if (value != null && value.Length > 32)
				{
                    throw new ArgumentOutOfRangeException("Invalid value for Auditor" , value , value.ToString() );
				}
				_isChanged |= _auditor != value;
				_auditor = value;
				RaisePropertyChanged("Auditor");
			}
		}
		
		/// <summary>
		/// 审核时间
		/// </summary>
		public DateTime? AuditTime
		{
			get
			{
				return _audit_time;
			}
			set
			{
				_isChanged |= _audit_time != value;
				_audit_time = value;
				RaisePropertyChanged("AuditTime");
			}
		}
		
		/// <summary>
		/// 修改人
		/// </summary>
		public string Modifier
		{
			get
			{
				return _modifier;
			}
			set
			{
				if (value != null && value.Length > 32)
				{
                    throw new ArgumentOutOfRangeException("Invalid value for Modifier" , value , value.ToString() );
				}
				_isChanged |= _modifier != value;
				_modifier = value;
				RaisePropertyChanged("Modifier");
			}
		}
		
		/// <summary>
		/// 修改时间
		/// </summary>
		public DateTime? ModifyTime
		{
			get
			{
				return _modify_time;
			}
			set
			{
				_isChanged |= _modify_time != value;
				_modify_time = value;
				RaisePropertyChanged("ModifyTime");
			}
		}
		
		/// <summary>
		/// 实例编码
		/// </summary>
		public string HotelCode
		{
			get
			{
				return _hotel_code;
			}
			set
			{
				if (value != null && value.Length > 32)
				{
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode" , value , value.ToString() );
				}
				_isChanged |= _hotel_code != value;
				_hotel_code = value;
				RaisePropertyChanged("HotelCode");
			}
		}
		
		/// <summary>
		/// 场所编码
		/// </summary>
		public string SiteCode
		{
			get
			{
				return _site_code;
			}
			set
			{
				if (value != null && value.Length > 32)
				{
                    throw new ArgumentOutOfRangeException("Invalid value for SiteCode" , value , value.ToString() );
				}
				_isChanged |= _site_code != value;
				_site_code = value;
				RaisePropertyChanged("SiteCode");
			}
		}
		
		/// <summary>
		/// 确认标志 0 未确认 1 已确认
		/// </summary>
		public short? IsConfirm
		{
			get
			{
				return _is_confirm;
			}
			set
			{
				// The listed 0/1 meanings are not enforced; any short or null is accepted.
				_isChanged |= _is_confirm != value;
				_is_confirm = value;
				RaisePropertyChanged("IsConfirm");
			}
		}
		
		/// <summary>
		/// 操作员
		/// </summary>
		public string Operator
		{
			get
			{
				return _operator;
			}
			set
			{
				if (value != null && value.Length > 32)
				{
                    throw new ArgumentOutOfRangeException("Invalid value for Operator" , value , value.ToString() );
				}
				_isChanged |= _operator != value;
				_operator = value;
				RaisePropertyChanged("Operator");
			}
		}
		

		/// <summary>
		/// 是否已修改
		/// </summary>
		public bool IsChanged
		{
			// Read-only: only the setters and MarkAsDeleted write the flag, and no member here
			// clears it.
			get
			{
				return _isChanged;
			}
		}
		
		/// <summary>
		/// 是否已删除
		/// </summary>
		public bool IsDeleted
		{
			get
			{
				return _isDeleted;
			}
		}
		
			
		/// <summary>
		/// WarehouseId through WarehouseState update the change flag but raise no property
		/// notification.
		/// </summary>
		public long? WarehouseId
		{
			get
			{
				return _WarehouseId;
			}
			set
			{
				_isChanged |= _WarehouseId != value;
				_WarehouseId = value;
			}
		}
			
		public string WarehouseCode
		{
			get
			{
				return _warehouse_code;
			}
			set
			{
				// Warehouse codes allow 32 characters; WarehouseName below allows 64.
				if (value != null && value.Length > 32)
				{
                    throw new ArgumentOutOfRangeException("Invalid value for WarehouseCode" , value , value.ToString() );
				}
				_isChanged |= _warehouse_code != value;
				_warehouse_code = value;
			}
		}
			
		public string WarehouseName
		{
			get
			{
				return _warehouse_name;
			}
			set
			{
				if (value != null && value.Length > 64)
				{
                    throw new ArgumentOutOfRangeException("Invalid value for WarehouseName" , value , value.ToString() );
				}
				_isChanged |= _warehouse_name != value;
				_warehouse_name = value;
			}
		}
			
		public string ResponsibleBy
		{
			get
			{
				return _responsible_by;
			}
			set
			{
				if (value != null && value.Length > 32)
				{
                    throw new ArgumentOutOfRangeException("Invalid value for ResponsibleBy" , value , value.ToString() );
				}
				_isChanged |= _responsible_by != value;
				_responsible_by = value;
			}
		}
			
		/// <summary>
		/// This short field is independent of IsDeleted. Setting it does not mark the object
		/// deleted, and MarkAsDeleted does not change it.
		/// </summary>
		public short IsDelete
		{
			get
			{
				return _is_delete;
			}
			set
			{
				_isChanged |= _is_delete != value;
				_is_delete = value;
			}
		}
			
		public short? WarehouseState
		{
			get
			{
				return _warehouse_state;
			}
			set
			{
				_isChanged |= _warehouse_state != value;
				_warehouse_state = value;
			}
		}

		/// <summary>
		/// 出库明细ID
		/// </summary>
		public long? SaleOutDetailId
		{
			get
			{
				return _SaleOutDetailId;
			}
			set
			{
				_isChanged |= _SaleOutDetailId != value;
				_SaleOutDetailId = value;
				RaisePropertyChanged("SaleOutDetailId");
			}
		}

		/// <summary>
		/// 物品编码
		/// </summary>
		public string GoodsCode
		{
			get
			{
				return _goods_code;
			}
			set
			{
				if (value != null && value.Length > 32)
				{
                    throw new ArgumentOutOfRangeException("Invalid value for GoodsCode" , value , value.ToString() );
				}
				_isChanged |= _goods_code != value;
				_goods_code = value;
				RaisePropertyChanged("GoodsCode");
			}
		}

		/// <summary>
		/// 物品名称
		/// </summary>
		public string GoodsName
		{
			get
			{
				return _goods_name;
			}
			set
			{
				if (value != null && value.Length > 64)
				{
                    throw new ArgumentOutOfRangeException("Invalid value for GoodsName" , value , value.ToString() );
				}
				_isChanged |= _goods_name != value;
				_goods_name = value;
				RaisePropertyChanged("GoodsName");
			}
		}

		/// <summary>
		/// 销售仓库编码
		/// </summary>
		public string SaleWarehouseCode
		{
			get
			{
				return _sale_warehouse_code;
			}
			set
			{
				// Unlike the other code fields here, this setter has no length limit.
				_isChanged |= _sale_warehouse_code != value;
				_sale_warehouse_code = value;
				RaisePropertyChanged("SaleWarehouseCode");
			}
		}

		/// <summary>
		/// 出库数量
		/// </summary>
		public int Amount
		{
			get
			{
				return _amount;
			}
			set
			{
				// No sign or range check is made, so zero and negative quantities are stored.
				_isChanged |= _amount != value;
				_amount = value;
				RaisePropertyChanged("Amount");
			}
		}

		/// <summary>
		/// 出库单位编码
		/// </summary>
		public string SaleUnitCode
		{
			get
			{
				return _sale_unit_code;
			}
			set
			{
				if (value != null && value.Length > 32)
				{
                    throw new ArgumentOutOfRangeException("Invalid value for SaleUnitCode" , value , value.ToString() );
				}
				_isChanged |= _sale_unit_code != value;
				_sale_unit_code = value;
				RaisePropertyChanged("SaleUnitCode");
			}
		}

		/// <summary>
		/// 销售总金额
		/// </summary>
		public long? SaleTotalMoney
		{
			get
			{
				return _sale_total_money;
			}
			set
			{
				// Here SaleTotalMoney also updates the change flag, along with its notification.
				_isChanged |= _sale_total_money != value;
				_sale_total_money = value;
				RaisePropertyChanged("SaleTotalMoney");
			}
		}

		/// <summary>
		/// 时间开始
		/// </summary>
		public DateTime? BeginTime
		{
			get
			{
				return _begin_time;
			}
			set
			{
				// BeginTime and EndTime are stored independently: there is no check that the begin
				// time precedes the end time, either may be null, and neither raises a
				// notification.
				_isChanged |= _begin_time != value;
				_begin_time = value;
			}
		}

		/// <summary>
		/// 时间截至
		/// </summary>
		public DateTime? EndTime
		{
			get
			{
				return _end_time;
			}
			set
			{
				_isChanged |= _end_time != value;
				_end_time = value;
			}
		}

		/// <summary>
		/// 制单人
		/// </summary>
		public string CreaterName
		{
			get
			{
				return _creater_name;
			}
			set
			{
				// CreaterName and AuditorName have no length limit and are kept apart from the
				// Creater and Auditor codes; setting one pair does not update the other.
				_isChanged |= _creater_name != value;
				_creater_name = value;
			}
		}

		/// <summary>
		/// 审核人
		/// </summary>
		public string AuditorName
		{
			get
			{
				return _auditor_name;
			}
			set
			{
				_isChanged |= _auditor_name != value;
				_auditor_name = value;
			}
		}

		/// <summary>
		/// 标记为删除
		/// </summary>
		public void MarkAsDeleted()
		{
			// Deletion is one-way and also counts as a change, and no member here reverses it.
			_isDeleted = true;
			_isChanged = true;
		}


        //----*~私有字段~*----//
		private bool _isChanged;
		private bool _isDeleted;
		
		private long? _id;
		private string _sale_no;
		private string _account_no;
		private short? _sale_state;
		private DateTime? _sale_time;
		private string _creater;
		private DateTime? _create_time;
		private int _total_items;
		private int _total_money;
		private string _remark;
		private string _auditor;
		private DateTime? _audit_time;
		private string _modifier;
		private DateTime? _modify_time;
		private string _hotel_code;
		private string _site_code;
		private short? _is_confirm;
        private short? _is_difference; //差异标识
		private string _operator;
		private long? _WarehouseId;
		private string _warehouse_code;
		private string _warehouse_name;
		private string _responsible_by;
		private short _is_delete;
		private short? _warehouse_state;
        private string _return_name;           //退货人姓名

        private short? _business_source;       //业务来源
        private long? _SaleOutDetailId;
        private string _goods_code;
        private string _goods_name;
        private string _sale_warehouse_code;
        private int _amount;
        private string _sale_unit_code;           //出库单位
        private DateTime? _begin_time;         //时间开始                
        private DateTime? _end_time;         //时间截至
        private string _creater_name;                // 制单人
        private string _auditor_name;           // 审核人
        private long? _sale_total_money;            //销售总金额
        private int? _amount_decimal;            //销售数量小数位
        private string _where_warehouse;

		
		
		
	}
}
