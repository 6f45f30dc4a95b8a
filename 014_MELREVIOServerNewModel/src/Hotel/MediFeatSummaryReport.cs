/*
 * Summarises figures per salesperson: user id and sales name, total nights, room fee, other fee,
 * rebate money and a Medi count. The values are plain fields that are set and read with no checks
 * and no derived totals.
 */
namespace MELREVIO.Server.NewModel.Hotel
{
    public class MediFeatSummaryReport
    {
        private string userId;
        private string sales;
        private float nights;
        private decimal roomFee;
        private decimal otherFee;
        private decimal rebateMoney;
        /// <summary>
        /// MediNum is an int count, while Nights is a float that can hold part nights.
        /// </summary>
        private int mediNum;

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
        public decimal RebateMoney
        {
            get { return rebateMoney; }
            set { rebateMoney = value; }
        }
        public int MediNum
        {
            get { return mediNum; }
            set { mediNum = value; }
        }
    }
}
