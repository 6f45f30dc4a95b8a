/*
 * Holds one stock record of a goods item near expiry: goods, category and unit codes and names,
 * expiration date, entry time, quantity, money value, and hotel, site and warehouse codes. It also
 * tracks whether any of these values changed after construction. Every setter compares the
 * incoming value with the stored one and ORs the result into the shared _isChanged flag, so within
 * this class the flag only ever moves from false to true. Four string setters reject over-long
 * values before storing anything. MarkAsDeleted sets both flags, which callers read through
 * IsChanged and IsDeleted; no setter here calls RaisePropertyChanged.
 */
using System;
using System.Windows;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
    /// <summary>
    ///		临期预警模型
    /// </summary>
    [Serializable]
    public class ExpirationWarningModel : BaseViewModel
    {
        #region 字段

        /// <summary>
        /// Dirty flag shared by every setter and by MarkAsDeleted; nothing in this class sets it
        /// back to false, so once true it stays true for the life of the object.
        /// </summary>
        private bool _isChanged;
        /// <summary>
        /// Written only by MarkAsDeleted; no property setter touches it.
        /// </summary>
        private bool _isDeleted;

        private System.String _goods_code;
        private System.String _goods_name;
        private System.String _category_code;
        private System.String _category_name;
        private System.String _unit_code;
        private System.String _unit_name;
        private System.DateTime? _expiration_date;
        private System.DateTime? _in_warehouse_time;
        private System.Int32? _stock_amount;
        private System.Int64? _stock_money;
        private System.String _hotel_code;
        private System.String _site_code;
        private System.String _warehouse_code;
        private System.String _warehouse_name;
        private System.String _where_warehouse_code;
       
        #endregion

        public ExpirationWarningModel()
        {
            // Fields are assigned directly rather than through the setters, so a freshly built
            // object reports IsChanged as false.
            _goods_code = null;
            _goods_name = null;
            _category_code = null;
            _category_name = null;
            _unit_code = null;
            _unit_name = null;
            _expiration_date = null;
            _in_warehouse_time = null;
            // Quantity and money start at 0 rather than null, so a new record reads as zero stock
            // instead of unknown stock.
            _stock_amount = 0;
            _stock_money = 0;
            _hotel_code = null;
            _site_code = null;
            _warehouse_code = null;
            _warehouse_name = null;
            _where_warehouse_code = null;
        }

        #region 属性

        public System.String WhereWarehouseCode
        {
            get { return _where_warehouse_code; }
            // The comparison is ORed into the flag, so assigning an equal value keeps the flag as
            // it was; string != compares by value. Example: null to "W1" sets the flag true, a
            // later "W1" to "W1" leaves it true, and no assignment clears it.
            set { _isChanged = _isChanged || _where_warehouse_code != value; _where_warehouse_code = value; }
        }

        public System.String GoodsCode
        {
            get { return _goods_code; }
            // Null passes, while a non-null value longer than 32 characters throws
            // ArgumentOutOfRangeException before the field or _isChanged is touched, so the old
            // value survives. Example: 32 characters are stored, 33 throw.
            set { if (value != null && value.Length > 32) { throw new ArgumentOutOfRangeException("Invalid value for GoodsCode", value, value.ToString()); } _isChanged = _isChanged || _goods_code != value; _goods_code = value; }
        }


        public System.String GoodsName
        {
            get { return _goods_name; }
            // Same guard with a 64-character limit, shared by CategoryName.
            set { if (value != null && value.Length > 64) { throw new ArgumentOutOfRangeException("Invalid value for GoodsName", value, value.ToString()); } _isChanged = _isChanged || _goods_name != value; _goods_name = value; }
        }


        public System.String CategoryCode
        {
            get { return _category_code; }
            set { if (value != null && value.Length > 32) { throw new ArgumentOutOfRangeException("Invalid value for CategoryCode", value, value.ToString()); } _isChanged = _isChanged || _category_code != value; _category_code = value; }
        }


        public System.String CategoryName
        {
            get { return _category_name; }
            set { if (value != null && value.Length > 64) { throw new ArgumentOutOfRangeException("Invalid value for CategoryName", value, value.ToString()); } _isChanged = _isChanged || _category_name != value; _category_name = value; }
        }


        public System.String UnitCode
        {
            get { return _unit_code; }
            // Unlike the four guarded code and name setters, unit, hotel, site and warehouse
            // strings have no length limit here.
            set { _isChanged = _isChanged || _unit_code != value; _unit_code = value; }
        }


        public System.String UnitName
        {
            get { return _unit_name; }
            set { _isChanged = _isChanged || _unit_name != value; _unit_name = value; }
        }


        public System.DateTime? ExpirationDate
        {
            get { return _expiration_date; }
            // Nullable comparison is lifted: null to null counts as unchanged, and null to any
            // date counts as a change.
            set { _isChanged = _isChanged || _expiration_date != value; _expiration_date = value; }
        }


        public System.DateTime? InWarehouseTime
        {
            get { return _in_warehouse_time; }
            set { _isChanged = _isChanged || _in_warehouse_time != value; _in_warehouse_time = value; }
        }


        public System.Int32? StockAmount
        {
            get { return _stock_amount; }
            // Because the field starts at 0, assigning null to a fresh object counts as a change,
            // since 0 != null is true.
            set { _isChanged = _isChanged || _stock_amount != value; _stock_amount = value; }
        }


        public System.Int64? StockMoney
        {
            get { return _stock_money; }
            set { _isChanged = _isChanged || _stock_money != value; _stock_money = value; }
        }


        public System.String HotelCode
        {
            get { return _hotel_code; }
            set { _isChanged = _isChanged || _hotel_code != value; _hotel_code = value; }
        }


        public System.String SiteCode
        {
            get { return _site_code; }
            set { _isChanged = _isChanged || _site_code != value; _site_code = value; }
        }


        public System.String WarehouseCode
        {
            get { return _warehouse_code; }
            set { _isChanged = _isChanged || _warehouse_code != value; _warehouse_code = value; }
        }


        public System.String WarehouseName
        {
            get { return _warehouse_name; }
            set { _isChanged = _isChanged || _warehouse_name != value; _warehouse_name = value; }
        }

        public bool IsChanged { get { return _isChanged; } }
        public bool IsDeleted { get { return _isDeleted; } }

        #endregion


        /// <summary>
        /// Marks the record changed as well as deleted, so a consumer that checks only IsChanged
        /// still picks up deletions; neither flag can be undone.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
