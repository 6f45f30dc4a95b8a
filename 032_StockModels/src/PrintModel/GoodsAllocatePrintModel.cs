/*
 * Stock print data that adds the receiving warehouse name.
 */
namespace StockModels.PrintModel
{
    public class GoodsAllocatePrintModel:StockPrintModelBase
    {
        /// <summary>
        /// 调入仓库
        /// </summary>
        public string InDepot { get; set; }
    }
}
