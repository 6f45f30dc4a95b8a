using System;

namespace Report.ReportModels
{
    /// <summary>
    /// Time range and site for a report query, along with the shift the range refers to.
    /// </summary>
    public class ReportDateModel
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string SiteName { get; set; }

        /// <summary>
        /// 时间班次
        /// </summary>
        public string TimeAndShiftNo { get; set; }

    }
}
