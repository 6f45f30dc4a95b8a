/*
 * Holds one detail row of an inventory count as a mutable record whose setters store a value and
 * keep a sticky change flag. Each setter compares the incoming value with the stored one and ORs
 * the difference into _isChanged, so within this class the flag only ever turns on. MarkAsDeleted
 * sets that flag together with the deletion flag. Equality and hashing rest on Id alone.
 */
namespace MELREVIO.Server.Models.Depot
{
    /// <summary>
    /// 盘点明细表
    /// </summary>
    [System.Serializable]
    public sealed class TWInventoryDetail
    {
        #region Private Fields

        /// <summary>
        /// Sticky dirty flag, set by any setter that receives a different value and by
        /// MarkAsDeleted; nothing in this class resets it.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        private long? _id = 0;
        private string _inve_code = null;
        private string _goods_code = null;
        /// <summary>
        /// Counts and price start at 0 rather than null, so assigning null later counts as a
        /// change, because 0 != null is true for nullable numbers.
        /// </summary>
        private int? _store_num = 0;
        private int? _inve_num = 0;
        private decimal? _price = 0;
        private string _remark = null;
        private string _hotel_code = null;

        #endregion

        #region Constructor

        public TWInventoryDetail()
        {

        }

        #endregion

        #region Public Properties

        public long? Id
        {
            get { return _id; }
            set
            {
                _isChanged |= _id != value;
                _id = value;
            }
        }

        public string InveCode
        {
            get { return _inve_code; }
            set
            {
                // Length is checked before anything is stored, so a 33-character code throws and
                // leaves both the field and the change flag as they were; null passes the check.
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for InveCode", value, value.ToString());
                }
                _isChanged |= _inve_code != value; _inve_code = value;
            }
        }

        public string GoodsCode
        {
            get { return _goods_code; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for GoodsCode", value, value.ToString());
                }
                _isChanged |= _goods_code != value; _goods_code = value;
            }
        }

        public int? StoreNum
        {
            get { return _store_num; }
            set
            {
                _isChanged |= _store_num != value;
                _store_num = value;
            }
        }

        public int? InveNum
        {
            get { return _inve_num; }
            set
            {
                _isChanged |= _inve_num != value;
                _inve_num = value;
            }
        }

        public decimal? Price
        {
            get { return _price; }
            set
            {
                _isChanged |= _price != value;
                _price = value;
            }
        }

        public string Remark
        {
            get { return _remark; }
            set
            {
                if (value != null && value.Length > 512)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }
                _isChanged |= _remark != value;
                _remark = value;
            }
        }

        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
            }
        }

        public bool IsChanged { get { return _isChanged; } }

        public bool IsDeleted { get { return _isDeleted; } }

        #endregion

        #region Public Methods

        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }

        public override bool Equals(object obj)
        {
            // With object operands, == compares references, so the same instance returns true at
            // once.
            if (this == obj)
                return true;
            if (obj == null || obj.GetType() != GetType())
                return false;

            TWInventoryDetail other = (TWInventoryDetail)obj;
            // Only Id decides equality; two instances whose Id is null compare equal, since null
            // == null holds for lifted nullable comparison.
            return (other != null
                && _id == other.Id
                );
        }

        public override int GetHashCode()
        {
            int hash = 57;
            // For Id 1 the hash is 27 * 57 * 1 = 1539; a null Id hashes to 0 through
            // Nullable.GetHashCode, so the result is 0.
            hash = 27 * hash * _id.GetHashCode();
            return hash;
        }

        #endregion
    }
}
