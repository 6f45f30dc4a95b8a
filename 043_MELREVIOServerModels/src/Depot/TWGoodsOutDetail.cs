/*
 * Holds one detail line of a goods-out record: the goods code, quantity, price and unit cost under
 * an out code. Setters validate string lengths and OR any difference into the dirty flag. They
 * then call RaisePropertyChanged from BaseViewModel with the property's name. Unlike the header
 * record, IsChanged and IsDeleted here have public setters, so callers can reset both flags
 * directly. Equality and hashing rest on Id alone.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Depot
{
    [Serializable]
    public class TWGoodsOutDetail : BaseViewModel
    {
        private bool _isChanged = false;
        private bool _isDeleted = false;
        private long? _id = null;
        private string _out_code = null;
        private string _goods_code = null;
        private decimal? _out_price = null;
        private double? _out_num = null;
        private decimal? _single_cost = null;
        private string _hotel_code = null;

        public long? Id
        {
            get { return _id; }
            // RaisePropertyChanged is called after the field is updated and on every set, even
            // when the value is unchanged.
            set { _isChanged |= _id != value; _id = value; RaisePropertyChanged("Id"); }
        }

        public string OutCode
        {
            get { return _out_code; }
            set
            {
                if (value != null && value.Length > 32) throw new System.ArgumentOutOfRangeException("Invalid value for OutCode", value, value.ToString());
                // Validation runs first: a value over 32 characters throws, and the field, the
                // flag and the notification are all left untouched.
                _isChanged |= _out_code != value; _out_code = value; RaisePropertyChanged("OutCode");
            }
        }

        public string GoodsCode
        {
            get { return _goods_code; }
            set
            {
                if (value != null && value.Length > 32) throw new System.ArgumentOutOfRangeException("Invalid value for GoodsCode", value, value.ToString());
                _isChanged |= _goods_code != value; _goods_code = value; RaisePropertyChanged("GoodsCode");
            }
        }

        public decimal? OutPrice
        {
            get { return _out_price; }
            set { _isChanged |= _out_price != value; _out_price = value; RaisePropertyChanged("OutPrice"); }
        }

        public double? OutNum
        {
            get { return _out_num; }
            // The quantity is a double while the prices are decimal, so multiplying them needs an
            // explicit conversion.
            set { _isChanged |= _out_num != value; _out_num = value; RaisePropertyChanged("OutNum"); }
        }

        public decimal? SingleCost
        {
            get { return _single_cost; }
            set { _isChanged |= _single_cost != value; _single_cost = value; RaisePropertyChanged("SingleCost"); }
        }

        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                if (value != null && value.Length > 32) throw new System.ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                _isChanged |= _hotel_code != value; _hotel_code = value; RaisePropertyChanged("HotelCode");
            }
        }

        public bool IsChanged
        {
            get { return _isChanged; }
            // Writing false clears the sticky flag. Writing true marks the line changed without
            // raising any property event.
            set { _isChanged = value; }
        }

        public bool IsDeleted
        {
            get { return _isDeleted; }
            set { _isDeleted = value; }
        }

        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }

        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            if (obj == null || obj.GetType() != GetType())
                return false;

            TWGoodsOutDetail other = (TWGoodsOutDetail)obj;

            if (other != null)
            {
                return _id == other.Id;
            }

            return false;
        }

        public override int GetHashCode()
        {
            int hash = 57;
            // Uses the same Id-only hash as Equals. Id 2 gives 27 * 57 * 2 = 3078, and a null Id
            // gives 0.
            hash = 27 * hash * _id.GetHashCode();
            return hash;
        }
    }
}
