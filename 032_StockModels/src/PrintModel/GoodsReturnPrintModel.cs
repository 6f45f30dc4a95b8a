/*
 * Goods-return print data that adds the supplier name.
 */
namespace StockModels.PrintModel
{
    public class GoodsReturnPrintModel:StockPrintModelBase
    {
        /// <summary>
        /// 供应商
        /// </summary>
        public string Supplier { get; set; }
    }
}
