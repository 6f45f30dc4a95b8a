using ALMERO.SvcModel.Wxdc.Base;

namespace ALMERO.SvcModel.Wxdc.param
{
    /// <summary>
    /// Payment request for an order. The lower-case property names are the wire field names, so
    /// renaming them breaks clients.
    /// </summary>
    public class P_WxOrderModel : SiteModel
    {
        /// <summary>
        /// 订单编号
        /// </summary>
        public string orderno { get; set; }
        /// <summary>
        /// 支付金额
        /// </summary>
        public int sumpay { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public int type { get; set; }
        /// <summary>
        /// 微信支付单号
        /// </summary>
        public string thirdpayno { get; set; }
        /// <summary>
        /// 会员编号
        /// </summary>
        public string memberno { get; set; }
    }
}
