/*
 * Holds a combined row of goods category fields (code, name, parent, level), goods item fields
 * (code, name, spell, barcode, state, expiration text, stock limits, cost price), unit fields and
 * stock totals. It also carries two attached lists, one of unit relations and one of warehouses.
 * As in the other models, each tracked setter ORs "value differs" into _isChanged. Many string
 * setters throw when a value exceeds a 32, 64 or 512 character limit, before anything changes.
 * IsChecked stands apart: it never affects _isChanged, it stores without comparing, and it is the
 * only property here that calls RaisePropertyChanged.
 */
using System;
using System.Windows;
using MELREVIO.Shared.BaseModel;
using StockModels.ModelSet;

namespace StockModels.ModelSet
{
    /// <summary>
    ///		物品分类模型
    /// </summary>
    [Serializable]
    public class GoodsCategoryInfoUnitModel : BaseViewModel
    {
        #region 字段

        /// <summary>
        /// Becomes true the first time a tracked setter sees a differing value and is never reset
        /// here; IsChecked changes do not reach it.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;

        private System.Int64? _id;
        private System.String _category_code;
        private System.String _category_name;
        private System.String _category_parent_code;
        private System.Int16? _category_level;
        private System.String _hotel_code;
        private System.String _remark;
        private System.Int16? _is_delete;
        private System.String _creater;
        private System.DateTime? _create_time;
        private System.String _modifier;
        private System.DateTime? _modify_time;
        /// <summary>
        /// Selection state kept apart from the tracked data; it is the only non-nullable value
        /// field besides the two flags.
        /// </summary>
        private System.Boolean _is_checked;
        private System.Int64? _goods_categoryId;
        private System.String _goods_code;
        private System.String _goods_name;
        private System.String _goods_spell;
        private System.Int16? _goods_state;
        private System.String _bar_code;
        private System.String _main_unit_code;
        /// <summary>
        /// Expiration is stored as free text of up to 64 characters here, not as a DateTime? as in
        /// ExpirationWarningModel.
        /// </summary>
        private System.String _expiration_date;
        private System.Int32? _stock_upper;
        private System.Int32? _stock_lower;
        private System.Int32? _standard_cost_price;
        private System.String _unit_code;
        private System.String _unit_name;
        /// <summary>
        /// Stock quantity and cost total are Decimal? in this model, so fractional quantities can
        /// be held.
        /// </summary>
        private System.Decimal? _stock_num;
        private System.Decimal? _stock_money;
        private System.Collections.Generic.List<GoodsUnitRelaModel> _GoodsUnitRelaList;
        private System.Collections.Generic.List< WarehouseModel> _WarehouseList;
        
        #endregion

        public GoodsCategoryInfoUnitModel()
        {
            // All fields are assigned directly, not through setters, so a new object starts with
            // IsChanged false.
            _is_checked = false;
            _id = null;
            _category_code = null;
            _category_name = null;
            _category_parent_code = null;
            // Level, IsDelete and GoodsState start at 0, while the ids, stock limits, cost price
            // and stock totals start null; assigning null to one of the 0-defaulted values counts
            // as a change.
            _category_level = 0;
            _hotel_code = null;
            _remark = null;
            _is_delete = 0;
            _creater = null;
            _create_time = null;
            _modifier = null;
            _modify_time = null;
            _goods_categoryId = null;
            _goods_code = null;
            _goods_name = null;
            _goods_spell = null;
            _goods_state = 0;
            _bar_code = null;
            _main_unit_code = null;
            _expiration_date = null;
            _stock_upper = null;
            _stock_lower = null;
            _standard_cost_price = null;
            _unit_code = null;
            _unit_name = null;
            _stock_num = null;
            _stock_money = null;
            // The unit relation list starts empty, so callers can add to it without a null check;
            // _WarehouseList is not assigned here and stays null until WarehouseList is set.
            _GoodsUnitRelaList = new System.Collections.Generic.List<GoodsUnitRelaModel>();
            
        }

        #region 属性

        public System.Int64? Id
        {
            get { return _id; }
            // Lifted Int64? comparison: null to 5 marks a change, 5 to 5 does not.
            set { _isChanged = _isChanged || _id != value; _id = value; }
        }

        public System.Int32? StandardCostPrice
        {
            get { return _standard_cost_price; }
            set { _isChanged = _isChanged || _standard_cost_price != value; _standard_cost_price = value; }
        }



        public System.String CategoryCode
        {
            get { return _category_code; }
            // Null passes; a value over 32 characters throws ArgumentOutOfRangeException before
            // the field or flag is touched, so the previous value is kept.
            set { if (value != null && value.Length > 32) { throw new ArgumentOutOfRangeException("Invalid value for CategoryCode", value, value.ToString()); } _isChanged = _isChanged || _category_code != value; _category_code = value; }
        }


        public System.String CategoryName
        {
            get { return _category_name; }
            // Names allow 64 characters, twice the 32 allowed for codes.
            set { if (value != null && value.Length > 64) { throw new ArgumentOutOfRangeException("Invalid value for CategoryName", value, value.ToString()); } _isChanged = _isChanged || _category_name != value; _category_name = value; }
        }


        public System.String CategoryParentCode
        {
            get { return _category_parent_code; }
            set { if (value != null && value.Length > 32) { throw new ArgumentOutOfRangeException("Invalid value for CategoryParentCode", value, value.ToString()); } _isChanged = _isChanged || _category_parent_code != value; _category_parent_code = value; }
        }


        public System.Int16? CategoryLevel
        {
            get { return _category_level; }
            set { _isChanged = _isChanged || _category_level != value; _category_level = value; }
        }


        public System.String HotelCode
        {
            get { return _hotel_code; }
            set { if (value != null && value.Length > 32) { throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString()); } _isChanged = _isChanged || _hotel_code != value; _hotel_code = value; }
        }


        public System.String Remark
        {
            get { return _remark; }
            // Remark has the largest limit, 512 characters; 513 throws.
            set { if (value != null && value.Length > 512) { throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString()); } _isChanged = _isChanged || _remark != value; _remark = value; }
        }


        public System.Int16? IsDelete
        {
            get { return _is_delete; }
            // A stored Int16 value with ordinary change tracking, unrelated to the _isDeleted flag
            // behind IsDeleted.
            set { _isChanged = _isChanged || _is_delete != value; _is_delete = value; }
        }


        public System.String Creater
        {
            get { return _creater; }
            // Creater and Modifier share the 32-character code limit.
            set { if (value != null && value.Length > 32) { throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString()); } _isChanged = _isChanged || _creater != value; _creater = value; }
        }


        public System.DateTime? CreateTime
        {
            get { return _create_time; }
            // CreateTime and ModifyTime are stored as given; nothing here fills them in
            // automatically.
            set { _isChanged = _isChanged || _create_time != value; _create_time = value; }
        }


        public System.String Modifier
        {
            get { return _modifier; }
            set { if (value != null && value.Length > 32) { throw new ArgumentOutOfRangeException("Invalid value for Modifier", value, value.ToString()); } _isChanged = _isChanged || _modifier != value; _modifier = value; }
        }


        public System.DateTime? ModifyTime
        {
            get { return _modify_time; }
            set { _isChanged = _isChanged || _modify_time != value; _modify_time = value; }
        }

        public bool IsChanged { get { return _isChanged; } }

         public bool IsChecked
        {
            get { return _is_checked; }
            set
            {
                // The value is stored and the notification raised on every assignment, even an
                // equal one, and _isChanged is left alone, so ticking or unticking a row never
                // marks the data as changed.
                _is_checked = value;
                RaisePropertyChanged("IsChecked");
            }
        }
        public bool IsDeleted { get { return _isDeleted; } }

        public System.Int64? goods_categoryId
        {
            get { return _goods_categoryId; }
            // Tracked like Id and held separately from it; the two are never compared or
            // synchronized.
            set { _isChanged = _isChanged || _goods_categoryId != value; _goods_categoryId = value; }
        }


        public System.String GoodsCode
        {
            get { return _goods_code; }
            set { if (value != null && value.Length > 32) { throw new ArgumentOutOfRangeException("Invalid value for GoodsCode", value, value.ToString()); } _isChanged = _isChanged || _goods_code != value; _goods_code = value; }
        }


        public System.String GoodsName
        {
            get { return _goods_name; }
            set { if (value != null && value.Length > 64) { throw new ArgumentOutOfRangeException("Invalid value for GoodsName", value, value.ToString()); } _isChanged = _isChanged || _goods_name != value; _goods_name = value; }
        }


        public System.String GoodsSpell
        {
            get { return _goods_spell; }
            // Spelling text shares the 64-character name limit.
            set { if (value != null && value.Length > 64) { throw new ArgumentOutOfRangeException("Invalid value for GoodsSpell", value, value.ToString()); } _isChanged = _isChanged || _goods_spell != value; _goods_spell = value; }
        }


        public System.Int16? GoodsState
        {
            get { return _goods_state; }
            set { _isChanged = _isChanged || _goods_state != value; _goods_state = value; }
        }


        public System.String BarCode
        {
            get { return _bar_code; }
            // Barcodes may be up to 64 characters, longer than the 32 allowed for GoodsCode.
            set { if (value != null && value.Length > 64) { throw new ArgumentOutOfRangeException("Invalid value for BarCode", value, value.ToString()); } _isChanged = _isChanged || _bar_code != value; _bar_code = value; }
        }


        public System.String MainUnitCode
        {
            get { return _main_unit_code; }
            // The main unit code and UnitCode are stored independently; neither setter updates the
            // other.
            set { if (value != null && value.Length > 32) { throw new ArgumentOutOfRangeException("Invalid value for MainUnitCode", value, value.ToString()); } _isChanged = _isChanged || _main_unit_code != value; _main_unit_code = value; }
        }


        public System.String ExpirationDate
        {
            get { return _expiration_date; }
            // Length is the only check on the expiration text; its format is not validated.
            set { if (value != null && value.Length > 64) { throw new ArgumentOutOfRangeException("Invalid value for ExpirationDate", value, value.ToString()); } _isChanged = _isChanged || _expiration_date != value; _expiration_date = value; }
        }


        public System.Int32? StockUpper
        {
            get { return _stock_upper; }
            // Upper and lower limits are stored independently, and no ordering between them is
            // checked here.
            set { _isChanged = _isChanged || _stock_upper != value; _stock_upper = value; }
        }


        public System.Int32? StockLower
        {
            get { return _stock_lower; }
            set { _isChanged = _isChanged || _stock_lower != value; _stock_lower = value; }
        }


        public System.String UnitCode
        {
            get { return _unit_code; }
            // Same 32-character rule as the other codes, with UnitName allowing 64.
            set { if (value != null && value.Length > 32) { throw new ArgumentOutOfRangeException("Invalid value for UnitCode", value, value.ToString()); } _isChanged = _isChanged || _unit_code != value; _unit_code = value; }
        }


        public System.String UnitName
        {
            get { return _unit_name; }
            set { if (value != null && value.Length > 64) { throw new ArgumentOutOfRangeException("Invalid value for UnitName", value, value.ToString()); } _isChanged = _isChanged || _unit_name != value; _unit_name = value; }
        }


        /// <summary>
        /// 库存数量
        /// </summary>
        public System.Decimal? StockNum
        {
            get { return _stock_num; }
            // Decimal? comparison is by numeric value, so 1.0 replacing 1.00 counts as unchanged.
            set { _isChanged = _isChanged || _stock_num != value; _stock_num = value; }
        }


        /// <summary>
        /// 库存成本总金额
        /// </summary>
        public System.Decimal? StockMoney
        {
            get { return _stock_money; }
            set { _isChanged = _isChanged || _stock_money != value; _stock_money = value; }
        }



        /// <summary>
        /// 物品单位关系
        /// </summary>
        public System.Collections.Generic.List< GoodsUnitRelaModel> GoodsUnitRelaList
        {
            get { return _GoodsUnitRelaList; }
            // Lists compare by reference: assigning a different list with the same items marks a
            // change, while Add or Remove on the current list leaves _isChanged untouched.
            set { _isChanged = _isChanged || _GoodsUnitRelaList != value; _GoodsUnitRelaList = value; }
        }
        /// <summary>
        /// 物品位置
        /// </summary>
        public System.Collections.Generic.List<WarehouseModel> WarehouseList
        {
            get { return _WarehouseList; }
            // Same reference comparison; the first assignment of any list over the initial null
            // marks a change.
            set { _isChanged = _isChanged || _WarehouseList != value; _WarehouseList = value; }
        }

        #endregion

        
    }
}
