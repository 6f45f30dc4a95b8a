/*
 * Holds one row of a member spending ranking: card and archive numbers, member and hotel, nights
 * stayed, room, other and subtotal amounts, phone and salesman. Only Id is an auto-property. The
 * rest wrap private fields with pass-through accessors and no checks.
 */
namespace MELREVIO.Server.NewModel.Member
{
    /// <summary>
    /// 会员消费排名
    /// </summary>
    public class MemberConsumptionRanking
    {
        public MemberConsumptionRanking()
        { }

        public int Id
        {
            get;
            set;

        }
        private string cardnum;
        public string CardNum
        {
            get { return cardnum; }
            set { cardnum = value; }
        }
        private string memberarchivesno;
        public string MemberArchivesNo
        {
            get { return memberarchivesno; }
            set { memberarchivesno = value; }
        }
        private string membername;
        public string MemberName
        {
            get { return membername; }
            set { membername = value; }
        }
        private string hotelcode;
        public string HotelCode
        {
            get { return hotelcode; }
            set { hotelcode = value; }
        }
        private string hotelname;
        public string HotelName
        {
            get { return hotelname; }
            set { hotelname = value; }
        }
        /// <summary>
        /// Nights are a float, so fractional values such as 1.5 fit, but unlike the decimal amounts
        /// below the value is held in binary floating point.
        /// </summary>
        private float nightnum;
        public float NightNum
        {
            get { return nightnum; }
            set { nightnum = value; }
        }
        private decimal roommoney;
        public decimal RoomMoney
        {
            get { return roommoney; }
            set { roommoney = value; }
        }
        private decimal consumptionmoney;
        public decimal ConsumptionMoney
        {
            get { return consumptionmoney; }
            set { consumptionmoney = value; }
        }
        /// <summary>
        /// This value is stored, not computed. Nothing here adds RoomMoney and ConsumptionMoney, so
        /// whoever fills the row must set it and keep it consistent with them.
        /// </summary>
        private decimal subtotalmoney;
        public decimal SubtotalMoney
        {
            get { return subtotalmoney; }
            set { subtotalmoney = value; }
        }
        private string tel;
        public string Tel
        {
            get { return tel; }
            set { tel = value; }
        }
        private string salesman;
        public string SalesMan
        {
            get { return salesman; }
            set { salesman = value; }
        }
    }
}
