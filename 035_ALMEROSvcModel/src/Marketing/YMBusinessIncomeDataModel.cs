// 补写：首次提交缺少此类（ALMERO.SvcModel.Marketing.YMBusinessIncomeDataModel），成员按调用方（020）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Marketing
{
    /// <summary>
    /// 营销首页的营业收入数据
    /// </summary>
    [Serializable]
    public class YMBusinessIncomeDataModel : BaseViewModel
    {
        /// <summary>
        /// ActualAmount, AmountReceivable and PreferentialAmount are nullable decimals stored as
        /// given, and none is derived from the others here.
        /// </summary>
        private decimal? _actualAmount;
        public decimal? ActualAmount
        {
            get { return _actualAmount; }
            set { _actualAmount = value; RaisePropertyChanged("ActualAmount"); }
        }

        private decimal? _amountReceivable;
        public decimal? AmountReceivable
        {
            get { return _amountReceivable; }
            set { _amountReceivable = value; RaisePropertyChanged("AmountReceivable"); }
        }

        /// <summary>
        /// AveragePrice and UnitPrice are stored values, not computed from the totals below.
        /// </summary>
        private decimal? _averagePrice;
        public decimal? AveragePrice
        {
            get { return _averagePrice; }
            set { _averagePrice = value; RaisePropertyChanged("AveragePrice"); }
        }

        private decimal? _preferentialAmount;
        public decimal? PreferentialAmount
        {
            get { return _preferentialAmount; }
            set { _preferentialAmount = value; RaisePropertyChanged("PreferentialAmount"); }
        }

        /// <summary>
        /// TotalOrders and TotalPeoples are non-nullable ints that read 0 until set. Dividing a
        /// decimal such as 100m by a count of 0 throws DivideByZeroException, whereas a null amount
        /// divided by 0 yields null without throwing, because the lifted operator returns null
        /// before dividing.
        /// </summary>
        private int _totalOrders;
        public int TotalOrders
        {
            get { return _totalOrders; }
            set { _totalOrders = value; RaisePropertyChanged("TotalOrders"); }
        }

        /// <summary>
        /// TotalPeoples is independent of TotalOrders, and no ratio between them is kept.
        /// </summary>
        private int _totalPeoples;
        public int TotalPeoples
        {
            get { return _totalPeoples; }
            set { _totalPeoples = value; RaisePropertyChanged("TotalPeoples"); }
        }

        private decimal? _unitPrice;
        public decimal? UnitPrice
        {
            get { return _unitPrice; }
            set { _unitPrice = value; RaisePropertyChanged("UnitPrice"); }
        }
    }
}
