/*
 * One monthly settlement row per hotel: hotel code and name, the number and amount of recharges,
 * and the number and amount of payments. Counts are ints and amounts are decimals, each held in
 * its own field.
 */
namespace MELREVIO.Server.NewModel.Hotel
{
    public class MemberSettlementMonthReport
    {
        private string hotelCode;
        private string hotelName;
        /// <summary>
        /// Each count sits beside its amount, and nothing here checks that a zero count goes with a
        /// zero amount.
        /// </summary>
        private int rechargeNum;
        private decimal rechargeMoney;
        private int payNum;
        private decimal payMoney;

        public string HotelCode
        {
            get { return hotelCode; }
            set { hotelCode = value; }
        }
        public string HotelName
        {
            get { return hotelName; }
            set { hotelName = value; }
        }
        public int RechargeNum
        {
            get { return rechargeNum; }
            set { rechargeNum = value; }
        }
        public decimal RechargeMoney
        {
            get { return rechargeMoney; }
            set { rechargeMoney = value; }
        }
        public int PayNum
        {
            get { return payNum; }
            set { payNum = value; }
        }
        public decimal PayMoney
        {
            get { return payMoney; }
            set { payMoney = value; }
        }
    }
}
