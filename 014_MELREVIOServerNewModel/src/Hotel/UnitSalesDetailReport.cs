/*
 * Describes one detail report row: a name, contract number, unit name, room nights, room money,
 * consume money, GzMoney and a classify name. The properties just store and return their fields,
 * with no checks.
 */
namespace MELREVIO.Server.NewModel.Hotel
{
    public class UnitSalesDetailReport
    {
        private string name;
        private string contractNo;
        private string unitName;
        /// <summary>
        /// Room nights are a float so part nights fit, while the three money fields are decimal.
        /// </summary>
        private float roomNightNo;
        private decimal roomMoney;
        private decimal consumeMoney;
        private decimal gzMoney;
        /// <summary>
        /// ClassifyName is free text, and this class defines no fixed set of values for it.
        /// </summary>
        private string classifyName;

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
        public string UnitName
        {
            get { return unitName; }
            set { unitName = value; }
        }
        public float RoomNightNo
        {
            get { return roomNightNo; }
            set { roomNightNo = value; }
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
        public decimal GzMoney
        {
            get { return gzMoney; }
            set { gzMoney = value; }
        }
        public string ClassifyName
        {
            get { return classifyName; }
            set { classifyName = value; }
        }
    }
}
