/*
 * Holds one goods line of a return document as a bindable object that records edits and deletion.
 * Fields are filled directly in the constructor, so a fresh instance reports IsChanged false. Each
 * setter ORs a comparison into _isChanged, so the flag never turns off. The code, number and name
 * setters reject over-long text before changing anything. Unlike the inbound line, the unit list
 * and selected unit are created in the constructor, and Remark allows up to 512 characters.
 */
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
    [Serializable]
    public sealed class YWReturnGoodsDetailModel : BaseViewModel
    {
                    
        /// <summary>
        /// Direct field writes mean no setter logic or notification runs while building the object.
        /// </summary>
        public YWReturnGoodsDetailModel()
        {
            this._id = null;
            this._return_goods_no = null;
            this._goods_code = null;
            this._goods_name = null;
            this._unit_code = null;
            this._price = 0;
            this._amount = 0;
            // TotalMoney starts at 0, not null; assigning null later marks the line changed.
            this._total_money = 0L;
            this._remark = null;
            // Both objects are created here, so GoodsUnitRelaList and GoodsUnitRelaItem are
            // non-null on a new instance. The item is a separate empty GoodsUnitRelaModel, not an
            // element of the list.
            this._goodsUnitRelaList = new List<GoodsUnitRelaModel>();
            this._goodsUnitRelaItem = new GoodsUnitRelaModel();
            this._main_unit_name = null;
            this._main_unit_amount = 0;
            this._amount_decimal = null;
        }

        /// <summary>
        /// Neither flag is ever reset inside this class; once set, it stays set.
        /// </summary>
        private bool _isChanged = false;
        private bool _isDeleted = false;

        /// <summary>
        /// 退货编号
        /// </summary>
        private long? _id;
        /// <summary>
        /// 退货单号
        /// </summary>
        private string _return_goods_no;
        /// <summary>
        /// 商品代码
        /// </summary>
        private string _goods_code;
        /// <summary>
        /// 商品名称
        /// </summary>
        private string _goods_name;
        /// <summary>
        /// 单位代码
        /// </summary>
        private string _unit_code;
        /// <summary>
        /// 商品价格
        /// </summary>
        private int _price;
        /// <summary>
        /// 退货数量
        /// </summary>
        private int _amount;
        /// <summary>
        /// 总金额
        /// </summary>
        private long? _total_money;
        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;
        /// <summary>
        /// 商品单位关系
        /// </summary>
        private List<GoodsUnitRelaModel> _goodsUnitRelaList;
        /// <summary>
        /// 商品单位关系
        /// </summary>
        public List<GoodsUnitRelaModel> GoodsUnitRelaList
        {
            get
            {
                return _goodsUnitRelaList;
            }
            set
            {
                // Compares by reference, so swapping in another list marks a change even with
                // identical items, while editing the current list in place does not. No
                // notification is raised.
                _isChanged |= !Object.ReferenceEquals(_goodsUnitRelaList, value);
                _goodsUnitRelaList = value;
            }
        }
        /// <summary>
        /// 选中的出库单位
        /// </summary>
        private GoodsUnitRelaModel _goodsUnitRelaItem;
        /// <summary>
        /// 选中的出库单位
        /// </summary>
        public GoodsUnitRelaModel GoodsUnitRelaItem
        {
            get { return _goodsUnitRelaItem; }
            set
            {
                // Because the constructor put a placeholder instance here, assigning any unit,
                // including one taken from GoodsUnitRelaList, differs by reference and sets
                // _isChanged.
                _isChanged |= !Object.ReferenceEquals(_goodsUnitRelaItem, value);
                _goodsUnitRelaItem = value;
                // Notifies on every assignment, including one that reassigns the same instance.
                RaisePropertyChanged("GoodsUnitRelaItem");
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

        public int? AmountDecimal
        {
            get { return _amount_decimal; }
            // The lifted != treats null and 0 as different, so the first assignment of 0 after
            // construction counts as a change.
            set { _isChanged |= _amount_decimal != value; _amount_decimal = value;RaisePropertyChanged("AmountDecimal"); }
        }
        public int MainUnitAmount
        {
            get { return _main_unit_amount; }
            // Moving from the initial 0 to a new quantity sets the flag, and assigning 0 again
            // does not.
            set { _isChanged |= (_main_unit_amount != value); _main_unit_amount = value;RaisePropertyChanged("MainUnitAmount"); }
        }

        public string MainUnitName
        {
            get { return _main_unit_name; }
            // String != compares text, so reassigning an equal name is not a change, but null
            // versus empty is.
            set { _isChanged |= (_main_unit_name != value); _main_unit_name = value;RaisePropertyChanged("MainUnitName"); }
        }
        public long? Id
        {
            get
            {
                 return _id;
            }
            set
            {
                 // The comparison must precede the assignment, or it would always compare the new
                 // value with itself.
                 _isChanged |= _id != value;
                _id = value;
            }
        }
		   
        public string ReturnGoodsNo
        {
            get
            {
                 return _return_goods_no;
            }
            set
            {
                 // Validation runs first, so on a throw neither the number nor _isChanged moves.
                 // For example, 32 characters pass and 33 throw ArgumentOutOfRangeException.
                 if(value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for ReturnGoodsNo", value, value.ToString());
                }
                 _isChanged |= _return_goods_no != value;
                _return_goods_no = value;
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
                 // Same 32-character limit; null passes.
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
                 // Allows 64 characters; 65 throw.
                 if(value != null && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for GoodsName", value, value.ToString());
                }
                 _isChanged |= _goods_name != value;
                _goods_name = value;
            }
        }
		   
        public string UnitCode
        {
            get
            {
                 return _unit_code;
            }
            set
            {
                 // 32-character limit with the same check-first order.
                 if(value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for UnitCode", value, value.ToString());
                }
                 _isChanged |= _unit_code != value;
                _unit_code = value;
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
                 // Of Price, Amount and TotalMoney, only TotalMoney calls RaisePropertyChanged;
                 // these two only update the flag.
                 _isChanged |= _price != value;
                _price = value;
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
                 _isChanged |= _amount != value;
                _amount = value;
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
                 // Stored as given; nothing here multiplies Price by Amount to derive it.
                 _isChanged |= _total_money != value;
                _total_money = value;
                RaisePropertyChanged("TotalMoney");
            }
        }
		   
        public string Remark
        {
            get
            {
                 return _remark;
            }
            set
            {
                 // The limit is 512: 512 characters are stored and 513 throw before any state
                 // changes.
                 if(value != null && value.Length > 512)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }
                 _isChanged |= _remark != value;
                _remark = value;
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
		/// Sets both flags, so IsChanged is true for any deleted line; nothing restores either
		/// flag.
		/// </summary>
		public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
