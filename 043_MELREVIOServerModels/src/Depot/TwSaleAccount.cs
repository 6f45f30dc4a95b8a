/*
 * Carries one row of sale figures (category and goods titles, money, room, creator, number,
 * quantity, prices, sale size, invoice marker) plus StartTime and EndTime, with a change flag but
 * no deletion flag. Each setter ORs whether the value differs into _isChanged, and only HotelCode
 * validates length. The class overrides neither Equals nor GetHashCode, so instances compare by
 * reference.
 */
using MELREVIO.Server.NewModel;

namespace MELREVIO.Server.Models.Depot
{
    public class TwSaleAccount
    {
        private string _hotel_code = null;
        private string _catetitle = null;
        private string _goodstitle = null;
        private decimal? _money = null;
        private string _roomno = null;
        private string _creater = null;
        private string _no = null;
        private bool _isChanged;
        private int? _num = null;
        private decimal? _price = null;
        private System.DateTime? _sale_time = null;
        private System.DateTime? _startTime = null;
        private System.DateTime? _endTime = null;
        private long? _id = null;
        private decimal? _avgprice = null; 
        private string _saleSize = null;
        private string _isInvoic = null;//是否开具发票

        /// <summary>
        /// Fields already start null at declaration, so a new instance has every value null and
        /// IsChanged false; the constructor writes fields directly, not through setters.
        /// </summary>
        public TwSaleAccount()
        {
            _hotel_code = null;
            _catetitle = null;
            _goodstitle = null;
            _money = null;
            _roomno = null;
            _creater = null;
            _no = null;
            _num = null;
            _price = null;
            _sale_time = null;
        }

        /// <summary>
        /// Avgprice is stored as given; nothing here derives it from Money and Num.
        /// </summary>
        public decimal? Avgprice
        {
            get { return _avgprice; }
            set { _isChanged |= _avgprice != value; _avgprice = value; }
        }
        public long? Id
        {
            get { return _id; }
            set { _isChanged |= _id != value; _id = value; }
        }
        public System.DateTime? StartTime
        {
            get { return _startTime; }
            set { _isChanged |= _startTime != value; _startTime = value; }
        }
        public System.DateTime? EndTime
        {
            get { return _endTime; }
            set { _isChanged |= _endTime != value; _endTime = value; }
        }
        public System.DateTime? SaleTime
        {
            get { return _sale_time; }
            set { _isChanged |= _sale_time != value; _sale_time = value; }
        }
        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                // The only length check in the class: more than 32 characters throws before the
                // field or the flag changes.
                if (value != null && value.Length > 32) { throw new System.ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString()); }
                _isChanged |= _hotel_code != value; _hotel_code = value;
            }
        }
        /// <summary>
        /// Title, room, creator, number and size strings accept any length, including empty.
        /// </summary>
        public string Catetitle
        {
            get { return _catetitle; }
            set
            { _isChanged |= _catetitle != value; _catetitle = value; }
        }
        public string Goodstitle
        {
            get { return _goodstitle; }
            set
            { _isChanged |= _goodstitle != value; _goodstitle = value; }
        }
        public decimal? Money
        {
            get { return _money; }
            set { _isChanged |= _money != value; _money = value; }
        }
        public int? Num
        {
            get { return _num; }
            // Num is an int here, so fractional quantities cannot be held, unlike the double
            // quantities on the sale record.
            set { _isChanged |= _num != value; _num = value; }
        }
        public string Roomno
        {
            get { return _roomno; }
            set
            { _isChanged |= _roomno != value; _roomno = value; }
        }
        public string Creater
        {
            get { return _creater; }
            set
            { _isChanged |= _creater != value; _creater = value; }
        }
        public string No
        {
            get { return _no; }
            set
            { _isChanged |= _no != value; _no = value; }
        }

        public decimal? Price
        {
            get { return _price; }
            set { _isChanged |= _price != value; _price = value; }
        }
        public string SaleSize
        {
            get { return _saleSize; }
            set
            { _isChanged |= _saleSize != value; _saleSize = value; }
        }

        //是否开具发票
        public string isInvoic
        {
            get { return _isInvoic; }
            // Stored as a string, so any text is accepted as the invoice marker; change detection
            // compares the strings by value.
            set
            { _isChanged |= _isInvoic != value; _isInvoic = value; }
        }

        /// <summary>
        /// Read-only: once a setter records a difference, nothing in this class turns the flag back
        /// off.
        /// </summary>
        public bool IsChanged { get { return _isChanged; } }
    }
}
