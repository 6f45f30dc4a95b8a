/*
 * Holds one row of a room-cleaning summary report: a time range, a number, a cleaner and two
 * integer counts.
 */
using System;

namespace Reports.ReportModels
{
    public class RoomCleanSummaryModel
    {
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string No { get; set; }
        public string Cleaner { get; set; }
        public int SmallTotal { get; set; }
        public int Totals { get; set; }
    }
}
