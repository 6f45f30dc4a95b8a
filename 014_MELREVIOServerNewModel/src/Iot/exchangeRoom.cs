namespace MELREVIO.Server.NewModel.Iot
{
    /// <summary>
    /// Request body for moving a guest from one room to another on the in-room device side.
    /// </summary>
    public class exchangeRoom
    {
        /// <summary>
        /// 操作人
        /// </summary>
        public  string userId { get; set; }
        /// <summary>
        /// 原房间号
        /// </summary>
        public string roomId { get; set; }
        /// <summary>
        /// 新房间号
        /// </summary>
        public string newRoomId { get; set; }
        /// <summary>
        /// 方式 0：开门或启用  1：纯发卡
        /// </summary>
        public string mode { get; set; }
        /// <summary>
        /// 开始日期
        /// </summary>
        public string startDate { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public string endDate { get; set; }
        /// <summary>
        /// 门店
        /// </summary>
        public string hotelId { get; set; }
       
    }
}
