// 补写：首次提交缺少此类（ALMERO.SvcModel.User.ShiftProjectDetailModel），成员按调用方（009、022、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// 交班项目明细
    /// </summary>
    [Serializable]
    public class ShiftProjectDetailModel : BaseViewModel
    {
        /// <summary>
        /// Being int?, Money keeps null distinct from 0, so a missing amount isn't a zero amount;
        /// summing with a null operand gives null, e.g. 500 + null is null, not 500.
        /// </summary>
        private int? _money;
        public int? Money
        {
            get { return _money; }
            set { _money = value; RaisePropertyChanged("Money"); }
        }
    }
}
