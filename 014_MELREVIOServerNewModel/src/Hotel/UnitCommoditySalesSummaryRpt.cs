/*
 * Holds one salesperson's fees by category as auto-properties. TotalFee is stored, not computed
 * from the other fees, so a caller must set it.
 */
using System;

namespace MELREVIO.Server.NewModel.Hotel
{
    public class UnitCommoditySalesSummaryRpt
    {
        public String Sales { get; set; }
        public decimal MinbarFee { get; set; }
        public decimal CateringFee { get; set; }
        public decimal BathroomFee { get; set; }
        public decimal DamagesFee { get; set; }
        public decimal MeetingFee { get; set; }
        public decimal TelFee { get; set; }
        public decimal OthersFee { get; set; }
        public decimal TotalFee { get; set; }
    }
}
