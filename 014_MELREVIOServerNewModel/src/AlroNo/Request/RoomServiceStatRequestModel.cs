namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    /// <summary>
    /// Service state query for a single check-in order.
    /// </summary>
    public class RoomServiceStatRequestModel
    {
        /// <summary>
        /// 酒店代码
        /// </summary>
        public string HotelCode { get; set; }
        /// <summary>
        /// 入住单号
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 秘钥
        /// </summary>
        public string Key { get; set; }
    }
}
