/*
 * Holds one goods row for a price change report: goods, category, unit, supplier and hotel codes
 * and names, several prices, change figures and a time range. Each setter ORs into a private
 * changed flag whether the value differs from the stored one. None of the setters calls
 * RaisePropertyChanged, so setting a property here raises no notification. Four string setters
 * enforce length limits and throw before changing anything. MarkAsDeleted sets the deleted and
 * changed flags together, and no shown member clears them.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
    public class GoodsInPriceChangeModel : BaseViewModel
    {
        /// <summary>
        /// Once set, this stays true: each setter uses |=, so restoring an original value does not
        /// clear it.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;

        private string _goods_code;
        private string _goods_name;
        private string _category_code;
        private string _category_name;
        private string _unit_code;
        private string _unit_name;
        private string _supplier_code;
        private string _supplier_title;
        private string _hotel_code;
        private Nullable<int> _price;
        private Nullable<decimal> _price1;
        private Nullable<decimal> _price2;
        private Nullable<decimal> _price3;
        private Nullable<decimal> _price4;
        private Nullable<decimal> _price5;
        private Nullable<int> _min_price;
        private Nullable<int> _max_price;
        private Nullable<int> _avg_price;
        private Nullable<int> _change_num;
        private Nullable<int> _change_rate;
        private Nullable<int> _count_type;
        private Nullable<DateTime> _begin_time;
        private Nullable<DateTime> _end_time;

        /// <summary>
        /// Every value starts null, so the first assignment of any non-null value, including 0 or
        /// an empty string, marks the row changed.
        /// </summary>
        public GoodsInPriceChangeModel()
        {
            _goods_code = null;
            _goods_name = null;
            _category_code = null;
            _category_name = null;
            _unit_code = null;
            _unit_name = null;
            _supplier_code = null;
            _supplier_title = null;
            _hotel_code = null;
            _price = null;
            _price1 = null;
            _price2 = null;
            _price3 = null;
            _price4 = null;
            _price5 = null;
            _min_price = null;
            _max_price = null;
            _avg_price = null;
            _change_num = null;
            _change_rate = null;
            _count_type = null;
            _begin_time = null;
            _end_time = null;
        }

        public Nullable<int> CountType
        {
            get { return _count_type; }
            set
            {
                // Nullable<int> comparison treats null and 0 as different, while assigning the
                // same number twice leaves the flag alone.
                _isChanged |= _count_type != value;
                _count_type = value;
            }
        }

        public Nullable<DateTime> BeginTime
        {
            get { return _begin_time; }
            set
            {
                // DateTime equality compares ticks only, so a value that differs from the stored
                // one only in Kind is treated as unchanged.
                _isChanged |= _begin_time != value;
                _begin_time = value;
            }
        }

        public Nullable<DateTime> EndTime
        {
            get { return _end_time; }
            set
            {
                _isChanged |= _end_time != value;
                _end_time = value;
            }
        }

        /// <summary>
        /// Price is a whole number, while Price1 to Price5 below are decimals. The two groups are
        /// stored independently, and nothing here converts between them.
        /// </summary>
        public Nullable<int> Price
        {
            get { return _price; }
            set
            {
                _isChanged |= _price != value;
                _price = value;
            }
        }

        public Nullable<decimal> Price1
        {
            get { return _price1; }
            set
            {
                // Decimal equality ignores scale, so changing 1.0m to 1.00m leaves the flag
                // untouched, while 1.0m to 1.01m sets it.
                _isChanged |= _price1 != value;
                _price1 = value;
            }
        }

        public Nullable<decimal> Price2
        {
            get { return _price2; }
            set
            {
                _isChanged |= _price2 != value;
                _price2 = value;
            }
        }

        public Nullable<decimal> Price3
        {
            get { return _price3; }
            set
            {
                _isChanged |= _price3 != value;
                _price3 = value;
            }
        }

        public Nullable<decimal> Price4
        {
            get { return _price4; }
            set
            {
                _isChanged |= _price4 != value;
                _price4 = value;
            }
        }

        public Nullable<decimal> Price5
        {
            get { return _price5; }
            set
            {
                _isChanged |= _price5 != value;
                _price5 = value;
            }
        }

        /// <summary>
        /// MinPrice, MaxPrice and AvgPrice are stored as given. Nothing here checks that MinPrice
        /// does not exceed MaxPrice or computes the average.
        /// </summary>
        public Nullable<int> MinPrice
        {
            get { return _min_price; }
            set
            {
                _isChanged |= _min_price != value;
                _min_price = value;
            }
        }

        public Nullable<int> MaxPrice
        {
            get { return _max_price; }
            set
            {
                _isChanged |= _max_price != value;
                _max_price = value;
            }
        }

        public Nullable<int> AvgPrice
        {
            get { return _avg_price; }
            set
            {
                _isChanged |= _avg_price != value;
                _avg_price = value;
            }
        }

        /// <summary>
        /// ChangeNum and ChangeRate are plain stored integers; no shown code derives them from the
        /// price fields.
        /// </summary>
        public Nullable<int> ChangeNum
        {
            get { return _change_num; }
            set
            {
                _isChanged |= _change_num != value;
                _change_num = value;
            }
        }

        public Nullable<int> ChangeRate
        {
            get { return _change_rate; }
            set
            {
                _isChanged |= _change_rate != value;
                _change_rate = value;
            }
        }

        /// <summary>
        /// HotelCode and the supplier fields accept any length, unlike GoodsCode and CategoryCode.
        /// </summary>
        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
            }
        }

        public string SupplierCode
        {
            get { return _supplier_code; }
            set
            {
                _isChanged |= _supplier_code != value;
                _supplier_code = value;
            }
        }

        public string SupplierTitle
        {
            get { return _supplier_title; }
            set
            {
                _isChanged |= _supplier_title != value;
                _supplier_title = value;
            }
        }

        public string GoodsCode
        {
            get { return _goods_code; }
            set
            {
                // A null passes. A 33-character code throws ArgumentOutOfRangeException before the
                // field or flag is touched, so the row keeps its old value and IsChanged state.
                if (((value != null)
                            && (value.Length > 32)))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for GoodsCode", value, value.ToString());
                }
                // String != compares content, so a new string with the same characters leaves the
                // flag as it was. The comparison is case-sensitive, so "a" and "A" count as
                // different.
                _isChanged |= (_goods_code != value);
                _goods_code = value;
            }
        }
        public string GoodsName
        {
            get { return _goods_name; }
            set
            {
                // Same guard with a 64-character limit, which CategoryName also uses; CategoryCode
                // uses 32.
                if (((value != null)
                            && (value.Length > 64)))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for GoodsName", value, value.ToString());
                }
                _isChanged |= (_goods_name != value);
                _goods_name = value;
            }
        }
        public string CategoryCode
        {
            get { return _category_code; }
            set
            {
                if (((value != null)
                            && (value.Length > 32)))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for CategoryCode", value, value.ToString());
                }
                _isChanged |= (_category_code != value);
                _category_code = value;
            }
        }
        public string CategoryName
        {
            get { return _category_name; }
            set
            {
                if (((value != null)
                            && (value.Length > 64)))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for CategoryName", value, value.ToString());
                }
                _isChanged |= (_category_name != value);
                _category_name = value;
            }
        }
        /// <summary>
        /// UnitCode and UnitName have no length check here, unlike UnitCode in AdjustDetailModel,
        /// which is capped at 32.
        /// </summary>
        public string UnitCode
        {
            get { return _unit_code; }
            set
            {
                _isChanged |= _unit_code != value;
                _unit_code = value;
            }
        }

        public string UnitName
        {
            get { return _unit_name; }
            set
            {
                _isChanged |= _unit_name != value;
                _unit_name = value;
            }
        }

        /// <summary>
        /// IsChanged and IsDeleted are read-only; only the setters and MarkAsDeleted change them.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }

        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        public void MarkAsDeleted()
        {
            // Sets both flags, so a deleted row also reports IsChanged as true.
            _isDeleted = true;
            _isChanged = true;
        }

    }
}
