namespace MELREVIO.Server.NewModel.AlroNo.Request
{
    /// <summary>
    /// Counts free rooms of one type.
    /// </summary>
    public class UsableRoomCount
    {
        /// <summary>
        /// 房型代码
        /// </summary>
        public string RoomTypeCode { get; set; }
        /// <summary>
        /// 酒店代码
        /// </summary>
        public string HotelCode { get; set; }
        /// <summary>
        /// 秘钥验证
        /// </summary>
        public string Key { get; set; }
    }
}
