namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    /// <summary>
    /// Paged order search; startCount and number are strings.
    /// </summary>
    public class queryOrderInfo
    {
        /// <summary>
        /// 酒店代码
        /// </summary>
        public string hotelCode { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string orderNumber { get; set; }
        /// <summary>
        /// 会员号
        /// </summary>
        public string memberCode { get; set; }
        /// <summary>
        /// 开始日期
        /// </summary>
        public string beginDate { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public string endDate { get; set; }
        /// <summary>
        /// 起始条数
        /// </summary>
        public string startCount { get; set; }
        /// <summary>
        /// 查询条数
        /// </summary>
        public string number { get; set; }
        /// <summary>
        /// 秘钥验证
        /// </summary>
        public string key { get; set; }

        /// <summary>
        /// Optional order state filter.
        /// </summary>
        public string orderState { get; set; }
    }
}
