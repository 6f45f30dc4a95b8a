/*
 * Holds one line of a stock adjustment as a serializable, bindable view model. The line has goods
 * and unit codes, a price, an amount, a total and a reason, plus a list of unit choices and the
 * selected unit. Most setters compare the new value with the stored one, OR the result into a
 * private changed flag, then pass the property name to RaisePropertyChanged. That flag only goes
 * from false to true. MarkAsDeleted sets it together with the deleted flag, and nothing shown
 * resets either one. The length-checked string setters reject over-long values before touching any
 * state.
 */
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
    [Serializable]
    public sealed class AdjustDetailModel : BaseViewModel
    {
        /// <summary>
        /// Sticky dirty flag: each tracked setter ORs into it, so assigning the original value back
        /// after a change still leaves it true.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;

        private Nullable<long> _id;
        private string _adjust_no;
        private string _goods_code;
        private string _goods_name;
        private string _unit_code;
        private Nullable<int> _adjust_price;
        private Nullable<int> _amount;
        private Nullable<long> _total_money;
        private string _adjust_reason;
        private List<GoodsUnitRelaModel> _unit_List;
        private GoodsUnitRelaModel _select_unit;
        private Nullable<int> _amount_decimal;

        public AdjustDetailModel()
        {
            _id = null;
            _adjust_no = null;
            _goods_code = null;
            _goods_name = null;
            _unit_code = null;
            // Numeric fields start at 0, not null, so a fresh line shows zero price, amount and
            // total. AmountDecimal starts null instead. Setting Amount to null later counts as a
            // change, because null != 0 for nullable ints.
            _adjust_price = 0;
            _amount = 0;
            _total_money = 0;
            _adjust_reason = null;
            _unit_List = new List<GoodsUnitRelaModel>();
            // SelectUnit starts as an empty GoodsUnitRelaModel rather than null, so readers can
            // dereference it before any unit is chosen.
            _select_unit = new GoodsUnitRelaModel();
            _main_unit_name = null;
            _main_unit_amount = 0;
            _amount_decimal = null;
        }

        public Nullable<int> AmountDecimal
        {
            get { return _amount_decimal; }
            set
            {
                // Only a real difference sets the flag. For example, assigning 3 and then 3 again
                // leaves it as it was, while 3 and then null sets it.
                _isChanged |= _amount_decimal != value;
                _amount_decimal = value;
                RaisePropertyChanged("AmountDecimal");
            }
        }

        /// <summary>
        /// MainUnitAmount and MainUnitName notify but skip change tracking, so updating them never
        /// makes IsChanged true.
        /// </summary>
        private int _main_unit_amount;

        public int MainUnitAmount
        {
            get { return _main_unit_amount; }
            set { _main_unit_amount = value; RaisePropertyChanged("MainUnitAmount"); }
        }

        private string _main_unit_name;

        public string MainUnitName
        {
            get { return _main_unit_name; }
            set { _main_unit_name = value; RaisePropertyChanged("MainUnitName"); }
        }

        public Nullable<long> Id
        {
            get { return _id; }
            set
            {
                _isChanged |= _id != value;
                _id = value;
                RaisePropertyChanged("Id");
            }
        }
        public string AdjustNo
        {
            get { return _adjust_no; }
            set
            {
                // A null passes. A 33-character value throws ArgumentOutOfRangeException before
                // the field or flag changes, so the old value and IsChanged stay as they were.
                if (((value != null)
                            && (value.Length > 32)))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for AdjustNo", value, value.ToString());
                }
                _isChanged |= (_adjust_no != value);
                _adjust_no = value;
                RaisePropertyChanged("AdjustNo");
            }
        }
        public string GoodsCode
        {
            get { return _goods_code; }
            set
            {
                if (((value != null)
                            && (value.Length > 32)))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for GoodsCode", value, value.ToString());
                }
                _isChanged |= (_goods_code != value);
                _goods_code = value;
                RaisePropertyChanged("GoodsCode");
            }
        }
        public string GoodsName
        {
            get { return _goods_name; }
            set
            {
                // Same guard with a 64-character limit; AdjustReason below allows 512.
                if (((value != null)
                            && (value.Length > 64)))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for GoodsName", value, value.ToString());
                }
                _isChanged |= (_goods_name != value);
                _goods_name = value;
                RaisePropertyChanged("GoodsName");
            }
        }
        public string UnitCode
        {
            get { return _unit_code; }
            set
            {
                if (((value != null)
                            && (value.Length > 32)))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for UnitCode", value, value.ToString());
                }
                _isChanged |= (_unit_code != value);
                _unit_code = value;
                RaisePropertyChanged("UnitCode");
            }
        }
        public Nullable<int> AdjustPrice
        {
            get { return _adjust_price; }
            set
            {
                _isChanged |= _adjust_price != value;
                _adjust_price = value;
                RaisePropertyChanged("AdjustPrice");
            }
        }
        public Nullable<int> Amount
        {
            get { return _amount; }
            set
            {
                _isChanged |= _amount != value;
                _amount = value;
                RaisePropertyChanged("Amount");
            }
        }
        public Nullable<long> TotalMoney
        {
            get { return _total_money; }
            set
            {
                // TotalMoney is stored as given; nothing here derives it from AdjustPrice and
                // Amount, so callers keep the three consistent themselves.
                _isChanged |= _total_money != value;
                _total_money = value;
                RaisePropertyChanged("TotalMoney");
            }
        }
        public string AdjustReason
        {
            get { return _adjust_reason; }
            set
            {
                if (((value != null)
                            && (value.Length > 512)))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for AdjustReason", value, value.ToString());
                }
                _isChanged |= (_adjust_reason != value);
                _adjust_reason = value;
                RaisePropertyChanged("AdjustReason");
            }
        }
        public List<GoodsUnitRelaModel> UnitList
        {
            get { return _unit_List; }
            set
            {
                // List<T> has no == overload, so this is a reference test. Replacing the list with
                // another instance marks the line changed even if the contents match, while adding
                // items to the current list does not.
                _isChanged |= _unit_List != value;
                _unit_List = value;
                RaisePropertyChanged("UnitList");
            }
        }

        public GoodsUnitRelaModel SelectUnit
        {
            get { return _select_unit; }
            set
            {
                // This is a reference comparison as well, so assigning an equal but distinct unit
                // object still counts as a change.
                _isChanged |= !ReferenceEquals(_select_unit, value);
                _select_unit = value;
                RaisePropertyChanged("SelectUnit");
            }
        }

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
            // Sets both flags, so a deleted line also reports IsChanged as true.
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
