namespace StockModels.PrintModel
{
    /// <summary>
    /// One goods line on a stock slip, already formatted for printing.
    /// </summary>
    public class GoodInfoPrintModel
    {
        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodsName { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public string GoodsCount { get; set; }

        /// <summary>
        /// 总额
        /// </summary>
        public string TotalPrice { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 仓库
        /// </summary>
        public string WareHouse { get; set; }

        /// <summary>
        /// 有效期
        /// </summary>
        public string ExpirationData { get; set; }
    }
}
