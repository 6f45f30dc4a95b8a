/*
 * Holds one line of a sale-out document as a bindable view model: goods, quantity, money, unit and
 * warehouse codes, plus lists and selected items for unit relations and warehouses. Each setter
 * writes its backing field, and most also call RaisePropertyChanged from BaseViewModel with the
 * property name. Most setters also OR an old-versus-new comparison into a private _isChanged flag,
 * which IsChanged exposes. String setters enforce maximum lengths by throwing before anything is
 * stored. MarkAsDeleted sets both the deleted and changed flags, and no member here clears either
 * flag again.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
	/// <summary>
	/// [Model] 销售出库单明细Model
	/// </summary>
	[Serializable]
	public sealed class YWSaleOutDetailModel : BaseViewModel
	{
		   
		/// <summary>
		/// 默认构造函数
		/// </summary>
		public YWSaleOutDetailModel()
		{
			// Fields are assigned directly instead of through the properties, so construction sets
			// no change flag and raises no notifications, and a new instance reports IsChanged as
			// false.
			_id = null;
            _sale_no = null;
            _ave_price = null;
            _goods_code = null;
			_goods_name = null;
			_sale_warehouse_code = null;
			_total_money = 0;
			_amount = 0;
			_remark = null;
            _sale_unit_code = null;
            // The unit-relation and warehouse members start as empty lists and fresh instances, so
            // their getters return non-null objects until a caller assigns null.
            _goodsUnitRelaList = new List<GoodsUnitRelaModel>();
            _goodsUnitRelaItem = new GoodsUnitRelaModel();
            _wareHouseList = new List<WarehouseModel>();
            _wareHouseItem = new WarehouseModel();
            _main_unit_name = null;
            _main_unit_amount = 0;
            _sale_total_money = null;
            _amount_decimal = null;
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
                // The flag can only turn on: with |=, a later assignment that restores the
                // original value leaves it true. Lifted comparison on int?: null to 2 sets it, 2
                // to 2 does not, and null to null does not.
                _isChanged |= _amount_decimal != value;
                _amount_decimal = value;
                RaisePropertyChanged("AmountDecimal");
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
                // SaleTotalMoney, MainUnitAmount and MainUnitName store and notify but never touch
                // _isChanged, so changing only these leaves IsChanged false.
                _sale_total_money = value;
                RaisePropertyChanged("SaleTotalMoney");
            }
        }	
		/// <summary>
        /// 归属单位数量
        /// </summary>
        public int MainUnitAmount
        {
            get
            {
                return _main_unit_amount;
            }
            set
            {
                _main_unit_amount = value;
                RaisePropertyChanged("MainUnitAmount");
            }
        }


        /// <summary>
        /// 归属单位名
        /// </summary>
        public string MainUnitName
        {
            get
            {
                return _main_unit_name;
            }
            set
            {
                _main_unit_name = value;
                RaisePropertyChanged("MainUnitName");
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
                // Nullable.Equals gives the same answer here as != on long?: two nulls count as
                // equal, and null against any value counts as different.
                _isChanged |= !Nullable.Equals(_id, value);
				_id = value;
				RaisePropertyChanged("Id");
			}
		}
        /// <summary>
        /// 平均单价
        /// </summary>
        public int? AvePrice
        {
            get
            {
                return _ave_price;
            }
            set
            {
                // AvePrice records the change in _isChanged but raises no property notification.
                _isChanged |= !Nullable.Equals(_ave_price, value);
                _ave_price = value;
            }
        }
        /// <summary>
		/// 销售单号
		/// </summary>
		public string SaleNo
		{
			get
			{
				return _sale_no;
			}
			set
			{
				// The length check runs before any field or flag is written, so a throw leaves the
				// model untouched. Null skips the check; a 32-character number is stored and a
				// 33-character one throws.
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
				// GoodsName allows up to 64 characters instead of the 32 used for the code fields.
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
				if (value != null && value.Length > 32)
				{
                    throw new ArgumentOutOfRangeException("Invalid value for SaleWarehouseCode" , value , value.ToString() );
				}
				_isChanged |= _sale_warehouse_code != value;
				_sale_warehouse_code = value;
				RaisePropertyChanged("SaleWarehouseCode");
			}
		}
		
		/// <summary>
		/// 销售金额
		/// </summary>
		public long TotalMoney
		{
			get
			{
				return _total_money;
			}
			set
			{
				_isChanged |= _total_money != value;
				_total_money = value;
				RaisePropertyChanged("TotalMoney");
			}
		}
		
		/// <summary>
		/// 销售数量
		/// </summary>
		public int Amount
		{
			get
			{
				return _amount;
			}
			set
			{
				// No sign or range check: zero and negative quantities are stored as given.
				_isChanged |= _amount != value;
				_amount = value;
				RaisePropertyChanged("Amount");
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
				// Remark has the largest limit here, 512 characters.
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
		/// 销售单位编码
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
		/// 是否已修改
		/// </summary>
		public bool IsChanged
		{
			// Read-only: the flag is set only by the setters and MarkAsDeleted, and no member
			// resets it to false.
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
		/// 标记为删除
		/// </summary>
		public void MarkAsDeleted()
		{
			// Deletion is a one-way mark that also counts as a change, and no member here reverses
			// it.
			_isDeleted = true;
			_isChanged = true;
		}

        //----*~私有字段~*----//
		private bool _isChanged;
		private bool _isDeleted;
		  
		private long? _id;
		private string _sale_no;
        private int? _ave_price;
        private string _goods_code;
		private string _goods_name;
		private string _sale_warehouse_code;
		private long _total_money;
		private int _amount;
		private string _remark;
        private string _sale_unit_code;
        private List<GoodsUnitRelaModel> _goodsUnitRelaList; //单位关系
        private GoodsUnitRelaModel _goodsUnitRelaItem;      //销售单位
        private List<WarehouseModel> _wareHouseList;        //仓库
        private WarehouseModel _wareHouseItem;              //仓库
        private string _main_unit_name;             //归属单位
        private int _main_unit_amount;              //归属单位的量
        private long? _sale_total_money;            //销售总金额
        private int? _amount_decimal;            //销售数量小数位

/// <summary>
		/// 销售单位
		/// </summary>
		public GoodsUnitRelaModel GoodsUnitRelaItem
		{
			get
			{
				return _goodsUnitRelaItem;
			}
			set
			{
				// The four unit and warehouse selection members update _isChanged but raise no
				// property notification.
				_isChanged |= _goodsUnitRelaItem != value;
				_goodsUnitRelaItem = value;
			}
		}
		/// <summary>
		/// 物品单位
		/// </summary>
		public List<GoodsUnitRelaModel> GoodsUnitRelaList
		{
			get
			{
				return _goodsUnitRelaList;
			}
			set
			{
				// For List<T>, != compares references: assigning a different list with the same
				// items flags a change. Adding or removing items on the current list bypasses the
				// setter and flags nothing.
				_isChanged |= _goodsUnitRelaList != value;
				_goodsUnitRelaList = value;
			}
		}

        /// <summary>
        /// 选中的仓库
        /// </summary>
        public WarehouseModel WarehouseItem
		{
			get
			{
				return _wareHouseItem;
			}
			set
			{
				_isChanged |= _wareHouseItem != value;
				_wareHouseItem = value;
			}
		}
        
		/// <summary>
		/// 仓库
		/// </summary>
        public List<WarehouseModel> WarehouseList
		{
			get
			{
				return _wareHouseList;
			}
			set
			{
				_isChanged |= _wareHouseList != value;
				_wareHouseList = value;
			}
		}


	
		
		
		
	}
}
