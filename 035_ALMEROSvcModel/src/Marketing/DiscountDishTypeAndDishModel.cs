// 补写：首次提交缺少此类（ALMERO.SvcModel.Marketing.DiscountDishTypeAndDishModel），成员按调用方（020、022；020 AddDiscountView 的菜品类别列 DishTypeName）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Marketing
{
    /// <summary>
    /// 折扣方案按菜品分类分组的菜品
    /// </summary>
    [Serializable]
    public class DiscountDishTypeAndDishModel : BaseViewModel
    {
        /// <summary>
        /// The group's DiscountRate is not copied into the items of DishList, so each
        /// DiscountDetailModel there keeps its own DiscountRate.
        /// </summary>
        private int? _discountRate;
        public int? DiscountRate
        {
            get { return _discountRate; }
            set { _discountRate = value; RaisePropertyChanged("DiscountRate"); }
        }

        /// <summary>
        /// DishList is a List&lt;T&gt;, which raises no change notifications, so adding or removing
        /// dishes goes unnoticed. Only assigning a new list calls RaisePropertyChanged("DishList"),
        /// and the property reads null until assigned.
        /// </summary>
        private List<DiscountDetailModel> _dishList;
        public List<DiscountDetailModel> DishList
        {
            get { return _dishList; }
            set { _dishList = value; RaisePropertyChanged("DishList"); }
        }

        private string _dishTypeName;
        public string DishTypeName
        {
            get { return _dishTypeName; }
            set { _dishTypeName = value; RaisePropertyChanged("DishTypeName"); }
        }
    }
}
