/*
 * Holds one line of a loss/overflow voucher (voucher code, goods code, quantity) with change
 * tracking and property-change notification. Each setter validates length, ORs the difference into
 * _isChanged, then calls the base class's RaisePropertyChanged with its own property name. Unlike
 * the voucher and sale records, IsChanged and IsDeleted expose setters, so callers can clear or
 * set the flags directly.
 */
using MELREVIO.Shared.BaseModel;
namespace MELREVIO.Server.Models.Depot
{
    /// <summary>
    /// 报损、报溢明细表
    /// </summary>
    [System.Serializable]
    public class TWLossOverflowDetail : BaseViewModel
    {
        #region Private Fields

        private bool _isChanged;
        private bool _isDeleted;
        private long? _id = null;
        private string _voucher_code = null;
        private string _goods_code = null;
        private double? _num = null;

        #endregion
        #region Constructor

        public TWLossOverflowDetail()
        {
        }

        #endregion

        #region Public Properties
        public long? Id
        {
            get { return _id; }
            set
            {
                _isChanged |= _id != value; _id = value;
                // Notification is raised after the assignment and even when the value did not
                // change, so listeners always read the new value.
                this.RaisePropertyChanged("Id");
            }
        }

        public string VoucherCode
        {
            get { return _voucher_code; }
            set
            {
                // A too-long value throws before assignment and notification, so listeners hear
                // nothing when a value is rejected.
                if (value != null && value.Length > 32) { throw new System.ArgumentOutOfRangeException("Invalid value for VoucherCode", value, value.ToString()); }
                _isChanged |= _voucher_code != value; _voucher_code = value;
                this.RaisePropertyChanged("VoucherCode");
            }
        }

        public string GoodsCode
        {
            get { return _goods_code; }
            set
            {
                if (value != null && value.Length > 32) { throw new System.ArgumentOutOfRangeException("Invalid value for GoodsCode", value, value.ToString()); }
                _isChanged |= _goods_code != value; _goods_code = value;
                this.RaisePropertyChanged("GoodsCode");
            }
        }

        public double? Num
        {
            get { return _num; }
            set
            {
                // Num is a nullable double, so fractional quantities are allowed; comparison is
                // exact, so replacing 1.0 with 1.0 does not mark a change.
                _isChanged |= _num != value; _num = value;
                this.RaisePropertyChanged("Num");
            }
        }

        public bool IsChanged
        {
            get { return _isChanged; }
            // Writing false here undoes what the setters and MarkAsDeleted recorded.
            set { this._isChanged = value; }
        }

        public bool IsDeleted
        {
            get { return _isDeleted; }
            set { this._isDeleted = value; }
        }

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
            if (obj == null || obj.GetType() != this.GetType())
                return false;

            TWLossOverflowDetail other = (TWLossOverflowDetail)obj;
            return (other != null
                && _id == other.Id
                );
        }

        public override int GetHashCode()
        {
            int hash = 57;
            // A null Id hashes to 0; Id 2 gives 27 * 57 * 2 = 3078.
            hash = 27 * hash * _id.GetHashCode();
            return hash;
        }

        #endregion
    }
}
