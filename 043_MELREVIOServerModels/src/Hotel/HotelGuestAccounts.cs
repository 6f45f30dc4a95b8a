/*
 * Gathers eleven running totals for a guest's accounts as non-nullable decimals, and none of the
 * properties raises change notifications. The constructor sets each total to zero, so an untouched
 * total reads 0 rather than null and can be added to directly.
 */
namespace MELREVIO.Server.Models.Hotel
{
    public class HotelGuestAccounts
    {
        public HotelGuestAccounts() 
        {
            SumFF = 0;
            SumXF = 0;
            SumXJ = 0;
            SumHYK = 0;
            SumYSQ = 0;
            SumQT = 0;
            SumAliPay = 0;
            SumWXinPay = 0;
            SumAliCreditIn = 0;
            SumYHK = 0;
            SumDjj = 0;
        }
        public decimal SumDjj { get; set; }
        public decimal SumFF { get; set; }
        public decimal SumXF { get; set; }
        public decimal SumXJ { get; set; }
        public decimal SumYHK { get; set; }
        public decimal SumHYK { get; set; }
        public decimal SumYSQ { get; set; }
        public decimal SumQT { get; set; }
        public decimal SumAliPay { get; set; }
        public decimal SumWXinPay { get; set; }
        public decimal SumAliCreditIn { get; set; }
    }
}
