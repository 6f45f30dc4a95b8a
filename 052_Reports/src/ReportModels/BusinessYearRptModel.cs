using System;
using MELREVIO.Server.Models.Hotel;

namespace Reports.ReportModels
{
    /// <summary>
    /// 年营业统计表
    /// </summary>
    public class BusinessYearRptModel : THBusiness
    {
        /// <summary>
        /// 酒店
        /// </summary>
        public String Hotel { get; set; }

        /// <summary>
        /// 年份
        /// </summary>
        public String Year { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }

    }
}
