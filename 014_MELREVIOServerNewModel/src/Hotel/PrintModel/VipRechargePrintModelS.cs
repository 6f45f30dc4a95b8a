namespace MELREVIO.Server.NewModel.Hotel.PrintModel
{
    /// <summary>
    /// Stored-value card recharge slip. The amounts are already formatted as strings by the caller.
    /// </summary>
    public class VipRechargePrintModelS : BasePrintModelS
    {
        /// <summary>
        /// 储值卡号
        /// </summary>
        public string CardID { get; set; }
        /// <summary>
        /// 会员名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 充值时间
        /// </summary>
        public string RechargeTime { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string PayName { get; set; }
        /// <summary>
        /// 充值数
        /// </summary>
        public string RechargeAmount { get; set; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public string GiveAmount { get; set; }
        /// <summary>
        /// 余额
        /// </summary>
        public string Balance { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string Cashier { get; set; }

        public string TransactionId { get; set; }

        /// <summary>
        /// Defaults to Visible, the zero value of the enum, so the transaction line shows unless it
        /// is turned off.
        /// </summary>
        public System.Windows.Visibility TransactionVisibility { get; set; }
        /// <summary>
        /// 充值方案赠送积分
        /// </summary>
        public string GivePoint { get; set; }

        /// <summary>
        /// Each of these three fields is printed as a single line of text, with no structured list
        /// behind it.
        /// </summary>
        public string CouponAndAmount { get; set; }

        public string GiftAndAmount { get; set; }

        public string Remark { get; set; }

    }
}
