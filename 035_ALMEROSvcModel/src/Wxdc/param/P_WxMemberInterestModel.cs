namespace ALMERO.SvcModel.Wxdc.param
{
    /// <summary>
    /// Member discount rights. Discount 88 means 88% of the price, e.g. 100 becomes 88.
    /// </summary>
    public class P_WxMemberInterestModel
    {
        /// <summary>
        /// 会员编号
        /// </summary>
        public string MemberNo { get; set; }
        /// <summary>
        /// 折扣值    88表示88折
        /// </summary>
        public int? Discount { get; set; }
        /// <summary>
        /// 优惠方式    0固定价格，1折扣
        /// </summary>
        public short? PreferentialWay { get; set; }
        /// <summary>
        /// 优惠菜品    0全部 1做菜做
        /// </summary>
        public short? IsDishesDiscount { get; set; }
    }
}
