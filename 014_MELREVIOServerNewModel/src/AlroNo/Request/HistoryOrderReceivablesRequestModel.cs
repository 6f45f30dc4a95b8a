namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    /// <summary>
    /// Receivables lookup for a past order, found by check-in number, guest or room.
    /// </summary>
    public class HistoryOrderReceivablesRequestModel
    {
        /// <summary>
        /// 酒店代码
        /// </summary>
        public string HotelCode { get; set; }
        /// <summary>
        /// 入住单号
        /// </summary>
        public string CheckInNo { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 证件号
        /// </summary>
        public string IdNumber { get; set; }
        /// <summary>
        /// 房间号
        /// </summary>
        public string RoomNo { get; set; }
        /// <summary>
        /// 秘钥
        /// </summary>
        public string Key { get; set; }
    }
}
