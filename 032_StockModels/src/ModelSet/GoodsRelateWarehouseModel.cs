/*
 * Links one goods item to a warehouse, with upper and lower stock limits, an in-warehouse value,
 * an enable switch, and a warehouse list with a selected entry. Tracked setters keep the nullable
 * changed flag as it is when the new value is equal and set it true otherwise, so the flag stays
 * null until the first real change. WarehouseList and SelectedWarehouse create an empty instance
 * on first read, so their getters do not return null.
 */
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
    public class GoodsRelateWarehouseModel : BaseViewModel
    {
        /// <summary>
        /// These flags have three states: null means never touched, and true means changed or
        /// deleted. Nothing shown sets either one to false.
        /// </summary>
        private Nullable<bool> _isChanged;
        private Nullable<bool> _isDeleted;

        private Nullable<long> _id;
        private string _warehouse_code;
        private string _goods_code;
        private string _warehouse_name;
        private Nullable<int> _stock_upper;
        private Nullable<int> _stock_lower;
        private Nullable<int> _is_in_warehouse;
        private List<WarehouseModel> _warehouse_list;
        private WarehouseModel _selected_warehouse;
        private bool _is_enable;

        public GoodsRelateWarehouseModel()
        {
            _id = null;
            _warehouse_code = null;
            _warehouse_name = null;
            _warehouse_name = null;
            _stock_upper = null;
            _stock_lower = null;
            _is_in_warehouse = null;
            _warehouse_list = null;
            _selected_warehouse = null;
            // Rows start enabled; IsEnable notifies but is not change-tracked.
            _is_enable = true;
        }

        public bool IsEnable
        {
            get { return _is_enable; }
            set { _is_enable = value; RaisePropertyChanged("IsEnable"); }
        }

        public Nullable<long> Id
        {
            get { return _id; }
            set
            {
                // For example, starting from null, setting Id to null again keeps the flag null,
                // while setting it to 5 makes it true.
                _isChanged = (_id == value ? _isChanged : true);
                _id = value;
            }
        }
        public List<WarehouseModel> WarehouseList
        {
            // Lazy creation stores the new list, so later reads return the same instance.
            // Assigning null makes the next read create a fresh empty list.
            get { return _warehouse_list ?? (_warehouse_list = new List<WarehouseModel>()); }
            set { _warehouse_list = value; RaisePropertyChanged("WarehouseList"); }

        }

        public WarehouseModel SelectedWarehouse
        {
            // Same lazy pattern: before any selection, reading returns a new, empty WarehouseModel
            // that is kept for later reads.
            get { return _selected_warehouse ?? (_selected_warehouse = new WarehouseModel()); }
            set { _selected_warehouse = value; RaisePropertyChanged("SelectedWarehouse"); }
        }

        /// <summary>
        /// Id and GoodsCode record changes but raise no notification. WarehouseCode raises none
        /// either, but it checks length first.
        /// </summary>
        public string GoodsCode
        {
            get { return _goods_code; }
            set
            {
                _isChanged = (_goods_code == value ? _isChanged : true);
                _goods_code = value;
            }
        }
        public string WarehouseCode
        {
            get { return _warehouse_code; }
            set
            {
                // A null passes; a value longer than 32 characters throws before the field or flag
                // changes.
                if (((value != null)
                            && (value.Length > 32)))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for WarehouseCode", value, value.ToString());
                }
                _isChanged = (_warehouse_code == value ? _isChanged : true);
                _warehouse_code = value;
            }
        }
        public string WarehouseName
        {
            get { return _warehouse_name; }
            set
            {
                _isChanged = (_warehouse_name == value ? _isChanged : true);
                _warehouse_name = value;
                RaisePropertyChanged("WarehouseName");
            }
        }
        public Nullable<int> StockUpper
        {
            get { return _stock_upper; }
            set
            {
                _isChanged = (_stock_upper == value ? _isChanged : true);
                _stock_upper = value;
                RaisePropertyChanged("StockUpper");
            }
        }
        public Nullable<int> StockLower
        {
            get { return _stock_lower; }
            set
            {
                _isChanged = (_stock_lower == value ? _isChanged : true);
                _stock_lower = value;
                RaisePropertyChanged("StockLower");
            }
        }
        public Nullable<int> IsInWarehouse
        {
            get { return _is_in_warehouse; }
            set
            {
                _isChanged = (_is_in_warehouse == value ? _isChanged : true);
                _is_in_warehouse = value;
                RaisePropertyChanged("IsInWarehouse");
            }
        }

        public void MarkAsDeleted()
        {
            // Sets both flags to true, so a deleted row also counts as changed.
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
