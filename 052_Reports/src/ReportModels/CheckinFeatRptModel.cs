/*
 * Carries one row of a check-in analysis report: per-room detail such as guest, room type, price,
 * check-in and check-out times, nights, room fee and consumption. Grand totals sit alongside it,
 * plus a team-prefixed set and a set of properties ending in t. Everything is a plain settable
 * property with no logic, so every total must be supplied by the code that fills the row.
 */
using System;

namespace Reports.ReportModels
{
    /// <summary>
    /// 入住特征分析报表
    /// </summary>
    public class CheckinFeatRptModel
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
        /// 收银员
        /// </summary>
        public String Cashier { get; set; }

        public String Roomno { get; set; }

        public String GuestName { get; set; }

        public String RoomType { get; set; }

        public Decimal RoomPrice { get; set; }

        public DateTime CheckinTime { get; set; }

        public DateTime CheckoutTime { get; set; }

        /// <summary>
        /// num is an Int32 count, whereas nights use Single.
        /// </summary>
        public Int32 num { get; set; }

        /// <summary>
        /// Because Nights is Single, it can hold fractional values such as 0.5.
        /// </summary>
        public Single Nights { get; set; }

        public Decimal RoomFee { get; set; }

        public Decimal Consume { get; set; }

      
        public Int32 NumTotal { get; set; }

         public Single NightsTotal { get; set; }

         public Decimal RoomFeeTotal { get; set; }

        public Decimal ConsumeTotal { get; set; }

        /// <summary>
        /// Within the team set, teamRoom is Decimal like RoomFee and teamNights is Single like
        /// Nights.
        /// </summary>
        public Int32 teamNum { get; set; }

        public Decimal teamRoom { get; set; }

        public Single teamNights { get; set; }

        public Decimal teamConsume { get; set; }

        public Int32 Numt { get; set; }

        public Decimal Roomt { get; set; }

        public Single Nightst { get; set; }

        public Decimal Consumet { get; set; }

    }
}
