/*
 * Totals per salesperson: user id, sales name, nights, unit count, room fee, other fee and
 * GzMoney. Each property is a plain field pass-through with no computed totals.
 */
namespace MELREVIO.Server.NewModel.Hotel
{
    public class UnitSalesSummaryReport
    {
        private string userId;
        private string sales;
        private float nights;
        /// <summary>
        /// UnitNum is an int count while Nights is a float, so summed part nights keep their
        /// fraction; for example, 1.5 + 2 gives 3.5.
        /// </summary>
        private int unitNum;
        private decimal roomFee;
        private decimal otherFee;
        private decimal gzMoney;

        public string UserId
        {
            get { return userId; }
            set { userId = value; }
        }
        public string Sales
        {
            get { return sales; }
            set { sales = value; }
        }
        public float Nights
        {
            get { return nights; }
            set { nights = value; }
        }
        public int UnitNum
        {
            get { return unitNum; }
            set { unitNum = value; }
        }
        public decimal RoomFee
        {
            get { return roomFee; }
            set { roomFee = value; }
        }
        public decimal OtherFee
        {
            get { return otherFee; }
            set { otherFee = value; }
        }
        public decimal GzMoney
        {
            get { return gzMoney; }
            set { gzMoney = value; }
        }
    }
}
