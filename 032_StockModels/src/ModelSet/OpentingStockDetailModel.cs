// 补写：首次提交缺少此类（StockModels.ModelSet.OpentingStockDetailModel），按调用方（023 期初入库单明细，022 IYWOpentingStockService、
// IYWOpentingStockDetailService）用到的成员写出；单号、货品、单位、数量沿用货品明细基类 GoodsDetailBaseModel（领用出库明细也用它）。

namespace StockModels.ModelSet
{
    /// <summary>
    /// 期初入库单明细。AddOpentingStockVM 监听 Amount 与 TotalMoney 的变更通知来重算主单位数量和合计金额。
    /// </summary>
    public class OpentingStockDetailModel : GoodsDetailBaseModel
    {
        /// <summary>
        /// A nullable int, so a converted quantity is held as a whole number or as null.
        /// </summary>
        private int? _main_unit_amount;
        /// <summary>
        /// 主单位换算数量
        /// </summary>
        public int? MainUnitAmount
        {
            get { return _main_unit_amount; }
            // Notifies on every assignment, even when the value is the same. This class keeps no
            // IsChanged flag.
            set { _main_unit_amount = value; RaisePropertyChanged("MainUnitAmount"); }
        }

        private string _main_unit_name;
        /// <summary>
        /// 主单位名称
        /// </summary>
        public string MainUnitName
        {
            get { return _main_unit_name; }
            set { _main_unit_name = value; RaisePropertyChanged("MainUnitName"); }
        }

        /// <summary>
        /// A nullable long, so the total is held as a whole number; any fractional part has to be
        /// dealt with by whoever sets it.
        /// </summary>
        private long? _total_money;
        /// <summary>
        /// 总金额
        /// </summary>
        public long? TotalMoney
        {
            get { return _total_money; }
            // Notifies on every assignment, including an unchanged value, so listeners that
            // recalculate on this property run each time it is set.
            set { _total_money = value; RaisePropertyChanged("TotalMoney"); }
        }
    }
}
