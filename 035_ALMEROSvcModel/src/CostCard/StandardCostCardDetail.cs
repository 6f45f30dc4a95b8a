// 补写：首次提交缺少此类（ALMERO.SvcModel.CostCard.StandardCostCardDetail），成员按调用方（009、018、022）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.CostCard
{
    /// <summary>
    /// 标准成本卡明细（一种原料的用量与成本）；金额以分计
    /// </summary>
    [Serializable]
    public class StandardCostCardDetail : BaseViewModel
    {
        /// <summary>
        /// Holds one material line of a standard cost card: dish and goods codes, goods name, unit
        /// name, an amount, a standard price and a total. Each setter raises RaisePropertyChanged
        /// with the property name.
        /// </summary>
        private int? _amount;
        /// <summary>
        /// Amount is int? here but decimal? on the change-order dish models, so fractional values
        /// cannot be held in this field.
        /// </summary>
        public int? Amount
        {
            get { return _amount; }
            set { _amount = value; RaisePropertyChanged("Amount"); }
        }

        /// <summary>
        /// DishCode also appears on StandardCostCardModel; no reference property links the two.
        /// </summary>
        private string _dishCode;
        public string DishCode
        {
            get { return _dishCode; }
            set { _dishCode = value; RaisePropertyChanged("DishCode"); }
        }

        private string _goodsCode;
        public string GoodsCode
        {
            get { return _goodsCode; }
            set { _goodsCode = value; RaisePropertyChanged("GoodsCode"); }
        }

        private string _goodsName;
        public string GoodsName
        {
            get { return _goodsName; }
            set { _goodsName = value; RaisePropertyChanged("GoodsName"); }
        }

        private int? _standardPrice;
        public int? StandardPrice
        {
            get { return _standardPrice; }
            set { _standardPrice = value; RaisePropertyChanged("StandardPrice"); }
        }

        /// <summary>
        /// TotalMoney is stored, not computed from Amount and StandardPrice, so it changes only
        /// when assigned.
        /// </summary>
        private int? _totalMoney;
        public int? TotalMoney
        {
            get { return _totalMoney; }
            set { _totalMoney = value; RaisePropertyChanged("TotalMoney"); }
        }

        private string _unitName;
        public string UnitName
        {
            get { return _unitName; }
            set { _unitName = value; RaisePropertyChanged("UnitName"); }
        }
    }
}
