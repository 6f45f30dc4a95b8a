using System;

namespace Reports.ReportModels
{
    /// <summary>
    /// One row per anomaly event; only the fields relevant to its AnomalyType are expected to be
    /// filled, so room and price pairs can be null for some types.
    /// </summary>
    public class AnomalyReportModel
    {
        /// <summary>
        /// 房间号
        /// </summary>
        public String RoomNo { get; set; }

        /// <summary>
        /// 时间
        /// </summary>
        public DateTime Time { get; set; }

        /// <summary>
        /// 异常类型
        /// </summary>
        public String AnomalyType { get; set; }

        /// <summary>
        /// 原房间
        /// </summary>
        public String OldRoomNo { get; set; }

        /// <summary>
        /// 新房间
        /// </summary>
        public String NewRoomNo { get; set; }

        /// <summary>
        /// 原房价码
        /// </summary>
        public String OldRoomProtocol { get; set; }

        /// <summary>
        /// 新房价码
        /// </summary>
        public String NewRoomProtocol { get; set; }

        /// <summary>
        /// 原房间价格
        /// </summary>
        public String OldPrice
        { get; set; }

        /// <summary>
        /// 新房间价格
        /// </summary>
        public String NewPrice
        { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public String Employee { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public String Remark { get; set; }

        /// <summary>
        /// 酒店名称
        /// </summary>
        public String HotelName { get; set; }

    }
}
