namespace MELREVIO.Server.NewModel.Hotel.PrintModel
{
    /// <summary>
    /// Points redemption slip. Point counts are text that is printed as given; nothing here checks
    /// that Surplus matches the points used.
    /// </summary>
    public class PointsRedeemPrintModelS : BasePrintModelS
    {

        /// <summary>
        /// 兑换日期
        /// </summary>
        public string RedeemDate { get; set; }

        /// <summary>
        /// 卡号
        /// </summary>
        public string CardID { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 消耗积分
        /// </summary>
        public string Consumption { get; set; }
        /// <summary>
        /// 赠品项目
        /// </summary>
        public string Gifts { get; set; }
        /// <summary>
        /// 剩余积分
        /// </summary>
        public string Surplus { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string Operator { get; set; }
        /// <summary>
        /// 兑换备注
        /// </summary>
        public string RedeemRemark { get; set; }

    }
}
