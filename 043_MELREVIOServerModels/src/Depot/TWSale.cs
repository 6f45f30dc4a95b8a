/*
 * Represents a sales record (goods, quantity, price, cost, time, hotel, warehouse, seller, remark)
 * that tracks whether it has been modified. Each setter first rejects a string over its length
 * limit, then ORs whether the new value differs into _isChanged; MarkAsDeleted also sets that
 * flag, and nothing here clears it. The two Where time properties are tracked the same way.
 * Identity for Equals and GetHashCode is the nullable Id alone.
 */
using MELREVIO.Shared.BaseModel;
namespace MELREVIO.Server.Models.Depot
{
    /// <summary>
    /// 销售表
    /// </summary>
    [System.Serializable]
    public class TWSale : BaseViewModel
    {
        #region Private Fields

        private bool _isChanged;
        private bool _isDeleted;
        private long? _id;
        private string _goods_code;
        private double? _num;
        private decimal? _price;
        private decimal? _cost;
        private System.DateTime? _sale_time;
        private string _hotel_code;
        private string _warehouse_code;
        private string _seller;
        private string _remark;
        private System.DateTime? _where_begintime;
        private System.DateTime? _where_endtime;

        #endregion

        #region Constructor

        /// <summary>
        /// Direct field writes keep IsChanged false for a new object; setting null through the
        /// setters would also leave it false, since null equals the default null.
        /// </summary>
        public TWSale()
        {
            _id = null;
            _goods_code = null;
            _num = null;
            _price = null;
            _cost = null;
            _sale_time = null;
            _hotel_code = null;
            _warehouse_code = null;
            _seller = null;
            _remark = null;
            _where_begintime = null;
            _where_endtime = null;
        }

        #endregion

        #region Public Properties

        public long? Id
        {
            get { return _id; }
            set
            {
                _isChanged |= _id != value; _id = value;
            }
        }

        public string GoodsCode
        {
            get { return _goods_code; }
            set
            {
                if (value != null && value.Length > 32) { throw new System.ArgumentOutOfRangeException("Invalid value for GoodsCode", value, value.ToString()); }
                _isChanged |= _goods_code != value; _goods_code = value;
            }
        }

        /// <summary>
        /// Quantity is a double while Price and Cost are decimal; no sign or range check applies to
        /// any of them, so negative values are stored as given.
        /// </summary>
        public double? Num
        {
            get { return _num; }
            set
            {
                _isChanged |= _num != value; _num = value;
            }
        }

        public decimal? Price
        {
            get { return _price; }
            set
            {
                // Lifted != means 0 against null counts as a change, while 0m against 0.00m does
                // not, since decimal equality ignores trailing zeros.
                _isChanged |= _price != value; _price = value;
            }
        }

        public decimal? Cost
        {
            get { return _cost; }
            set
            {
                _isChanged |= _cost != value; _cost = value;
            }
        }

        public System.DateTime? SaleTime
        {
            get { return _sale_time; }
            set
            {
                _isChanged |= _sale_time != value; _sale_time = value;
            }
        }

        /// <summary>
        /// Tracked like the stored columns: setting either bound on an unchanged record flips
        /// IsChanged to true.
        /// </summary>
        public System.DateTime? WhereBeginTime { get { return _where_begintime; } set { _isChanged |= _where_begintime != value; _where_begintime = value; } }

        public System.DateTime? WhereEndTime { get { return _where_endtime; } set { _isChanged |= _where_endtime != value; _where_endtime = value; } }

        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                if (value != null && value.Length > 32) { throw new System.ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString()); }
                _isChanged |= _hotel_code != value; _hotel_code = value;
            }
        }

        public string WarehouseCode
        {
            get { return _warehouse_code; }
            set
            {
                if (value != null && value.Length > 32) { throw new System.ArgumentOutOfRangeException("Invalid value for WarehouseCode", value, value.ToString()); }
                _isChanged |= _warehouse_code != value; _warehouse_code = value;
            }
        }

        public string Seller
        {
            get { return _seller; }
            set
            {
                // Seller accepts up to 32 characters; a 33rd character throws before any state
                // changes.
                if (value != null && value.Length > 32) { throw new System.ArgumentOutOfRangeException("Invalid value for Seller", value, value.ToString()); }
                _isChanged |= _seller != value; _seller = value;
            }
        }

        public string Remark
        {
            get { return _remark; }
            set
            {
                // Remark is capped at 256 characters, unlike the 512 allowed on the inventory
                // detail record.
                if (value != null && value.Length > 256) { throw new System.ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString()); }
                _isChanged |= _remark != value; _remark = value;
            }
        }

        public bool IsChanged { get { return _isChanged; } }

        public bool IsDeleted { get { return _isDeleted; } }

        #endregion

        #region Public Methods

        public void MarkAsDeleted()
        {
            _isDeleted = true;
            // Deletion sets both flags, so IsChanged is true for any deleted record, and nothing
            // in this class can undo it.
            _isChanged = true;
        }

        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            if (obj == null || obj.GetType() != this.GetType())
                return false;

            TWSale other = (TWSale)obj;
            // Two records with a null Id are equal, because null == null is true for nullable
            // longs.
            return (other != null
                && _id == other.Id
                );
        }

        public override int GetHashCode()
        {
            int hash = 57;
            // Id 10 yields 27 * 57 * 10 = 15390.
            hash = 27 * hash * _id.GetHashCode();
            return hash;
        }

        #endregion
    }
}
