/*
 * Holds one goods-out record as a serializable object whose setters both validate and track edits.
 * Each setter compares the new value with the stored one and ORs the result into a shared dirty
 * flag. IsChanged therefore becomes true on the first real change and stays true, because nothing
 * in the class clears it. String setters reject over-long input before touching any state.
 * MarkAsDeleted flags the record for removal, and Equals and GetHashCode both rest on Id alone.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Depot
{
    [Serializable]
    public class TWGoodsOut : BaseViewModel
    {
        /// <summary>
        /// Sticky dirty flag shared by every setter and by MarkAsDeleted. It can only be read
        /// through IsChanged, and this class offers no way to reset it.
        /// </summary>
        private bool _isChanged = false;
        /// <summary>
        /// Set only by MarkAsDeleted.
        /// </summary>
        private bool _isDeleted = false;
        private long? _id = null;
        private string _out_code = null;
        private DateTime? _out_time = null;
        private decimal? _out_price = null;
        private string _operator = null;
        private string _out_warehouse_code = null;
        private string _out_type = null;
        private string _remark = null;
        private string _hotel_code = null;
        private string _dept_code = null;
        private short? _type = null;
        private short? _state = null;
        private DateTime? _where_begintime = null;
        private DateTime? _where_endtime = null;
        private string _creater = null;
        private string _supplier_code = null;
        private decimal? _rebate = null;

        public long? Id
        {
            get { return _id; }
            // The |= keeps an earlier change recorded: setting Id from 3 to 4 and then back to 3
            // still leaves IsChanged true.
            set { _isChanged |= _id != value; _id = value; }
        }
        public string OutCode
        {
            get { return _out_code; }
            set
            {
                // Null and empty strings pass. A 33-character code throws
                // ArgumentOutOfRangeException before the assignment, so the field and the dirty
                // flag both stay as they were.
                if (value != null && value.Length > 32) throw new System.ArgumentOutOfRangeException("Invalid value for OutCode", value, value.ToString());
                _isChanged |= _out_code != value; _out_code = value;
            }
        }
        public DateTime? OutTime
        {
            get { return _out_time; }
            set { _isChanged |= _out_time != value; _out_time = value; }
        }
        public decimal? OutPrice
        {
            get { return _out_price; }
            set { _isChanged |= _out_price != value; _out_price = value; }
        }
        public string Operator
        {
            get { return _operator; }
            set
            {
                if (value != null && value.Length > 64) throw new System.ArgumentOutOfRangeException("Invalid value for Operator", value, value.ToString());
                _isChanged |= _operator != value; _operator = value;
            }
        }
        public string OutWarehouseCode
        {
            get { return _out_warehouse_code; }
            set
            {
                if (value != null && value.Length > 32) throw new System.ArgumentOutOfRangeException("Invalid value for OutWarehouseCode", value, value.ToString());
                _isChanged |= _out_warehouse_code != value; _out_warehouse_code = value;
            }
        }
        public string OutType
        {
            get { return _out_type; }
            set
            {
                if (value != null && value.Length > 32) throw new System.ArgumentOutOfRangeException("Invalid value for OutType", value, value.ToString());
                _isChanged |= _out_type != value; _out_type = value;
            }
        }
        public string Remark
        {
            get { return _remark; }
            set
            {
                // Remark allows up to 512 characters, unlike the 32- and 64-character limits on
                // the code and name fields.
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
        public string DeptCode
        {
            get { return _dept_code; }
            set
            {
                if (value != null && value.Length > 32) throw new System.ArgumentOutOfRangeException("Invalid value for DeptCode", value, value.ToString());
                _isChanged |= _dept_code != value; _dept_code = value;
            }
        }
        public short? Type
        {
            get { return _type; }
            set { _isChanged |= _type != value; _type = value; }
        }
        public short? State
        {
            get { return _state; }
            set { _isChanged |= _state != value; _state = value; }
        }
        public bool IsChanged
        {
            get { return _isChanged; }
        }
        public bool IsDeleted
        {
            get { return _isDeleted; }
        }
        /// <summary>
        /// The two Where properties carry no validation, so a begin time later than the end time is
        /// accepted. Like every other setter, they still mark the record changed.
        /// </summary>
        public DateTime? WhereBeginTime
        {
            get { return _where_begintime; }
            set { _isChanged |= _where_begintime != value; _where_begintime = value; }
        }
        public DateTime? WhereEndTime
        {
            get { return _where_endtime; }
            set { _isChanged |= _where_endtime != value; _where_endtime = value; }
        }
        public string Creater
        {
            get { return _creater; }
            set
            {
                if (value != null && value.Length > 64) throw new System.ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
                _isChanged |= _creater != value; _creater = value;
            }
        }
        public string SupplierCode
        {
            get { return _supplier_code; }
            set
            {
                if (value != null && value.Length > 32) throw new System.ArgumentOutOfRangeException("Invalid value for SupplierCode", value, value.ToString());
                _isChanged |= _supplier_code != value; _supplier_code = value;
            }
        }
        public decimal? Rebate
        {
            get { return _rebate; }
            set { _isChanged |= _rebate != value; _rebate = value; }
        }

        /// <summary>
        /// Sets both flags together, so a deleted record also reports IsChanged. Nothing in the
        /// class undoes the deletion.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }

        public override bool Equals(object obj)
        {
            // Same-instance shortcut.
            if (this == obj)
                return true;
            // The runtime types must match exactly, so an instance of a derived type never equals
            // a TWGoodsOut, even with the same Id.
            if (obj == null || obj.GetType() != GetType())
                return false;

            TWGoodsOut other = (TWGoodsOut)obj;

            if (other != null)
            {
                // Compares Id only, using lifted nullable equality. Two records with null Id are
                // equal, a null Id and 7 are not, and all other fields are ignored.
                return _id == other.Id;
            }

            return false;
        }

        public override int GetHashCode()
        {
            int hash = 57;
            // Only Id feeds the hash, which keeps it consistent with Equals. For Id 5 the hash is
            // 27 * 57 * 5 = 7695. A null Id hashes to 0, because Nullable.GetHashCode returns 0
            // when there is no value, so every record without an Id gets the same hash.
            hash = 27 * hash * _id.GetHashCode();
            return hash;
        }
    }
}
