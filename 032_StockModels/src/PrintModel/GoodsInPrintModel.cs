/*
 * Goods-in print data that adds the supplier name.
 */
namespace StockModels.PrintModel
{
    public class GoodsInPrintModel:StockPrintModelBase
    {
        /// <summary>
        /// 供应商
        /// </summary>
        public string Supplier { get; set; }
    }
}
