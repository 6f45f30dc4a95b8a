namespace MELREVIO.Server.NewModel.Hotel.PrintModel
{
    /// <summary>
    /// Membership registration slip. Every field is a preformatted string, including the
    /// registration date.
    /// </summary>
    public class VipRegistrationPrintModelS : BasePrintModelS
    {
        /// <summary>
        /// 登记时间
        /// </summary>
        public string RegistrationDate { get; set; }
        /// <summary>
        /// 储值卡号
        /// </summary>
        public string CardID { get; set; }
        /// <summary>
        /// 卡类型
        /// </summary>
        public string CardType { get; set; }
        /// <summary>
        /// 会员名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// 证件号码
        /// </summary>
        public string IDNo { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// Phone has no description comment, unlike the fields around it. It is printed as
        /// supplied.
        /// </summary>
        public string Phone { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string Operator { get; set; }
    }
}
