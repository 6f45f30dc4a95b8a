namespace ALMERO.SvcModel.Print.RealPrint
{
    /// <summary>
    /// Customer copy of the bill: the amounts without the payment method lines. Every amount is
    /// preformatted text.
    /// </summary>
    public class BillAccountsCustomerModel : PrintMainModel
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
        /// Y包间费
        /// </summary>
        public string YBoxFee { get; set; }
        /// <summary>
        /// 包间餐补前小计
        /// </summary>
        public string YGroupDishBuCha { get; set; }

        /// <summary>
        /// Formatted text version of the consume amount, kept next to ConsumeMoney.
        /// </summary>
        public string ConsumeMoneyStr { set; get; }

        /// <summary>
        /// 客源标识
        /// </summary>
        public string CustomerSource { set; get; }

    }
}
