namespace MELREVIO.Server.NewModel.Hotel
{
    /// <summary>
    /// 支付宝交易信息-变更查询支付宝交易信息模型
    /// </summary>
    public class AliWeChatQueryModel
    {
        /// <summary>
        /// 支付宝/微信网关返回的状态
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 支付宝/微信反馈的实际描述
        /// </summary>
        public string Msg { get; set; }

        /// <summary>
        /// Holds the raw gateway reply next to the parsed fields.
        /// </summary>
        public string XML { get; set; }

        /// <summary>
        /// 交易状态
        /// </summary>
        public string State { get; set; }
        /// <summary>
        /// 交易完成时间
        /// </summary>
        public string EndTime { get; set; }
        /// <summary>
        /// 交易流水号（支付宝/微信的）
        /// </summary>
        public string TransactionId { get; set; }
        /// <summary>
        /// 商户交易流水号
        /// </summary>
        public string OutTradeNo { get; set; }
        /// <summary>
        /// 交易金额
        /// </summary>
        public string Money { get; set; }
        /// <summary>
        /// 原支付的交易流水号
        /// </summary>
        public string RelationId { get; set; }

        /// <summary>
        /// 商户退款流水号
        /// </summary>
        public string OutRefundNo { get; set; }
        /// <summary>
        /// 微信退款交易流水号
        /// </summary>
        public string RefundId { get; set; }
        /// <summary>
        /// 付款人
        /// </summary>
        public string Payer { get; set; }

        /// <summary>
        /// 入住单号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 客户编号
        /// </summary>
        public string ClassNo { get; set; }



    }
}
