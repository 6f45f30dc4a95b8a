namespace MELREVIO.Server.NewModel.GuestControl.Request
{
    /// <summary>
    /// 清退
    /// </summary>
    public class cardIdentnrq
    {
        /// <summary>
        /// 门店代号
        /// </summary>
        public string hotelCode { get; set; }
        /// <summary>
        /// 房间号
        /// </summary>
        public string roomno { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// 令牌
        /// </summary>
        public string key { get; set; }
    }
}
