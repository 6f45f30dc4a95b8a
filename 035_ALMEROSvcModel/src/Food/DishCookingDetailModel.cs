// 补写：首次提交缺少此类（ALMERO.SvcModel.Food.DishCookingDetailModel），成员按调用方（009、018、022、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Food
{
    /// <summary>
    /// 菜品的做法（加价方式与加价）；金额以分计
    /// </summary>
    [Serializable]
    public class DishCookingDetailModel : BaseViewModel
    {
        /// <summary>
        /// AddMoney, AddPrice and AddedPrice are three separate integers. This class never computes
        /// one from another, so callers decide which to read and keep them consistent.
        /// </summary>
        private int? _addMoney;
        public int? AddMoney
        {
            get { return _addMoney; }
            set { _addMoney = value; RaisePropertyChanged("AddMoney"); }
        }

        /// <summary>
        /// AddPrice is a non-nullable int that starts at 0, while AddMoney and AddedPrice are int?
        /// and can be null.
        /// </summary>
        private int _addPrice;
        public int AddPrice
        {
            get { return _addPrice; }
            set { _addPrice = value; RaisePropertyChanged("AddPrice"); }
        }

        /// <summary>
        /// AddPriceType is a non-nullable short, so an instance where it was never set reads 0.
        /// </summary>
        private short _addPriceType;
        public short AddPriceType
        {
            get { return _addPriceType; }
            set { _addPriceType = value; RaisePropertyChanged("AddPriceType"); }
        }

        private int? _addedPrice;
        public int? AddedPrice
        {
            get { return _addedPrice; }
            set { _addedPrice = value; RaisePropertyChanged("AddedPrice"); }
        }

        private string _cookCode;
        public string CookCode
        {
            get { return _cookCode; }
            set { _cookCode = value; RaisePropertyChanged("CookCode"); }
        }

        private string _cookName;
        public string CookName
        {
            get { return _cookName; }
            set { _cookName = value; RaisePropertyChanged("CookName"); }
        }

        private string _dishCode;
        public string DishCode
        {
            get { return _dishCode; }
            set { _dishCode = value; RaisePropertyChanged("DishCode"); }
        }

        private string _dishName;
        public string DishName
        {
            get { return _dishName; }
            set { _dishName = value; RaisePropertyChanged("DishName"); }
        }

        /// <summary>
        /// IsSelected is a bool that starts as false. Each change raises a notification, so a bound
        /// selection control can follow it.
        /// </summary>
        private bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; RaisePropertyChanged("IsSelected"); }
        }

        /// <summary>
        /// Price is int? and independent of the add-price fields; the class adds nothing to it.
        /// </summary>
        private int? _price;
        public int? Price
        {
            get { return _price; }
            // As elsewhere, the assignment happens before the notification.
            set { _price = value; RaisePropertyChanged("Price"); }
        }
    }
}
