/*
 * Totals card sales per salesperson: user id, sales name, number of cards, nights, room fee and
 * other fee. The properties are plain fields with no computed totals.
 */
namespace MELREVIO.Server.NewModel.Hotel
{
    public class MemberSellingSummaryReport
    {
        private string userId;
        private string sales;
        /// <summary>
        /// CardNum is a whole count, while Nights stays a float, so summed part nights are not
        /// rounded.
        /// </summary>
        private int cardNum;
        private float nights;
        private decimal roomFee;
        private decimal otherFee;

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
        public int CardNum
        {
            get { return cardNum; }
            set { cardNum = value; }
        }
        public float Nights
        {
            get { return nights; }
            set { nights = value; }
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
    }
}
