// 补写：首次提交缺少此类（ALMERO.SvcModel.Food.DishUnitModel），成员按调用方（009、018、022）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Food
{
    /// <summary>
    /// 菜品单位
    /// </summary>
    [Serializable]
    public class DishUnitModel : BaseViewModel
    {
        /// <summary>
        /// UnitCode and UnitTitle are independent strings. Setting one leaves the other unchanged,
        /// and every assignment calls RaisePropertyChanged with the literal property name, even
        /// when the value is unchanged.
        /// </summary>
        private string _unitCode;
        public string UnitCode
        {
            get { return _unitCode; }
            set { _unitCode = value; RaisePropertyChanged("UnitCode"); }
        }

        private string _unitTitle;
        public string UnitTitle
        {
            get { return _unitTitle; }
            set { _unitTitle = value; RaisePropertyChanged("UnitTitle"); }
        }
    }
}
