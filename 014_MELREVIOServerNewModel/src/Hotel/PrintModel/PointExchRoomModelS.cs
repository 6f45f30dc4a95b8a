namespace MELREVIO.Server.NewModel.Hotel.PrintModel
{
    /// <summary>
    /// Slip for exchanging points for a room. Points and prices are strings that are printed as
    /// given.
    /// </summary>
    public class PointExchRoomModelS : BasePrintModelS
    {
        /// <summary>
        /// 兑换时间
        /// </summary>
        public string ExchTime { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNo { get; set; }
        /// <summary>
        /// 持卡人姓名
        /// </summary>
        public string MemberName { get; set; }
        /// <summary>
        /// 兑换积分
        /// </summary>
        public string ExchPoint { get; set; }
        /// <summary>
        /// 剩余积分
        /// </summary>
        public string RemainPoint { get; set; }
        /// <summary>
        /// 房间名称
        /// </summary>
        public string RoomTypeTitle { get; set; }
        /// <summary>
        /// 入住价格
        /// </summary>
        public string CheckInPrice { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public string Num { get; set; }
        /// <summary>
        /// 入住日期
        /// </summary>
        public string CheckInTime { get; set; }
        /// <summary>
        /// 天数
        /// </summary>
        public string Days { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string Creater { get; set; }
    }
}
