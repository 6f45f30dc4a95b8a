namespace MELREVIO.Server.NewModel.GuestControl.Request
{
    /// <summary>
    /// 挂失
    /// </summary>
    public class Alarm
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
        /// 状态：0直接挂失（默认），1直接解挂
        /// </summary>
        public string state { get; set; }
        /// <summary>
        /// 令牌
        /// </summary>
        public string key { get; set; }
    }
}
