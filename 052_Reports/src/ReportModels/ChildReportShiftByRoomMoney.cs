using System;

namespace Reports.ReportModels
{
    /// <summary>
    /// 班次营业统计表（按房间）Model
    /// </summary>
    public class ChildReportShiftByRoomMoney
    {
        /// <summary>
        /// 项目
        /// </summary>
        public String Project { get; set; }
        /// <summary>
        /// 房号
        /// </summary>
        public String RoomNo { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public String Name { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public Single Money { get; set; }
        /// <summary>
        /// 营业内容
        /// </summary>
        public String BusinessDetail { get; set; }
        /// <summary>
        /// 营业时间
        /// </summary>
        public DateTime BusinessTime { get; set; }
        /// <summary>
        /// 帐号
        /// </summary>
        public String OrderNo { get; set; }
        /// <summary>
        /// 项目小计行数
        /// </summary>
        public Single Totalroom { get; set; }
        /// <summary>
        /// 项目小计金额
        /// </summary>
        public Single TotalMoney { get; set; }
        /// <summary>
        /// 结束员
        /// </summary>
        public String Operator { get; set; }

    }
}
