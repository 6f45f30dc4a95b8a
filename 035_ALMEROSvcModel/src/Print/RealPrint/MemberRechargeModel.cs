namespace ALMERO.SvcModel.Print.RealPrint
{
    /// <summary>
    /// Member top-up receipt. Its PrintTime hides the one in BasePrintModel, so a value set through
    /// one type is not seen through the other.
    /// </summary>
    public class MemberRechargeModel : PrintMainModel
    {
        /// <summary>
        /// 时间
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
        /// 充值时间
        /// </summary>
        public string RechargeTime { get; set; }
        /// <summary>
        /// 充值金额
        /// </summary>
        public string RechargeMoney { get; set; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public string GiveMoney { get; set; }
        /// <summary>
        /// 内部余额
        /// </summary>
        public string InternalBalance { get; set; }
        /// <summary>
        /// 充值方式
        /// </summary>
        public string RechargeMethod { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string CashierName { get; set; }
        /// <summary>
        /// 打印时间
        /// </summary>
        public string PrintTime { get; set; }
        /// <summary>
        /// 赠送积分
        /// </summary>
        public string GivePoint { get; set; }
        /// <summary>
        /// 赠送优惠券
        /// </summary>
        public string CouponAndAmount { get; set; }
        /// <summary>
        /// 赠送礼品
        /// </summary>
        public string GiftAndAmount { get; set; }
    }
}
