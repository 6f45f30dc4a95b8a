/*
 * Plain data holder for a report's start and end time, hotel name and room number.
 */
using System;

namespace Reports
{
    public class ReportDateModel
    {
        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public string HotelName { get; set; }
        public int RoomNum { get; set; }
    }
}
