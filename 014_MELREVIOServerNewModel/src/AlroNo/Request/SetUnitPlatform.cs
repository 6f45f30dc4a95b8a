namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    /// <summary>
    /// Registers a corporate account unit.
    /// </summary>
    public class SetUnitPlatform
    {
        /// <summary>
        /// 协议单位名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>
        public string link_name { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string mobile { get; set; }
        /// <summary>
        /// 来源渠道
        /// </summary>
        public string source { get; set; }
        /// <summary>
        /// 酒店代码
        /// </summary>
        public string hotel_code { get; set; }
    }
}
