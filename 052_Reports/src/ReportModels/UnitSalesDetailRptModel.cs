/*
 * Holds one row of a per-unit sales detail report: the period, salesperson, contract, unit count
 * and unit, then nights and fee amounts stored as float, followed by a second group of total
 * fields.
 */
using System;

namespace Reports.ReportModels
{
    public class UnitSalesDetailRptModel
    {
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public String Sales { get; set; }
        public String ContractNo { get; set; }
        public Int32 UnitNum { get; set; }
        public String Unit { get; set; }
        public float Nights { get; set; }
        public float RoomFee { get; set; }
        public float OtherFee { get; set; }
        public float Dining { get; set; }
        public float Entertainment { get; set; }
        public float Total { get; set; }

        /// <summary>
        /// These total fields sit beside the per-row values, and nothing in this class computes
        /// them, so whoever fills the row must set each of them.
        /// </summary>
        public int UnitTotal { get; set; }
        public float NightsTotal { get; set; }
        public float RoomFeeTotal { get; set; }
        public float OtherFeeTotal { get; set; }
        public float DiningTotal { get; set; }
        public float LeisureTotal { get; set; }
        public float AllTotal { get; set; }
    }
}
