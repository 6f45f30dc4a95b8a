// 补写：首次提交缺少此类（ALMERO.SvcModel.ChangeOrder.YUChangeOrderDish），成员按调用方（009、022、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.ChangeOrder
{
    /// <summary>
    /// 改单单据的菜品行（含套餐明细）；金额以分计
    /// </summary>
    [Serializable]
    public class YUChangeOrderDish : BaseViewModel
    {
        /// <summary>
        /// Holds one dish line of a change order as bindable properties. Each setter stores the
        /// value and then calls RaisePropertyChanged with the property name. Unlike
        /// ChangeOrderDishModel it has no nested collection; it carries a MenuAndDetailGuid string
        /// and a ChangeOrderCode instead. Amount is decimal? while the money fields are int?, so
        /// arithmetic that mixes them is done in decimal.
        /// </summary>
        private decimal? _amount;
        public decimal? Amount
        {
            get { return _amount; }
            set { _amount = value; RaisePropertyChanged("Amount"); }
        }

        /// <summary>
        /// Shared with YUChangeOrder and YUChangeOrderAccount, and kept as a plain string with no
        /// check that it matches any document.
        /// </summary>
        private string _changeOrderCode;
        public string ChangeOrderCode
        {
            get { return _changeOrderCode; }
            set { _changeOrderCode = value; RaisePropertyChanged("ChangeOrderCode"); }
        }

        private int? _discount;
        public int? Discount
        {
            get { return _discount; }
            set { _discount = value; RaisePropertyChanged("Discount"); }
        }

        private int? _discountedMoney;
        public int? DiscountedMoney
        {
            get { return _discountedMoney; }
            set { _discountedMoney = value; RaisePropertyChanged("DiscountedMoney"); }
        }

        private string _dishCode;
        public string DishCode
        {
            get { return _dishCode; }
            set { _dishCode = value; RaisePropertyChanged("DishCode"); }
        }

        /// <summary>
        /// DishFlag is short?, so assigning it from an int or an enum needs an explicit cast, while
        /// comparing it to an int literal widens it implicitly.
        /// </summary>
        private short? _dishFlag;
        public short? DishFlag
        {
            get { return _dishFlag; }
            set { _dishFlag = value; RaisePropertyChanged("DishFlag"); }
        }

        private string _dishName;
        public string DishName
        {
            get { return _dishName; }
            set { _dishName = value; RaisePropertyChanged("DishName"); }
        }

        private long? _id;
        public long? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }

        private int? _isGive;
        public int? IsGive
        {
            get { return _isGive; }
            set { _isGive = value; RaisePropertyChanged("IsGive"); }
        }

        private string _menuAndDetailGuid;
        public string MenuAndDetailGuid
        {
            get { return _menuAndDetailGuid; }
            set { _menuAndDetailGuid = value; RaisePropertyChanged("MenuAndDetailGuid"); }
        }

        private int? _price;
        public int? Price
        {
            get { return _price; }
            set { _price = value; RaisePropertyChanged("Price"); }
        }

        private int? _totalMoney;
        public int? TotalMoney
        {
            get { return _totalMoney; }
            set { _totalMoney = value; RaisePropertyChanged("TotalMoney"); }
        }

        /// <summary>
        /// Named Unit here but DishUnit in ChangeOrderDishModel, so copying between the two types
        /// must map the names by hand.
        /// </summary>
        private string _unit;
        public string Unit
        {
            get { return _unit; }
            set { _unit = value; RaisePropertyChanged("Unit"); }
        }
    }
}
