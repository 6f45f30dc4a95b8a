namespace MELREVIO.Server.Common
{
    #region 深科锁
    /// <summary>
    /// This inherits the send request, so roomNum and phoneNum sit next to the inherited room and
    /// mobile fields.
    /// </summary>
    public class RequestMibleDoorDing : RequestBySend
    {
       /// <summary>
        /// 房间号
       /// </summary>
        public string roomNum { get; set; }
        /// <summary>
        /// 卡类型
        /// </summary>
        public string cardType { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string cardId { get; set; }
        /// <summary>
        /// 手机号
        /// </summary>
        public string phoneNum { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string orderNo { get; set; }
        /// <summary>
        /// 卡有效期时间
        /// </summary>
        public string expireTime { get; set; }
        //预留字段
        public string oldRoomNum { get; set; }
    }
    #endregion

}
