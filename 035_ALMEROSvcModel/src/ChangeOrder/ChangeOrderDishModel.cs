// 补写：首次提交缺少此类（ALMERO.SvcModel.ChangeOrder.ChangeOrderDishModel），成员按调用方（027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.ChangeOrder
{
    /// <summary>
    /// 改单界面上的一行菜品（含套餐明细），金额以分计
    /// </summary>
    [Serializable]
    public class ChangeOrderDishModel : BaseViewModel
    {
        /// <summary>
        /// Carries one dish row for display and editing. Each setter stores the value and then
        /// calls RaisePropertyChanged with the property's own name, even when the value is
        /// unchanged. A row can hold child rows of the same type in MenuDishDetail, so the
        /// structure can nest. Nullable numbers stay null until assigned, which keeps an unset
        /// value apart from 0. Amount is decimal? while Price, TotalMoney, Discount and
        /// DiscountedMoney are int?, so arithmetic that mixes them is done in decimal.
        /// </summary>
        private decimal? _amount;
        public decimal? Amount
        {
            get { return _amount; }
            set { _amount = value; RaisePropertyChanged("Amount"); }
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

        private string _dishName;
        public string DishName
        {
            get { return _dishName; }
            set { _dishName = value; RaisePropertyChanged("DishName"); }
        }

        private string _dishUnit;
        public string DishUnit
        {
            get { return _dishUnit; }
            set { _dishUnit = value; RaisePropertyChanged("DishUnit"); }
        }

        private long? _id;
        public long? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }

        /// <summary>
        /// A plain bool, so it starts false and has no unset state, unlike the nullable fields
        /// around it.
        /// </summary>
        private bool _isChecked;
        public bool IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; RaisePropertyChanged("IsChecked"); }
        }

        /// <summary>
        /// IsGive is an int? rather than a bool, so callers compare it to numbers and must handle
        /// null.
        /// </summary>
        private int? _isGive;
        public int? IsGive
        {
            get { return _isGive; }
            set { _isGive = value; RaisePropertyChanged("IsGive"); }
        }

        private bool _isShowDetail;
        public bool IsShowDetail
        {
            get { return _isShowDetail; }
            set { _isShowDetail = value; RaisePropertyChanged("IsShowDetail"); }
        }

        /// <summary>
        /// Null until a collection is assigned. Adding or removing items on the existing collection
        /// does not go through this setter, so RaisePropertyChanged("MenuDishDetail") fires only
        /// when the whole collection is replaced; the ObservableCollection reports item changes
        /// itself.
        /// </summary>
        private ObservableCollection<ChangeOrderDishModel> _menuDishDetail;
        public ObservableCollection<ChangeOrderDishModel> MenuDishDetail
        {
            get { return _menuDishDetail; }
            set { _menuDishDetail = value; RaisePropertyChanged("MenuDishDetail"); }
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
    }
}
