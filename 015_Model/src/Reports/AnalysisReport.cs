/*
 * Holds one row of a room-type analysis for a business period. All values are nullable, so a null
 * means "not supplied" rather than zero.
 */
using System;

namespace Model.Reports
{
    public class AnalysisReport
    {
        public string RoomType { get; set; }
        public DateTime? BusinessStart { get; set; }
        public DateTime? BusinessEnd { get; set; }
        public int? TotalRooms { get; set; }
        public decimal? TotalNights { get; set; }
        public decimal? TotalRevenues { get; set; }
        public decimal? RentRate { get; set; }
        public decimal? AveragePrice { get; set; }
        /// <summary>
        /// The Last-prefixed properties repeat the five measures above for a second period. Nothing
        /// here computes them or checks them against the current values.
        /// </summary>
        public int? LastTotalRooms { get; set; }
        public decimal? LastTotalNights { get; set; }
        public decimal? LastTotalRevenues { get; set; }
        public decimal? LastRentRate { get; set; }
        public decimal? LastAveragePrice { get; set; }
    }
}
