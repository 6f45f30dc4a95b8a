// 补写：首次提交缺少此类（ALMERO.SvcModel.Report.TempDishRptModel），成员按调用方（009、022、031）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Report
{
    /// <summary>
    /// 临时菜报表查询条件与结果
    /// </summary>
    [Serializable]
    public class TempDishRptModel : BaseViewModel
    {
        /// <summary>
        /// Holds a quantity, a unit price and a money total, together with a dish name, an
        /// operator, codes and an optional time window. Every setter stores the value and then
        /// calls RaisePropertyChanged with the literal property name.
        /// </summary>
        private decimal? _amount;
        /// <summary>
        /// 数量（031 TempDishRptView 乘单价）
        /// </summary>
        public decimal? Amount
        {
            get { return _amount; }
            set { _amount = value; RaisePropertyChanged("Amount"); }
        }

        /// <summary>
        /// Amount is decimal and Price is int, so their product is decimal and may not be whole.
        /// Amount 1.5 with Price 333 gives 499.5, which must be rounded before it fits Money's int;
        /// Amount 2 with Price 1200 gives exactly 2400.
        /// </summary>
        private int? _price;
        /// <summary>
        /// 单价（分）
        /// </summary>
        public int? Price
        {
            get { return _price; }
            set { _price = value; RaisePropertyChanged("Price"); }
        }

        /// <summary>
        /// Money is a stored value, not a computed one: setting Amount or Price does not update it,
        /// so whoever fills the row has to keep the product in step.
        /// </summary>
        private int? _money;
        /// <summary>
        /// 金额（分，数量×单价）
        /// </summary>
        public int? Money
        {
            get { return _money; }
            set { _money = value; RaisePropertyChanged("Money"); }
        }

        private string _dishName;
        public string DishName
        {
            get { return _dishName; }
            set { _dishName = value; RaisePropertyChanged("DishName"); }
        }

        private DateTime? _endTime;
        public DateTime? EndTime
        {
            get { return _endTime; }
            set { _endTime = value; RaisePropertyChanged("EndTime"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        private string _operator;
        public string Operator
        {
            get { return _operator; }
            set { _operator = value; RaisePropertyChanged("Operator"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        private DateTime? _startTime;
        public DateTime? StartTime
        {
            get { return _startTime; }
            set { _startTime = value; RaisePropertyChanged("StartTime"); }
        }
    }
}
