/*
 * Holds one goods line of an inbound stock document as a bindable object that records whether it
 * has been edited. The constructor writes the backing fields directly, so a new instance starts
 * with IsChanged false. Every public setter then ORs a comparison into _isChanged, so the flag
 * only ever turns on, and MarkAsDeleted turns both flags on. The InWarehouseNo, GoodsCode,
 * InUnitCode and GoodsName setters reject over-long text before touching any state. Several
 * setters also call the base class's RaisePropertyChanged with their own property name.
 */
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
    /// <summary>
    /// 【进销存入库单明细】数据Model层实体类(对应参数Parameter层类前端绑定使用)
    /// </summary>
    [Serializable]
    public sealed class YWEnterWarehouseDetailModel : BaseViewModel
    {

        /// <summary>
        /// Assigns fields rather than properties, so none of these lines sets _isChanged or calls
        /// RaisePropertyChanged; field initializers for the two flags have already run by the time
        /// this body starts.
        /// </summary>
        public YWEnterWarehouseDetailModel()
        {
            this._id = null;
            this._in_warehouse_no = null;
            this._goods_code = null;
            this._goods_name = null;
            this._in_unit_code = null;
            this._price = 0;
            this._amount = 0;
            // TotalMoney starts at 0 rather than null, so a later TotalMoney = null counts as a
            // change, while assigning 0 does not.
            this._total_money = 0L;
            // UnitList and SelectUnit start null, so code reading items of the list or members of
            // the selected unit must assign them first.
            this._unit_List = null;
            this._select_unit = null;
            this._main_unit_name = null;
            this._main_unit_amount = 0;
            this._amount_decimal = null;
            this._expiration_date = null;
        }

        /// <summary>
        /// Dirty and deleted flags; nothing in this class ever sets them back to false, so once
        /// raised they stay raised for the life of the instance.
        /// </summary>
        private bool _isChanged = false;
        private bool _isDeleted = false;

        /// <summary>
        /// 入库单号
        /// </summary>
        private long? _id;
        /// <summary>
        /// 入库单号
        /// </summary>
        private string _in_warehouse_no;
        /// <summary>
        /// 商品代码
        /// </summary>
        private string _goods_code;
        /// <summary>
        /// 商品名称
        /// </summary>
        private string _goods_name;
        /// <summary>
        /// 入库单位代码
        /// </summary>
        private string _in_unit_code;
        /// <summary>
        /// 入库单价
        /// </summary>
        private int _price;
        /// <summary>
        /// 入库数量
        /// </summary>
        private int _amount;
        /// <summary>
        /// A second quantity kept apart from _amount; the constructor leaves it at the int default
        /// 0, and nothing in this class copies Amount into it.
        /// </summary>
        private int oldamount;
        /// <summary>
        /// 入库总金额
        /// </summary>
        private long? _total_money;
        /// <summary>
        /// 转换单位关系
        /// </summary>
        private List<GoodsUnitRelaModel> _unit_List;
        /// <summary>
        /// 转换单位关系
        /// </summary>
        public List<GoodsUnitRelaModel> UnitList
        {
            get { return _unit_List; }
            // Change is judged by reference: assigning a different list with equal contents marks
            // the line changed, while adding or removing items in the current list does not. This
            // setter calls no notification.
            set { _isChanged |= !Object.ReferenceEquals(_unit_List, value); _unit_List = value; }
        }
        /// <summary>
        /// 转换的单位
        /// </summary>
        private GoodsUnitRelaModel _select_unit;
        /// <summary>
        /// 转换的单位
        /// </summary>
        public GoodsUnitRelaModel SelectUnit
        {
            get { return _select_unit; }
            set
            {
                // Uses the same reference test as UnitList, so no equality override on
                // GoodsUnitRelaModel is consulted. For example, replacing the selected unit with a
                // new instance holding identical data still sets _isChanged.
                _isChanged |= !Object.ReferenceEquals(_select_unit, value);
                _select_unit = value;
                // The notification is sent on every assignment, even when the same instance is
                // assigned again and the flag is left unchanged.
                RaisePropertyChanged("SelectUnit");
            }
        }

        /// <summary>
        /// 主单位名称
        /// </summary>
        private string _main_unit_name;
        /// <summary>
        /// 主单位数量
        /// </summary>
        private int _main_unit_amount;
        /// <summary>
        /// 数量小数位数
        /// </summary>
        private int? _amount_decimal;
        /// <summary>
        /// 入库生成的库存记录有效期
        /// </summary>
        private DateTime? _expiration_date;
        public DateTime? ExpirationDate
        {
            get { return _expiration_date; }
            // Uses a lifted nullable comparison: null to any date counts as a change. DateTime
            // equality compares ticks only, so two values that differ only in Kind are not seen as
            // a change.
            set { _isChanged |= _expiration_date != value; _expiration_date = value; RaisePropertyChanged("ExpirationDate"); }
        }

        public int? AmountDecimal
        {
            get { return _amount_decimal; }
            // Under the lifted !=, null and 0 differ, so moving from the initial null to 0 marks
            // the line changed.
            set { _isChanged |= _amount_decimal != value; _amount_decimal = value; RaisePropertyChanged("AmountDecimal"); }
        }
        public int MainUnitAmount
        {
            get { return _main_unit_amount; }
            set { _isChanged |= (_main_unit_amount != value); _main_unit_amount = value; RaisePropertyChanged("MainUnitAmount"); }
        }

        public string MainUnitName
        {
            get { return _main_unit_name; }
            // String != compares contents ordinally, so an equal string from another source does
            // not mark a change, but null versus an empty string does.
            set { _isChanged |= (_main_unit_name != value); _main_unit_name = value; RaisePropertyChanged("MainUnitName"); }
        }
        public long? Id
        {
            get
            {
                 return _id;
            }
            set
            {
                 // The comparison must run before the assignment; if swapped, it would compare the
                 // new value with itself and never mark a change.
                 _isChanged |= _id != value;
                  _id = value;
            }
        }
		   
        public string InWarehouseNo
        {
            get
            {
                 return _in_warehouse_no;
            }
            set
            {
                 // The check runs before the flag and field are touched, so a rejected value
                 // leaves the object as it was. With a 32-character limit, 32 characters pass, 33
                 // throw ArgumentOutOfRangeException, and null passes.
                 if(value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for InWarehouseNo", value, value.ToString());
                }
                 _isChanged |= _in_warehouse_no != value;
                _in_warehouse_no = value;
            }
        }
		   
        public string GoodsCode
        {
            get
            {
                 return _goods_code;
            }
            set
            {
                 // The same 32-character limit and check-first order apply, so a rejected goods
                 // code leaves both the field and _isChanged untouched.
                 if(value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for GoodsCode", value, value.ToString());
                }
                 _isChanged |= _goods_code != value;
                _goods_code = value;
            }
        }
		   
        public string GoodsName
        {
            get
            {
                 return _goods_name;
            }
            set
            {
                 // The name allows twice the length of the code fields: 64 characters pass and 65
                 // throw.
                 if(value != null && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for GoodsName", value, value.ToString());
                }
                 _isChanged |= _goods_name != value;
                _goods_name = value;
            }
        }
		   
        public string InUnitCode
        {
            get
            {
                 return _in_unit_code;
            }
            set
            {
                 // Same 32-character rule; null is accepted and compared like any other value.
                 if(value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for InUnitCode", value, value.ToString());
                }
                 _isChanged |= _in_unit_code != value;
                _in_unit_code = value;
            }
        }
		   
        public int Price
        {
            get
            {
                 return _price;
            }
            set
            {
                 _isChanged |= _price != value;
                _price = value;
                // Price notifies on each assignment, whether or not the value differed.
                RaisePropertyChanged("Price");
            }
        }
		   
        public int Amount
        {
            get
            {
                 return _amount;
            }
            set
            {
                 // Only the flag and field change here; TotalMoney is not recomputed from Price
                 // and Amount anywhere in this class.
                 _isChanged |= _amount != value;
                _amount = value;
            }
        }

        public int OldAmount
        {
            get
            {
                return oldamount;
            }
            set
            {
                // Tracked like Amount, so setting OldAmount alone is enough to mark the line
                // changed.
                _isChanged |= oldamount != value;
                oldamount = value;
            }
        }
		   
        public long? TotalMoney
        {
            get
            {
                 return _total_money;
            }
            set
            {
                 // Starting from 0, assigning 0 leaves the flag alone, while assigning null sets
                 // it.
                 _isChanged |= _total_money != value;
                _total_money = value;
                RaisePropertyChanged("TotalMoney");
            }
        }
		   
        public bool IsChanged
        {
            get{ return _isChanged; }
        }
		
        public bool IsDeleted
        {
            get{ return _isDeleted; }
        }
		
		/// <summary>
		/// Sets both flags, so a deleted line also reports IsChanged true; there is no method to
		/// undo either flag.
		/// </summary>
		public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
