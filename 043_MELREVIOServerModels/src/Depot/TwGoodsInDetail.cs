namespace MELREVIO.Server.Models.Depot
{
    using System;
    using MELREVIO.Shared.BaseModel;

    /// <summary>
    /// There are no comments for TWGoodsInDetail.
    /// </summary>
    [Serializable]
    public class TWGoodsInDetail : BaseViewModel
    {
        /// <summary>
        /// Determines whether model is changed and needs to be persisted or not.
        /// </summary>
        private bool _isChanged;

        /// <summary>
        /// Determines whether model is deleted and needs to be persisted or not.
        /// </summary>
        private bool _isDeleted;

        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        private long? _id;
        /// <summary>
        /// There are no comments for InCode in the schema.
        /// </summary>
        private string _in_code;
        /// <summary>
        /// There are no comments for GoodsCode in the schema.
        /// </summary>
        private string _goods_code;
        /// <summary>
        /// There are no comments for InPrice in the schema.
        /// </summary>
        private decimal? _in_price;
        /// <summary>
        /// There are no comments for GoodsNum in the schema.
        /// </summary>
        private double? _goods_num;
        /// <summary>
        /// There are no comments for HotelCode in the schema.
        /// </summary>
        private string _hotel_code;
        /// <summary>
        /// There are no comments for WarehouseCode in the schema.
        /// </summary>
        private string _warehouse_code;
        /// <summary>
        /// There are no comments for OutNum in the schema.
        /// </summary>
        private double? _out_num;

        /// <summary>
        /// Initializes a new instance of the TwGoodsInDetail class.
        /// </summary>
        public TWGoodsInDetail()
        {
             // All fields start null, so a new line item has no price, quantity or outgoing
             // amount.
             _id = null;
             _in_code = null;
             _goods_code = null;
             _in_price = null;
             _goods_num = null;
             _hotel_code = null;
             _warehouse_code = null;
             _out_num = null;
        }

        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        public long? Id
        {
            get
            { 
                return _id;
            }
            set
            {
                // The flag is OR-ed in and only an instance built anew starts clean.
                _isChanged |= _id != value;
                _id = value;
            }
        }

        /// <summary>
        /// There are no comments for InCode in the schema.
        /// </summary>
        public string InCode
        {
            get
            { 
                return _in_code;
            }
            set
            {
                // InCode links the line to a receipt. Its 32-character limit matches
                // TWGoodsIn.InCode.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for InCode", value, value.ToString());
                }
                _isChanged |= _in_code != value;
                _in_code = value;
            }
        }

        /// <summary>
        /// There are no comments for GoodsCode in the schema.
        /// </summary>
        public string GoodsCode
        {
            get
            { 
                return _goods_code;
            }
            set
            {
                // GoodsCode has the same 32-character limit as TWGoods.GoodsCode.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for GoodsCode", value, value.ToString());
                }
                _isChanged |= _goods_code != value;
                _goods_code = value;
            }
        }

        /// <summary>
        /// There are no comments for InPrice in the schema.
        /// </summary>
        public decimal? InPrice
        {
            get
            { 
                return _in_price;
            }
            set
            {
                // InPrice has no range check; zero and negative prices are stored.
                _isChanged |= _in_price != value;
                _in_price = value;
            }
        }

        /// <summary>
        /// There are no comments for GoodsNum in the schema.
        /// </summary>
        public double? GoodsNum
        {
            get
            { 
                return _goods_num;
            }
            set
            {
                // Double inequality treats NaN as unequal to itself, so assigning NaN marks a
                // change every time.
                _isChanged |= _goods_num != value;
                _goods_num = value;
            }
        }

        /// <summary>
        /// There are no comments for HotelCode in the schema.
        /// </summary>
        public string HotelCode
        {
            get
            { 
                return _hotel_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                // Null passes the length check, so HotelCode can be cleared.
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the object's properties have changed.
        /// </summary>
        public bool IsChanged
        {
            // Read-only, with no reset in this class.
            get
            {
                return _isChanged;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the object is marked for deletion.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return _isDeleted;
            }
        }

        /// <summary>
        /// There are no comments for WarehouseCode in the schema.
        /// </summary>
        public string WarehouseCode
        {
            get
            { 
                return _warehouse_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for WarehouseCode", value, value.ToString());
                }
                // WarehouseCode is not checked against the warehouse of the parent receipt.
                _isChanged |= _warehouse_code != value;
                _warehouse_code = value;
            }
        }

        /// <summary>
        /// There are no comments for OutNum in the schema.
        /// </summary>
        public double? OutNum
        {
            get
            { 
                return _out_num;
            }
            set
            {
                // No rule keeps OutNum at or below GoodsNum, and NaN counts as a change on every
                // assignment.
                _isChanged |= _out_num != value;
                _out_num = value;
            }
        }

        /// <summary>
        /// Marks the instance for deletion.
        /// </summary>
        public void MarkAsDeleted()
        {
            // Deletion also sets IsChanged, so a save pass that looks only at IsChanged sees it.
            _isDeleted = true;
            _isChanged = true;
        }
        
        /// <summary>
        /// Returns boolean indicating whether the target object is equal to the current object.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <returns>Boolean indicating equality.</returns>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            // Only instances of exactly this runtime type can be equal.
            if (obj == null || obj.GetType() != GetType())
            {
                return false;
            }

            var p = (TWGoodsInDetail)obj;
            if (p != null)
            {
                // Line items compare by Id alone, so unsaved items with null Ids all compare
                // equal.
                return Id == p.Id;
            }
            return false;
        }

        /// <summary>
        /// Returns the hash code for the current object.
        /// </summary>
        /// <returns>Integer hash code.</returns>
        public override int GetHashCode()
        {
            int hash = 57;
            // A null Id gives 0. Otherwise the result is 1539 times the Id's hash, wrapping on
            // overflow, which matches Equals for equal Ids.
            hash = 27 * hash * Id.GetHashCode();
            return hash;
        }

    }

}
