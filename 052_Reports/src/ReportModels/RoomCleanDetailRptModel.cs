using System;

namespace Reports.ReportModels
{
    /// <summary>
    /// One row per room cleaning; TotalRoom is a count over the whole result, repeated on each row.
    /// </summary>
    public class RoomCleanDetailRptModel
    {
        /// <summary>
        /// Query range start, repeated on each row for the report header.
        /// </summary>
        public DateTime StartTime { get; set; }
       
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }
        /// <summary>
        /// 清扫日期
        /// </summary>
        public DateTime CleanDate { get; set; }
        /// <summary>
        /// 清洁工
        /// </summary>
        public String Cleaner { get; set; }
        /// <summary>
        /// 房间
        /// </summary>
        public String Roomno { get; set; }
        /// <summary>
        /// 房型
        /// </summary>
        public String RoomType { get; set; }
        /// <summary>
        /// 是否续住
        /// </summary>
        public String IsContinueLive { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public String Operator { get; set; }

        /// <summary>
        /// 总房数
        /// </summary>
        public Int32 TotalRoom { get; set; }

     }
}
