/*
 * Holds one check record: serial, type, price, floor, hotel, guest ID card, name and phone, a
 * check flag and a time. The constructor presets every field, so a new instance never returns null
 * from its getters until a caller assigns null.
 */
namespace MELREVIO.Server.NewModel.RegisterApi
{
    public  class CheckInfo
    {
        private string _sn;
        private string _type;
        /// <summary>
        /// Price is a double, so amounts such as 0.1 are approximated in binary rather than held
        /// exactly.
        /// </summary>
        private double _price;
        private string _floor;
        private string _hotelName;
        private string _idCard;
        private string _customerName;
        private string _phone;
        private bool _checkType;
        /// <summary>
        /// The time is kept as text, and nothing parses or checks its format.
        /// </summary>
        private string _checkTime;
        /// <summary>
        /// Strings start as string.Empty and price starts at 0, while checkType starts true. An
        /// untouched record therefore reads checkType as true, not false.
        /// </summary>
        public CheckInfo()
        {
            _sn = string.Empty;
            _type = string.Empty;
            _price = 0;
            _floor = string.Empty;
            _hotelName = string.Empty;
            _idCard = string.Empty;
            _customerName = string.Empty;
            _phone = string.Empty;
            _checkType = true;
            _checkTime = string.Empty;
        }

        public string sn
        {
            get { return _sn; }
            set { _sn = value; }
        }
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }
        public double price
        {
            get { return _price; }
            set { _price = value; }
        }
        public string floor
        {
            get { return _floor; }
            set { _floor = value; }
        }
        public string hotelName
        {
            get { return _hotelName; }
            set { _hotelName = value; }
        }
        public string idCard
        {
            get { return _idCard; }
            set { _idCard = value; }
        }
        public string customerName
        {
            get { return _customerName; }
            set { _customerName = value; }
        }
        public string phone
        {
            get { return _phone; }
            set { _phone = value; }
        }
        public bool checkType
        {
            get { return _checkType; }
            set { _checkType = value; }
        }
        public string checkTime
        {
            get { return _checkTime; }
            set { _checkTime = value; }
        }
    }
}
