/*
 * Holds the header of one inventory record: its code, time, operator, warehouse, remark and hotel
 * code. Each setter compares the old and new values into a sticky dirty flag. The string setters
 * throw ArgumentOutOfRangeException on over-long input before changing anything. MarkAsDeleted
 * sets both flags with no way back, and Equals and GetHashCode use only Id.
 */
using System;

namespace MELREVIO.Server.Models.Depot
{
    [Serializable]
    public sealed class TWInventory
    {
        private bool _isChanged = false;
        private bool _isDeleted = false;
        private long? _id = null;
        private string _inve_code = null;
        private DateTime? _inve_time = null;
        private string _inve_oper = null;
        private string _inve_warehouse_code = null;
        private string _remark = null;
        private string _hotel_code = null;

        /// <summary>
        /// Setting Id to the value it already holds leaves IsChanged as it was; the |= never turns
        /// the flag back to false.
        /// </summary>
        public long? Id { get { return _id; } set { _isChanged |= _id != value; _id = value; } }
        public string InveCode {
            get { return _inve_code; }
            set
            {
                if (value != null && value.Length > 32) throw new System.ArgumentOutOfRangeException("Invalid value for InveCode", value, value.ToString());
                _isChanged |= _inve_code != value; _inve_code = value;
            }
        }
        /// <summary>
        /// InveTime accepts any DateTime, including null, with no range check.
        /// </summary>
        public DateTime? InveTime { get { return _inve_time; } set { _isChanged |= _inve_time != value; _inve_time = value; } }
        public string InveOper {
            get { return _inve_oper; }
            set
            {
                // InveOper is limited to 32 characters, while the Operator and Creater fields of
                // the goods-out record allow 64.
                if (value != null && value.Length > 32) throw new System.ArgumentOutOfRangeException("Invalid value for InveOper", value, value.ToString());
                _isChanged |= _inve_oper != value; _inve_oper = value;
            }
        }
        public string InveWarehouseCode {
            get { return _inve_warehouse_code; }
            set
            {
                if (value != null && value.Length > 32) throw new System.ArgumentOutOfRangeException("Invalid value for InveWarehouseCode", value, value.ToString());
                _isChanged |= _inve_warehouse_code != value; _inve_warehouse_code = value;
            }
        }
        public string Remark {
            get { return _remark; }
            set
            {
                if (value != null && value.Length > 512) throw new System.ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                _isChanged |= _remark != value; _remark = value;
            }
        }
        public string HotelCode {
            get { return _hotel_code; }
            set
            {
                // The check runs before both assignments, so a rejected value never marks the
                // record changed.
                if (value != null && value.Length > 32)
                    throw new System.ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
            }
        }
        public bool IsChanged { get { return _isChanged; } }
        public bool IsDeleted { get { return _isDeleted; } }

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

            TWInventory other = obj as TWInventory;

            if (other != null)
            {
                // Two records with the same Id are equal even if every other field differs, and
                // two null-Id records are equal as well.
                return _id == other.Id;
            }

            return false;
        }
        public override int GetHashCode()
        {
            int hash = 57;
            // Id 1 gives 27 * 57 * 1 = 1539, and a null Id gives 0.
            hash = 27 * hash * _id.GetHashCode();
            return hash;
        }
    }
}
