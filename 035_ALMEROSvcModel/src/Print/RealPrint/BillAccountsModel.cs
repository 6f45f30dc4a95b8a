namespace ALMERO.SvcModel.Print.RealPrint
{
    /// <summary>
    /// Full bill with payment details. All amounts are text, so totals must be worked out before
    /// they are set here.
    /// </summary>
    public class BillAccountsModel : PrintMainModel
    {
        /// <summary>
        /// 消费金额
        /// </summary>
        public string ConsumeMoney { set; get; }
        /// <summary>
        /// 服务费
        /// </summary>
        public string ServiceCharge { set; get; }
        /// <summary>
        /// 最低消费
        /// </summary>
        public string BalanceMinCharge { set; get; }
        /// <summary>
        /// 系统自动抹零
        /// </summary>
        public string SystemAutoML { set; get; }
        /// <summary>
        /// 优惠
        /// </summary>
        public string DiscountsMoney { set; get; }
        /// <summary>
        /// 赠送
        /// </summary>
        public string GivingMoney { set; get; }
        /// <summary>
        /// 应收合计
        /// </summary>
        public string ReceivableTotalMoney { set; get; }
        /// <summary>
        /// Formatted text version of ConsumeMoney.
        /// </summary>
        public string ConsumeMoneyStr { set; get; }
        /// <summary>
        /// 结账金额
        /// </summary>
        public string CheckoutMoney { get; set; }
        /// <summary>
        /// 现金
        /// </summary>
        public string Cash { get; set; }
        /// <summary>
        /// 刷卡
        /// </summary>
        public string BankCard { get; set; }
        /// <summary>
        /// 微信支付宝
        /// </summary>
        public string WechatOrAlipay { get; set; }
        /// <summary>
        /// 支付宝
        /// </summary>
        public string Alipay { get; set; }
        /// <summary>
        /// 账单备注
        /// </summary>
        public string BillRemark { get; set; }
        /// <summary>
        /// 会员信息
        /// </summary>
        public string MemberInfo { get; set; }
        /// <summary>
        /// 其他消费
        /// </summary>
        public string Otherpay { get; set; }


        /// <summary>
        /// Y包间费
        /// </summary>
        public string YBoxFee { get; set; }
        /// <summary>
        /// 包间餐补前小计
        /// </summary>
        public string YGroupDishBuCha { get; set; }

        /// <summary>
        /// 客源标识
        /// </summary>
        public string CustomerSource { set; get; }
    }
}
