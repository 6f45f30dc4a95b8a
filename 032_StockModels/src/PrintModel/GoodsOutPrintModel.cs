/*
 * Goods-out print data that adds a bill order number.
 */
namespace StockModels.PrintModel
{
    public class GoodsOutPrintModel:StockPrintModelBase
    {
        /// <summary>
        /// 账单号
        /// </summary>
        public string BillOrderNo { get; set; }
    }
}
