/*
 * Holds the stock position of one goods item in a warehouse: its quantity, total amount, codes and
 * several short-valued fields. Every setter except WhereGoodsTitleSpell feeds a sticky dirty flag,
 * and the length-checked setters throw before changing anything. The class is sealed and has no
 * base type, so it raises no property notifications. MarkAsDeleted sets both flags, and Equals and
 * GetHashCode compare Id only.
 */
using System;

namespace MELREVIO.Server.Models.Depot
{
    [Serializable]
    public sealed class TWGoodsStore
    {
        /// <summary>
        /// Starts false and only ever turns true, through the setters or MarkAsDeleted. There is no
        /// public way to reset it.
        /// </summary>
        private bool _isChanged = false;
        private bool _isDeleted = false;
        private long? _id = null;
        private string _goods_code = null;
        private double? _store_num = null;
        private decimal? _total_amount = null;
        private string _warehouse_code = null;
        private string _remark = null;
        private string _hotel_code = null;
        private string _where_goods_title_spell = null;
        /// <summary>
        /// These values are nullable shorts whose setters accept any value, including negatives,
        /// with no range check.
        /// </summary>
        private short? _mini_sale = null;
        private short? _sale = null;
        private short? _stop = null;

        private string _categorie = null;
        private Int16? is_minibar_warehouse = null;
        private string _sale_size = null;
        private Int16? _sale_byzero = null;
        private string _cate_code = null;

        public string CateCode
        {
            get { return _cate_code; }
            // CateCode has no length check, unlike Categorie and the other code fields.
            set { _isChanged |= _cate_code != value; _cate_code = value; }
        }

        public Int16? IsMinibarWarehouse
        {
            get { return is_minibar_warehouse; }
            set { _isChanged |= is_minibar_warehouse != value; is_minibar_warehouse = value; }
        }

        public short? Sale
        {
            get { return _sale; }
            set { _isChanged |= _sale != value; _sale = value; }
        }

        public short? MiniSale
        {
            get { return _mini_sale; }
            set { _isChanged |= _mini_sale != value; _mini_sale = value; }
        }

        public short? Stop
        {
            get { return _stop; }
            set { _isChanged |= _stop != value; _stop = value; }
        }
        public long? Id
        {
            get { return _id; }
            set { _isChanged |= _id != value; _id = value; }
        }
        public string GoodsCode
        {
            get { return _goods_code; }
            set
            {
                if (value != null && value.Length > 32) throw new System.ArgumentOutOfRangeException("Invalid value for GoodsCode", value, value.ToString());
                _isChanged |= _goods_code != value; _goods_code = value;
            }
        }

        public string Categorie
        {
            get { return _categorie; }
            set
            {
                if (value != null && value.Length > 32) throw new System.ArgumentOutOfRangeException("Invalid value for Categorie", value, value.ToString());
                _isChanged |= _categorie != value; _categorie = value;
            }
        }

        public double? StoreNum
        {
            get { return _store_num; }
            // StoreNum is a double and TotalAmount a decimal. They are set independently, and
            // nothing here keeps them consistent.
            set { _isChanged |= _store_num != value; _store_num = value; }
        }
        public decimal? TotalAmount
        {
            get { return _total_amount; }
            set { _isChanged |= _total_amount != value; _total_amount = value; }
        }
        public string WarehouseCode
        {
            get { return _warehouse_code; }
            set
            {
                if (value != null && value.Length > 32) throw new System.ArgumentOutOfRangeException("Invalid value for WarehouseCode", value, value.ToString());
                _isChanged |= _warehouse_code != value; _warehouse_code = value;
            }
        }

        public string Remark
        {
            get { return _remark; }
            set
            {
                if (value != null && value.Length > 512) throw new System.ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                _isChanged |= _remark != value; _remark = value;
            }
        }
        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                if (value != null && value.Length > 32) throw new System.ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                _isChanged |= _hotel_code != value; _hotel_code = value;
            }
        }

        public bool IsChanged
        {
            get { return _isChanged; }
        }
        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        public string WhereGoodsTitleSpell
        {
            get { return _where_goods_title_spell; }
            // Set without touching the dirty flag, so changing only this property leaves IsChanged
            // false.
            set { _where_goods_title_spell = value; }
        }
        public string SaleSize
        {
            get { return _sale_size; }
            set
            {
                // Same 32-character limit as the code fields: a 33-character value throws and
                // leaves the stored size unchanged.
                if (value != null && value.Length > 32) throw new System.ArgumentOutOfRangeException("Invalid value for Categorie", value, value.ToString());

                _isChanged |= _sale_size != value; _sale_size = value;
            }
        }
        public Int16? SaleByZero
        {
            get { return _sale_byzero; }
            set { _isChanged |= _sale_byzero != value; _sale_byzero = value; }
        }
        /// <summary>
        /// Deletion also sets IsChanged, and the class offers no way to reverse either flag.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }

        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;

            if (obj == null || obj.GetType() != GetType())
                return false;

            TWGoodsStore other = obj as TWGoodsStore;

            if (other != null)
            {
                // Records with a null Id all equal each other, and the stock figures and codes
                // take no part in the comparison.
                return _id == other.Id;
            }

            return false;
        }
        public override int GetHashCode()
        {
            int hash = 57;
            // Id 10 hashes to 27 * 57 * 10 = 15390. A null Id gives 0, which matches Equals
            // treating all null-Id records as equal.
            hash = 27 * hash * _id.GetHashCode();
            return hash;
        }
    }
}
