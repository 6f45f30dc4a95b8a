/*
 * Plain pair of start and end times for a report period.
 */
using MELREVIO.Shared.BaseModel;
using System;


namespace ALMERO.StockManage.Model
{
    public class ReportDateModel
    {
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
    }
}
