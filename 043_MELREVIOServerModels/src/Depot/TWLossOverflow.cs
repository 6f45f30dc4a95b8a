/*
 * Models a voucher record (code, type, warehouse, date, operator, remark, hotel, creator) as a
 * serializable class deriving from BaseViewModel. Each validated setter rejects an over-long
 * string before storing, then ORs whether the value differs into a sticky _isChanged flag.
 * MarkAsDeleted forces both that flag and _isDeleted on. WhereBeginTime and WhereEndTime are
 * tracked the same way as the other columns, while Warehouse_title bypasses tracking. Equals and
 * GetHashCode use only Id, so a set holding these objects treats two records with the same Id as
 * one.
 */
using MELREVIO.Shared.BaseModel;
namespace MELREVIO.Server.Models.Depot
{
    /// <summary>
    /// 报溢表
    /// </summary>
    [System.Serializable]
    public class TWLossOverflow : BaseViewModel
    {
        #region Private Fields

        private bool _isChanged;
        private bool _isDeleted;
        private long? _id;
        private string _voucher_code;
        private short? _voucher_type;
        private string _warehouse_code;
        private System.DateTime? _loss_overflow_date;
        private System.DateTime? _create_time;
        private string _operator;
        private string _remark;
        private string _hotel_code;
        private System.DateTime? _where_begintime;
        private System.DateTime? _where_endtime;
        private string _creater;
        private string _warehouse_title;

        #endregion
        /// <summary>
        /// Unlike the other properties, this setter neither checks length nor touches _isChanged,
        /// so changing only the title leaves IsChanged false.
        /// </summary>
        public string Warehouse_title
        {
            get { return _warehouse_title; }
            set { _warehouse_title = value; }
        }
        #region Constructor

        /// <summary>
        /// Assigns fields directly rather than through the setters, so a new instance starts with
        /// every value null and IsChanged false; _warehouse_title keeps its default null.
        /// </summary>
        public TWLossOverflow()
        {
            _id = null;
            _voucher_code = null;
            _voucher_type = null;
            _warehouse_code = null;
            _loss_overflow_date = null;
            _create_time = null;
            _operator = null;
            _remark = null;
            _hotel_code = null;
            _where_begintime = null;
            _where_endtime = null;
            _creater = null;
        }

        #endregion

        #region Public Properties
        public string Creater
        {
            get { return _creater; }
            set
            {
                // Creater allows up to 64 characters, twice the 32 used for codes; the check
                // throws before storing, so a rejected value leaves the field and the flag
                // unchanged.
                if (value != null && value.Length > 64) { throw new System.ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString()); }
                _isChanged |= _creater != value; _creater = value;
            }
        }

        public long? Id
        {
            get { return _id; }
            set
            {
                // Id has no range check; because equality and hashing use it, changing the Id of
                // an instance already in a hash set or dictionary leaves it filed under its old
                // hash.
                _isChanged |= _id != value; _id = value;
            }
        }

        public string VoucherCode
        {
            get { return _voucher_code; }
            set
            {
                if (value != null && value.Length > 32) { throw new System.ArgumentOutOfRangeException("Invalid value for VoucherCode", value, value.ToString()); }
                _isChanged |= _voucher_code != value; _voucher_code = value;
            }
        }

        public short? VoucherType
        {
            get { return _voucher_type; }
            set
            {
                // Any short value or null is accepted; only a difference from the stored value
                // marks the change.
                _isChanged |= _voucher_type != value; _voucher_type = value;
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

        public System.DateTime? LossOverflowDate
        {
            get { return _loss_overflow_date; }
            set
            {
                _isChanged |= _loss_overflow_date != value; _loss_overflow_date = value;
            }
        }

        public System.DateTime? CreateTime
        {
            get { return _create_time; }
            set
            {
                _isChanged |= _create_time != value; _create_time = value;
            }
        }

        public string Operator
        {
            get { return _operator; }
            set
            {
                if (value != null && value.Length > 32) { throw new System.ArgumentOutOfRangeException("Invalid value for Operator", value, value.ToString()); }
                _isChanged |= _operator != value; _operator = value;
            }
        }

        public string Remark
        {
            get { return _remark; }
            set
            {
                // Remark is capped at 256 characters here, so a 257-character string throws
                // ArgumentOutOfRangeException.
                if (value != null && value.Length > 256) { throw new System.ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString()); }
                _isChanged |= _remark != value; _remark = value;
            }
        }

        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                if (value != null && value.Length > 32) { throw new System.ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString()); }
                _isChanged |= _hotel_code != value; _hotel_code = value;
            }
        }

        public bool IsChanged { get { return _isChanged; } }

        public bool IsDeleted { get { return _isDeleted; } }

        /// <summary>
        /// Tracked like the other columns, so setting a begin time on a fresh instance makes
        /// IsChanged true even though no other value moved.
        /// </summary>
        public System.DateTime? WhereBeginTime { get { return _where_begintime; } set { _isChanged |= _where_begintime != value; _where_begintime = value; } }

        public System.DateTime? WhereEndTime { get { return _where_endtime; } set { _isChanged |= _where_endtime != value; _where_endtime = value; } }

        #endregion

        #region Public Methods

        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }

        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            // GetType must match exactly, so an instance of a subclass never equals a plain
            // TWLossOverflow with the same Id.
            if (obj == null || obj.GetType() != this.GetType())
                return false;

            TWLossOverflow other = (TWLossOverflow)obj;
            return (other != null
                && _id == other.Id
                );
        }

        public override int GetHashCode()
        {
            int hash = 57;
            // Same Id-only hash: Id 5 gives 27 * 57 * 5 = 7695, and a null Id gives 0.
            hash = 27 * hash * _id.GetHashCode();
            return hash;
        }

        #endregion
    }
}
