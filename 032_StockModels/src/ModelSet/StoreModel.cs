/*
 * Holds one stock row for a goods item in a warehouse as a serializable view model derived from
 * BaseViewModel: codes and names, quantity and money figures, stock thresholds, a selection flag
 * and a list of unit relations. Every setter except IsChecked compares the old and new value and
 * ORs the result into the shared _isChanged flag. Before that, string setters with a limit reject
 * values over a fixed length. A few setters also call RaisePropertyChanged after storing.
 * MarkAsDeleted raises both tracking flags, and no member here clears them, so once raised they
 * stay raised for the life of the instance.
 */
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
    [Serializable]
    public sealed class StoreModel : BaseViewModel
    {
        /// <summary>
        /// Explicitly nulls every scalar field, which matches the CLR defaults, and starts
        /// IsChecked false. _storage_number is left at its default null. Neither tracking flag is
        /// touched, so a fresh instance reports IsChanged false.
        /// </summary>
        public StoreModel()
        {
            this._goods_code = null;
            this._goods_name = null;
            this._goods_spell = null;
            this._warehouse_code = null;
            this._warehouse_name = null;
            this._category_code = null;
            this._warehouse_codelist = null;
            this._category_name = null;
            this._stock_num = null;
            this._stock_money = null;
            this._total_num = null;
            this._total_money = null;
            this._average_price = null;
            this._unit_code = null;
            this._unit_name = null;
            this._hotel_code = null;
            this._goods_state = null;
            this._is_checked = false;
            this._warning_type = null;
            this._stock_upper = null;
            this._stock_lower = null;

            // The relation list is the one field given a real value. A new instance exposes an
            // empty list rather than null, so callers can add to it without a null check until
            // null is assigned through the setter.
            this._GoodsUnitRelaList = new List<GoodsUnitRelaModel>();

        }        

        public string GoodsCode
        {
            get { return _goods_code; }
            set
            {
                // The limit check runs before any state changes. A 33-character code throws and
                // leaves both _goods_code and _isChanged as they were, while 32 characters or null
                // pass. Codes in this class are capped at 32 characters and names at 64.
                if (value != null && value.Length > 32) { throw new ArgumentOutOfRangeException("Invalid value for GoodsCode", value, value.ToString()); }
                // The |= makes the flag sticky: setting "A" and then restoring the original value
                // still leaves IsChanged true, because nothing resets it. String != compares
                // contents, so assigning an equal string does not mark a change.
                _isChanged |= (_goods_code != value); _goods_code = value;
            }
        }

        public string GoodsName
        {
            get { return _goods_name; }
            set
            {
                if (value != null && value.Length > 64) { throw new ArgumentOutOfRangeException("Invalid value for GoodsName", value, value.ToString()); }
                _isChanged |= (_goods_name != value); _goods_name = value;
            }
        }

        public string GoodsSpell
        {
            get { return _goods_spell; }
            set
            {
                if (value != null && value.Length > 64) { throw new ArgumentOutOfRangeException("Invalid value for GoodsSpell", value, value.ToString()); }
                _isChanged |= (_goods_spell != value); _goods_spell = value;
            }
        }

        public string WarehouseCode
        {
            get { return _warehouse_code; }
            set
            {
                if (value != null && value.Length > 32) { throw new ArgumentOutOfRangeException("Invalid value for WarehouseCode", value, value.ToString()); }
                _isChanged |= (_warehouse_code != value); _warehouse_code = value;
            }
        }

        public string WarehouseName
        {
            get { return _warehouse_name; }
            set
            {
                if (value != null && value.Length > 64) { throw new ArgumentOutOfRangeException("Invalid value for WarehouseName", value, value.ToString()); }
                _isChanged |= (_warehouse_name != value); _warehouse_name = value;
            }
        }

        public string CategoryCode
        {
            get { return _category_code; }
            set
            {
                if (value != null && value.Length > 32) { throw new ArgumentOutOfRangeException("Invalid value for CategoryCode", value, value.ToString()); }
                // Unlike the plain string setters, this one also calls RaisePropertyChanged after
                // storing. It does so even when the value did not change.
                _isChanged |= (_category_code != value); 
                _category_code = value;
                RaisePropertyChanged("CategoryCode");
            }
        }

        public string WarehouseCodeList
        {
            get { return _warehouse_codelist; }
            set
            {
                // No length limit applies here, unlike the other code properties, so any string,
                // empty or long, is stored.
                _isChanged |= _warehouse_codelist!=value; 
                _warehouse_codelist = value;
                RaisePropertyChanged("WarehouseCodeList");
            }
        }

        public string CategoryName
        {
            get { return _category_name; }
            set
            {
                if (value != null && value.Length > 64) { throw new ArgumentOutOfRangeException("Invalid value for CategoryName", value, value.ToString()); }
                _isChanged |= (_category_name != value); 
                _category_name = value;
                RaisePropertyChanged("CategoryName");
            }
        }

        public decimal? StockNum
        {
            get { return _stock_num; }
            set
            {
                // A change is recorded when exactly one side is null, or when both hold different
                // numbers. Traced: null to 5 marks a change, 5 to 5.0m does not because decimal
                // equality ignores scale, and null to null leaves the flag alone. No range or sign
                // check is made on quantities or money.
                _isChanged |= ((_stock_num.HasValue != value.HasValue) || (_stock_num.HasValue && value.HasValue && _stock_num.GetValueOrDefault() != value.GetValueOrDefault()));
                _stock_num = value;
            }
        }

        public decimal? StockMoney
        {
            get { return _stock_money; }
            set
            {
                _isChanged |= ((_stock_money.HasValue != value.HasValue) || (_stock_money.HasValue && value.HasValue && _stock_money.GetValueOrDefault() != value.GetValueOrDefault()));
                _stock_money = value;
            }
        }

        public decimal? TotalNum
        {
            get { return _total_num; }
            set
            {
                _isChanged |= ((_total_num.HasValue != value.HasValue) || (_total_num.HasValue && value.HasValue && _total_num.GetValueOrDefault() != value.GetValueOrDefault()));
                _total_num = value;
            }
        }

        public decimal? TotalMoney
        {
            get { return _total_money; }
            set
            {
                _isChanged |= ((_total_money.HasValue != value.HasValue) || (_total_money.HasValue && value.HasValue && _total_money.GetValueOrDefault() != value.GetValueOrDefault()));
                _total_money = value;
            }
        }

        public decimal? AveragePrice
        {
            get { return _average_price; }
            set
            {
                // The total, money and average figures are stored independently. No setter derives
                // AveragePrice from TotalMoney and TotalNum, or the reverse.
                _isChanged |= ((_average_price.HasValue != value.HasValue) || (_average_price.HasValue && value.HasValue && _average_price.GetValueOrDefault() != value.GetValueOrDefault()));
                _average_price = value;
            }
        }

        public string UnitCode
        {
            get { return _unit_code; }
            set
            {
                if (value != null && value.Length > 32) { throw new ArgumentOutOfRangeException("Invalid value for UnitCode", value, value.ToString()); }
                _isChanged |= (_unit_code != value); _unit_code = value;
            }
        }

        public string UnitName
        {
            get { return _unit_name; }
            set
            {
                if (value != null && value.Length > 64) { throw new ArgumentOutOfRangeException("Invalid value for UnitName", value, value.ToString()); }
                _isChanged |= (_unit_name != value); _unit_name = value;
            }
        }

        public string WarningType
        {
            get { return _warning_type; }
            set
            {
                if (value != null && value.Length > 32) { throw new ArgumentOutOfRangeException("Invalid value for WarningType", value, value.ToString()); }
                _isChanged |= (_warning_type != value); _warning_type = value;
            }
        }

        public int? StockUpper
        {
            get { return _stock_upper; }
            set
            {
                // The thresholds are set separately, and nothing here checks that StockLower is at
                // most StockUpper.
                _isChanged |= ((_stock_upper.HasValue != value.HasValue) || (_stock_upper.HasValue && value.HasValue && _stock_upper.GetValueOrDefault() != value.GetValueOrDefault()));
                _stock_upper = value;
            }
        }

        public int? StockLower
        {
            get { return _stock_lower; }
            set
            {
                _isChanged |= ((_stock_lower.HasValue != value.HasValue) || (_stock_lower.HasValue && value.HasValue && _stock_lower.GetValueOrDefault() != value.GetValueOrDefault()));
                _stock_lower = value;
            }
        }

        public decimal? StorageNumber
        {
            get { return _storage_number; }
            set
            {
                _isChanged |= ((_storage_number.HasValue != value.HasValue) || (_storage_number.HasValue && value.HasValue && _storage_number.GetValueOrDefault() != value.GetValueOrDefault()));
                _storage_number = value;
            }
        }

        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                // HotelCode allows 64 characters in this model, more than the 32 used for the
                // other codes.
                if (value != null && value.Length > 64) { throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString()); }
                _isChanged |= (_hotel_code != value); _hotel_code = value;
            }
        }

        public short? GoodsState
        {
   
            get { return _goods_state; }
            set
            {
                // This setter uses the same nullable change test as the quantity setters and then
                // raises the property notification on every assignment.
                _isChanged |= ((_goods_state.HasValue != value.HasValue) || (_goods_state.HasValue && value.HasValue && _goods_state.GetValueOrDefault() != value.GetValueOrDefault()));
                _goods_state = value; 
                RaisePropertyChanged("GoodsState");
            }
        }
        /// <summary>
        /// Read-only. The flag is raised only by setters or MarkAsDeleted, and no member in this
        /// class clears it.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }

        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        public bool IsChecked
        {
            get { return _is_checked; }
            // Setting this flag never touches _isChanged, so selecting a row does not make it
            // count as modified. The setter only raises the property notification.
            set { _is_checked = value; 
                RaisePropertyChanged("IsChecked");
            }
        }

        /// <summary>
        /// Sets the deleted flag and also forces IsChanged true, so a deleted row reads as changed
        /// even if no property was set. No member sets the deleted flag back to false.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
        public List<GoodsUnitRelaModel> GoodsUnitRelaList
        {
            get { return _GoodsUnitRelaList; }
            // The comparison is by reference. Assigning a different list with identical items
            // marks a change, while adding to or removing from the existing list in place does
            // not.
            set { _isChanged |= (_GoodsUnitRelaList != value); _GoodsUnitRelaList = value; }
        }
        /// <summary>
        /// Tracking flags that every setter except IsChecked and MarkAsDeleted write into. Both
        /// start false.
        /// </summary>
        bool _isChanged;
        bool _isDeleted;
        string _goods_code;
        string _goods_name;
        string _goods_spell;
        string _warehouse_code;
        string _warehouse_name;
        string _category_code;
        string _warehouse_codelist;
        string _category_name;
        decimal? _stock_num;
        decimal? _stock_money;
        decimal? _total_num;
        decimal? _total_money;
        decimal? _average_price;
        string _unit_code;
        string _unit_name;
        string _hotel_code;
        short? _goods_state;
        string _warning_type;
        int? _stock_upper;
        int? _stock_lower;
        decimal? _storage_number;
        bool _is_checked;
        List<GoodsUnitRelaModel> _GoodsUnitRelaList;

    }
}
