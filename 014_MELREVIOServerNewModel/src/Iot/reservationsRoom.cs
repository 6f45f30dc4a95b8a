namespace MELREVIO.Server.NewModel.Iot
{
    /// <summary>
    /// Request body for reserving a room on the in-room device side.
    /// </summary>
    public class reservationsRoom
    {
        /// <summary>
        /// 操作人
        /// </summary>
        public string userId { get; set; }
        /// <summary>
        /// 房间号
        /// </summary>
        public string roomId { get; set; }
        /// <summary>
        /// 入住时间
        /// </summary>
        public string createTime { get; set; }
        /// <summary>
        /// 离店时间
        /// </summary>
        public string endTime { get; set; }
        /// <summary>
        /// 酒店id
        /// </summary>
        public string hotelId { get; set; }
    }
}
