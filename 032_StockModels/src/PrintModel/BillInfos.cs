namespace StockModels.PrintModel
{
    /// <summary>
    /// Flat row shared by several slips. Count, Money and the goods fields are display strings,
    /// while the three payment fields stay nullable decimals, so a blank column is null rather than
    /// zero.
    /// </summary>
    public class BillInfos
    {
        /// <summary>
        /// 时间
        /// </summary>
        public string Time { get; set; }
        /// <summary>
        /// 房号
        /// </summary>
        public string RoomNo { get; set; }
        /// <summary>
        /// 业务项目
        /// </summary>
        public string BusinessItem { get; set; }
        /// <summary>
        /// 业务明细
        /// </summary>
        public string BusinessDetails { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public string Count { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public string Money { get; set; }
        /// <summary>
        /// 已结
        /// </summary>
        public decimal? Payment { get; set; }
        /// <summary>
        /// 赊账
        /// </summary>
        public decimal? SRPayment { get; set; }
        /// <summary>
        /// 结算
        /// </summary>
        public decimal? JSPayment { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string Operator { get; set; }

        /// <summary>
        /// rdlc 打印格式
        /// </summary>
        public string PrintFormat { get; set; }

        /// <summary>
        /// 房间类型
        /// </summary>
        public string RoomType { get; set; }

        /// <summary>
        /// 货物名称
        /// </summary>
        public string GoodsName { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public string GoodsCount { get; set; }

        /// <summary>
        /// 入库/退货价
        /// </summary>
        public string InPrice { get; set; }

        /// <summary>
        /// 合计
        /// </summary>
        public string TotalPrice { get; set; }

        /// <summary>
        /// 入住天数
        /// </summary>
        public float Days { get; set; }

        /// <summary>
        /// Holds a name for the row when a template binds it instead of GoodsName.
        /// </summary>
        public string Name { get; set; }
    }
}
