using System;

namespace MELREVIO.Server.NewModel.User
{
    /// <summary>
    /// 房间日耗率(视图)
    /// </summary>
    public class ConDurModel
    {
        /// <summary>
        /// 房间号
        /// </summary>
        public string RoomCode
        {
            // Room code of one row of the room usage report.
            get;
            set;
        }
        /// <summary>
        /// 房间名称
        /// </summary>
        public string RoomName
        {
            get; 
            set;
        }
        /// <summary>
        /// 房间类型
        /// </summary>
        public string RoomType
        {
            get;
            set;
        }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? StartTime
        {
            // Nullable start and end times, so a room with no stay in the range can leave them
            // empty.
            get;
            set;
        }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? EndTime
        {
            get;
            set;
        }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string MainOrder
        {
            // Main order number linked to the usage period.
            get;
            set;
        }
    }
}
