namespace MELREVIO.Server.NewModel.Account
{
    /// <summary>
    /// 结算账款汇总实体
    /// </summary>
    public class SettlementAccountSummary
    {
        /// <summary>
        /// 排序Id
        /// </summary>
        public int? SortId { get; set; }

        /// <summary>
        /// 付款码
        /// </summary>
        public string PayCode { get; set; }

        /// <summary>
        /// 付款码名称
        /// </summary>
        public string PayName { get; set; }

        /// <summary>
        /// 账款类型(消费，结算============)
        /// </summary>
        public string BusinessType { get; set; }

        /// <summary>
        /// 账款类型名称
        /// </summary>
        public string BusinessName { get; set; }

        /// <summary>
        /// 账款金额
        /// </summary>
        public decimal? TotalMoney { get; set; }

        /// <summary>
        /// 账款笔数
        /// </summary>
        public long? TotalCount { get; set; }

        /// <summary>
        /// 账款比例
        /// </summary>
        public decimal? BusinessPec { get; set; }

        /// <summary>
        /// 酒店代码
        /// </summary>
        public string HotelCode { get; set; }
    }
}
