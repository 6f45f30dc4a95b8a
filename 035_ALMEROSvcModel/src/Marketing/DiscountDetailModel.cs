// 补写：首次提交缺少此类（ALMERO.SvcModel.Marketing.DiscountDetailModel），成员按调用方（009、020、022、027、042；020 AddDiscountView 的菜品列 DishName）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Marketing
{
    /// <summary>
    /// 折扣方案明细（菜品折扣率）
    /// </summary>
    [Serializable]
    public class DiscountDetailModel : BaseViewModel
    {
        /// <summary>
        /// DiscountRate is an int?, so it holds whole numbers only and reads null until set. This
        /// class applies no range check, and a value such as 85 stays 85 and is never scaled here.
        /// </summary>
        private int? _discountRate;
        public int? DiscountRate
        {
            get { return _discountRate; }
            set { _discountRate = value; RaisePropertyChanged("DiscountRate"); }
        }

        /// <summary>
        /// DishCode and DishName are stored separately; setting DishCode does not look up or change
        /// DishName.
        /// </summary>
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
    }
}
