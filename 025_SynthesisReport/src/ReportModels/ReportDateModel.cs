using System;
using MELREVIO.Shared.BaseModel;

namespace SynthesisReport.ReportModels
{
    /// <summary>
    /// Plain data holder with no change notification, so bindings will not see later edits to it.
    /// </summary>
    public class ReportDateModel
    {
        /// <summary>
        /// 起始时间
        /// </summary>
        public DateTime StartTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }
        /// <summary>
        /// 业务点名称
        /// </summary>
        public string SiteName { get; set; }
        /// <summary>
        /// 酒店名称
        /// </summary>
        public string HotelName { get; set; }

    }
}
