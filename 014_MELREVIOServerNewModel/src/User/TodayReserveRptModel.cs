namespace MELREVIO.Server.NewModel.User
{
    /// <summary>
    /// 今日客户预计抵离
    /// </summary>
    public class TodayReserveRptModel
    {
        /// <summary>
        /// 订单编码
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 是否预抵
        /// </summary>
        public string Reservations { get; set; }

        /// <summary>
        /// 房型名称
        /// </summary>
        public string RoomTypeTitle { get; set; }

        /// <summary>
        /// 房型编码
        /// </summary>
        public string RoomTypeCode { get; set; }

        /// <summary>
        /// 房间号
        /// </summary>
        public string RoomNo { get; set; }

        /// <summary>
        /// 房价
        /// </summary>
        public decimal RoomPrice { get; set; }

        /// <summary>
        /// 入住时间
        /// </summary>
        public string InTime { get; set; }

        /// <summary>
        /// 离店时间
        /// </summary>
        public string OutTime { get; set; }

        /// <summary>
        /// 间数
        /// </summary>
        public int RoomAmount { get; set; }

        /// <summary>
        /// 天数
        /// </summary>
        public int DayNum { get; set; }

        /// <summary>
        /// 客户姓名
        /// </summary>
        public string CustomerName { get; set; }
    }
}
