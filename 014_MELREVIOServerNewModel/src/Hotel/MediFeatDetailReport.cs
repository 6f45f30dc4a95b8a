/*
 * One detail row for a report: a person's name, contract number, a Medi code and name, nights,
 * room, consume and rebate amounts, and the rebate type. The properties only copy values to and
 * from their fields.
 */
namespace MELREVIO.Server.NewModel.Hotel
{
    public class MediFeatDetailReport
    {
        private string name;
        private string contractNo;
        private string mediCode;
        private string mediName;
        /// <summary>
        /// Nights is a float, so fractional stays such as 1.5 nights fit; the three money fields
        /// are decimal, so currency amounts stay exact.
        /// </summary>
        private float nights;
        private decimal roomMoney;
        private decimal consumeMoney;
        private decimal rebateMoney;
        /// <summary>
        /// RebateType is free text, and nothing here limits which values it takes.
        /// </summary>
        private string rebateType;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string ContractNo
        {
            get { return contractNo; }
            set { contractNo = value; }
        }
        public string MediCode
        {
            get { return mediCode; }
            set { mediCode = value; }
        }
        public string MediName
        {
            get { return mediName; }
            set { mediName = value; }
        }
        public float Nights
        {
            get { return nights; }
            set { nights = value; }
        }
        public decimal RoomMoney
        {
            get { return roomMoney; }
            set { roomMoney = value; }
        }
        public decimal ConsumeMoney
        {
            get { return consumeMoney; }
            set { consumeMoney = value; }
        }
        public decimal RebateMoney
        {
            get { return rebateMoney; }
            set { rebateMoney = value; }
        }
        public string RebateType
        {
            get { return rebateType; }
            set { rebateType = value; }
        }
    }
}
