namespace MELREVIO.Server.NewModel.GuestControl.Request
{
    /// <summary>
    /// 服务员卡身份识别
    /// </summary>
    public class cardIdentificatioinrq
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
        ///<summary>
        /// 访客信息
        ///</summary>
        public string guestinfo { get; set; }
        /// <summary>
        /// 令牌
        /// </summary>
        public string key { get; set; }
        /// <summary>
        /// 访客类型：0旅客（默认），1服务员，2维护员
        /// </summary>
        public string guestflag { get; set; }

    }
}
