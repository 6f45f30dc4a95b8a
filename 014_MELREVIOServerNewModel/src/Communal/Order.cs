namespace MELREVIO.Server.NewModel.Communal
{
    /// <summary>
    /// Basic order information shared across modules.
    /// </summary>
    public class Order
    {
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string HotelCode { get; set; }
        /// <summary>
        /// 站点编码
        /// </summary>
        public string SiteCode { get; set; }
        /// <summary>
        /// 客户id
        /// </summary>
        public string MemberAccNo { get; set; }
        /// <summary>
        /// 档案号
        /// </summary>
        public string ArchivesNo { get; set; }
        /// <summary>
        /// 客源类型（1代表会员;2代表散客;3代表协议单位）
        /// </summary>
        public short? BuisnessSource { get; set; }
        /// <summary>
        /// 新建增进人
        /// </summary>
        public string Creater { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 手机号
        /// </summary>
        public string PhoneNumber { get; set; }
    }
}
