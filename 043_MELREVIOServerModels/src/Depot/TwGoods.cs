namespace MELREVIO.Server.Models.Depot
{
    using System;
    using MELREVIO.Shared.BaseModel;

    /// <summary>
    /// There are no comments for TWGoods.
    /// </summary>
    [Serializable]
    public class TWGoods : BaseViewModel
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
        /// There are no comments for GoodsCode in the schema.
        /// </summary>
        private string _goods_code;
        /// <summary>
        /// There are no comments for Barcode in the schema.
        /// </summary>
        private string _barcode;
        /// <summary>
        /// There are no comments for GoodsTitle in the schema.
        /// </summary>
        private string _goods_title;
        /// <summary>
        /// There are no comments for Spell in the schema.
        /// </summary>
        private string _spell;
        /// <summary>
        /// There are no comments for CateCode in the schema.
        /// </summary>
        private string _cate_code;
        /// <summary>
        /// There are no comments for UnitCode in the schema.
        /// </summary>
        private string _unit_code;
        /// <summary>
        /// There are no comments for Maximum in the schema.
        /// </summary>
        private int? _maximum;
        /// <summary>
        /// There are no comments for Minimum in the schema.
        /// </summary>
        private int? _minimum;
        /// <summary>
        /// There are no comments for Stop in the schema.
        /// </summary>
        private short? _stop;
        /// <summary>
        /// There are no comments for Sale in the schema.
        /// </summary>
        private short? _sale;
        /// <summary>
        /// There are no comments for RefPrice in the schema.
        /// </summary>
        private decimal? _ref_price;
        /// <summary>
        /// There are no comments for CreateTime in the schema.
        /// </summary>
        private DateTime? _create_time;
        /// <summary>
        /// There are no comments for MiniSale in the schema.
        /// </summary>
        private short? _mini_sale;
        /// <summary>
        /// There are no comments for MiniPrice in the schema.
        /// </summary>
        private decimal? _mini_price;
        /// <summary>
        /// There are no comments for MiniInPrice in the schema.
        /// </summary>
        private decimal? _mini_in_price;
        /// <summary>
        /// There are no comments for MiniPriceConsult in the schema.
        /// </summary>
        private short? _mini_price_consult;
        /// <summary>
        /// There are no comments for Remark in the schema.
        /// </summary>
        private string _remark;
        /// <summary>
        /// There are no comments for HotelCode in the schema.
        /// </summary>
        private string _hotel_code;
        /// <summary>
        /// There are no comments for Warehouse_Code in the schema.
        /// </summary>
        private string _warehouse_Code;
        /// <summary>
        /// There are no comments for SaleSize in the schema.
        /// </summary>
        private string _sale_size;
        /// <summary>
        /// There are no comments for SaleByZero in the schema.
        /// </summary>
        private short? _sale_byzero;

        /// <summary>
        /// Initializes a new instance of the TwGoods class.
        /// </summary>
        public TWGoods()
        {
             // Every field starts null, so a new instance has IsChanged false and counts as equal
             // to any other unsaved instance of this class whose Id is also null.
             _id = null;
             _goods_code = null;
             _barcode = null;
             _goods_title = null;
             _spell = null;
             _cate_code = null;
             _unit_code = null;
             _maximum = null;
             _minimum = null;
             _stop = null;
             _sale = null;
             _ref_price = null;
             _create_time = null;
             _mini_sale = null;
             _mini_price = null;
             _mini_in_price = null;
             _mini_price_consult = null;
             _remark = null;
             _hotel_code = null;
             _warehouse_Code = null;
             _sale_size = null;
             _sale_byzero = null;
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
                // The flag is OR-ed in, so once any setter marks the model as changed, setting a
                // value back never clears it. Assigning the value already held leaves the flag as
                // it was.
                _isChanged |= _id != value;
                _id = value;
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
                // A null value skips the length check and is stored, so null always clears the
                // field. Longer than 32 characters throws before anything is assigned, leaving the
                // old value and the changed flag untouched.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for GoodsCode", value, value.ToString());
                }
                // String inequality compares characters ordinally, so a value differing only in
                // letter case still marks the model as changed.
                _isChanged |= _goods_code != value;
                _goods_code = value;
            }
        }

        /// <summary>
        /// There are no comments for Barcode in the schema.
        /// </summary>
        public string Barcode
        {
            get
            { 
                return _barcode;
            }
            set
            {
                // Same 32-character limit as the other code fields. An empty string passes and
                // counts as a change from null.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Barcode", value, value.ToString());
                }
                _isChanged |= _barcode != value;
                _barcode = value;
            }
        }

        /// <summary>
        /// There are no comments for GoodsTitle in the schema.
        /// </summary>
        public string GoodsTitle
        {
            get
            { 
                return _goods_title;
            }
            set
            {
                // The title allows up to 128 characters, four times the code fields.
                if (value != null && value.Length > 128)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for GoodsTitle", value, value.ToString());
                }
                _isChanged |= _goods_title != value;
                _goods_title = value;
            }
        }

        /// <summary>
        /// There are no comments for Spell in the schema.
        /// </summary>
        public string Spell
        {
            get
            { 
                return _spell;
            }
            set
            {
                // Spell shares the 128-character limit of GoodsTitle.
                if (value != null && value.Length > 128)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Spell", value, value.ToString());
                }
                _isChanged |= _spell != value;
                _spell = value;
            }
        }

        /// <summary>
        /// There are no comments for CateCode in the schema.
        /// </summary>
        public string CateCode
        {
            get
            { 
                return _cate_code;
            }
            set
            {
                // CateCode has the same 32-character limit as TWGoodsCategory.CateCode, so any
                // category code accepted there also fits here.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for CateCode", value, value.ToString());
                }
                _isChanged |= _cate_code != value;
                _cate_code = value;
            }
        }

        /// <summary>
        /// There are no comments for UnitCode in the schema.
        /// </summary>
        public string UnitCode
        {
            get
            { 
                return _unit_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for UnitCode", value, value.ToString());
                }
                _isChanged |= _unit_code != value;
                _unit_code = value;
            }
        }

        /// <summary>
        /// There are no comments for Maximum in the schema.
        /// </summary>
        public int? Maximum
        {
            get
            { 
                return _maximum;
            }
            set
            {
                // Nullable comparison treats null and 0 as different, so changing between them
                // marks the model as changed.
                _isChanged |= _maximum != value;
                _maximum = value;
            }
        }

        /// <summary>
        /// There are no comments for Minimum in the schema.
        /// </summary>
        public int? Minimum
        {
            get
            { 
                return _minimum;
            }
            set
            {
                // No check ties Minimum to Maximum; either may be null and Minimum may exceed
                // Maximum.
                _isChanged |= _minimum != value;
                _minimum = value;
            }
        }

        /// <summary>
        /// There are no comments for Stop in the schema.
        /// </summary>
        public short? Stop
        {
            get
            { 
                return _stop;
            }
            set
            {
                _isChanged |= _stop != value;
                _stop = value;
            }
        }

        /// <summary>
        /// There are no comments for Sale in the schema.
        /// </summary>
        public short? Sale
        {
            get
            { 
                return _sale;
            }
            set
            {
                _isChanged |= _sale != value;
                _sale = value;
            }
        }

        /// <summary>
        /// There are no comments for RefPrice in the schema.
        /// </summary>
        public decimal? RefPrice
        {
            get
            { 
                return _ref_price;
            }
            set
            {
                // Decimal equality ignores scale, so assigning 1.00 over 1.0 is not counted as a
                // change.
                _isChanged |= _ref_price != value;
                _ref_price = value;
            }
        }

        /// <summary>
        /// There are no comments for CreateTime in the schema.
        /// </summary>
        public DateTime? CreateTime
        {
            get
            { 
                return _create_time;
            }
            set
            {
                // DateTime equality compares ticks only, so the same ticks with a different Kind
                // do not mark a change.
                _isChanged |= _create_time != value;
                _create_time = value;
            }
        }

        /// <summary>
        /// There are no comments for MiniSale in the schema.
        /// </summary>
        public short? MiniSale
        {
            get
            { 
                return _mini_sale;
            }
            set
            {
                _isChanged |= _mini_sale != value;
                _mini_sale = value;
            }
        }

        /// <summary>
        /// There are no comments for MiniPrice in the schema.
        /// </summary>
        public decimal? MiniPrice
        {
            get
            { 
                return _mini_price;
            }
            set
            {
                _isChanged |= _mini_price != value;
                _mini_price = value;
            }
        }

        /// <summary>
        /// There are no comments for MiniInPrice in the schema.
        /// </summary>
        public decimal? MiniInPrice
        {
            get
            { 
                return _mini_in_price;
            }
            set
            {
                _isChanged |= _mini_in_price != value;
                _mini_in_price = value;
            }
        }

        /// <summary>
        /// There are no comments for MiniPriceConsult in the schema.
        /// </summary>
        public short? MiniPriceConsult
        {
            get
            { 
                return _mini_price_consult;
            }
            set
            {
                _isChanged |= _mini_price_consult != value;
                _mini_price_consult = value;
            }
        }

        /// <summary>
        /// There are no comments for Remark in the schema.
        /// </summary>
        public string Remark
        {
            get
            { 
                return _remark;
            }
            set
            {
                // Remark is the longest text field, at up to 512 characters.
                if (value != null && value.Length > 512)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }
                _isChanged |= _remark != value;
                _remark = value;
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
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
            }
        }

        /// <summary>
        /// There are no comments for Warehouse_Code in the schema.
        /// </summary>
        public string Warehouse_Code
        {
            get
            { 
                return _warehouse_Code;
            }
            set
            {
                // Unlike the other models' WarehouseCode, this property is named Warehouse_Code,
                // so code that binds by property name must use this exact name.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Warehouse_Code", value, value.ToString());
                }
                _isChanged |= _warehouse_Code != value;
                _warehouse_Code = value;
            }
        }

        /// <summary>
        /// There are no comments for SaleSize in the schema.
        /// </summary>
        public string SaleSize
        {
            get
            { 
                return _sale_size;
            }
            set
            {
                if (value != null && value.Length > 128)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for SaleSize", value, value.ToString());
                }
                _isChanged |= _sale_size != value;
                _sale_size = value;
            }
        }

        /// <summary>
        /// There are no comments for SaleByZero in the schema.
        /// </summary>
        public short? SaleByZero
        {
            get
            { 
                return _sale_byzero;
            }
            set
            {
                _isChanged |= _sale_byzero != value;
                _sale_byzero = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the object's properties have changed.
        /// </summary>
        public bool IsChanged
        {
            // This is read-only here; nothing in this class resets it, so an instance stays
            // changed for its whole life once marked.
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
        /// Marks the instance for deletion.
        /// </summary>
        public void MarkAsDeleted()
        {
            // Deletion also sets the changed flag, so a save pass that looks only at IsChanged
            // still picks up deleted instances.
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
            // With no == overload on this type, this is a reference check, so it short-circuits
            // only for the same instance.
            if (this == obj)
            {
                return true;
            }

            // The exact runtime type must match, so a subclass instance never equals a base-class
            // instance even when the Ids match.
            if (obj == null || obj.GetType() != GetType())
            {
                return false;
            }

            var p = (TWGoods)obj;
            if (p != null)
            {
                // Only Id is compared, so two instances with different field values but the same
                // Id are equal. Two instances with null Ids are also equal, because lifted ==
                // treats null == null as true.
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
            // Equal Ids give equal hashes, which keeps this consistent with Equals. A null Id
            // hashes to 0, so every unsaved instance hashes to 0.
            int hash = 57;
            // This is 1539 * Id.GetHashCode(). For example, Id 2 hashes to 2 and gives 3078. The
            // product wraps silently on overflow in the default unchecked context.
            hash = 27 * hash * Id.GetHashCode();
            return hash;
        }

    }

}
