namespace ALMERO.SvcModel.Print.RealPrint
{
    /// <summary>
    /// Point exchange receipt. Point values are preformatted strings, so nothing checks that the
    /// remaining points add up.
    /// </summary>
    public class MemberPointExchangePrintModel : PrintMainModel
    {
        /// <summary>
        /// 酒店名称
        /// </summary>
        public string HotelName { get; set; }
        /// <summary>
        /// s时间
        /// </summary>
        public string strNo { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string MemberCardNo { get; set; }

        /// <summary>
        /// 会员名称
        /// </summary>
        public string MemberName { get; set; }
        /// <summary>
        /// 兑换积分
        /// </summary>
        public string ExchangePoint { get; set; }
        /// <summary>
        /// 剩余积分
        /// </summary>
        public string SurplusPoint { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string CashierName { get; set; }
        /// <summary>
        /// 兑换礼品
        /// </summary>
        public string ExchangeGift { get; set; }
        /// <summary>
        /// 兑换时间
        /// </summary>
        public string ExchangeTime { get; set; }
        /// <summary>
        /// 兑换备注
        /// </summary>
        public string ExchangeRemark { get; set; }
    }
}
