/*
 * Holds one warehouse record and tracks whether it has been edited or flagged for removal. Each
 * setter compares the incoming value with the stored one and sets a sticky change flag only when
 * they differ, while the three string setters first reject values over their length limits.
 * MarkAsDeleted raises both flags at once, so a caller reading IsChanged also sees deletions.
 * Equality and hashing rest on Id alone, so two instances with the same Id act as one key in sets
 * and dictionaries.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Depot
{
    [Serializable]
    public class TWWarehouse : BaseViewModel
    {
        /// <summary>
        /// Sticky: once any setter or MarkAsDeleted sets it, nothing in this class clears it again.
        /// </summary>
        private bool _isChanged = false;
        private bool _isDeleted = false;
        private long? _id = null;
        private string _warehouse_code = null;
        private string _warehouse_title = null;
        private short? _stop = null;
        private short? _temp = null;
        private string _hotel_code = null;
        private DateTime? _create_time = null;

        public long? Id
        {
            get
            {
                return _id;
            }
            set
            {
                // Lifted equality on long? treats null and null as equal, so assigning null to a
                // null Id leaves the flag as it was, while changing 5 to 6 sets it.
                _isChanged = _isChanged || !(_id == value);
                _id = value;
            }
        }

        public string WarehouseCode
        {
            get
            {
                return _warehouse_code;
            }
            set
            {
                // Null passes; a 32-character code is accepted and a 33-character one throws
                // before the field or the flag changes.
                if ((value != null) && (value.Length > 32))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for WarehouseCode", value, value.ToString());
                }

                _isChanged = _isChanged || (_warehouse_code != value);
                _warehouse_code = value;
            }
        }

        public string WarehouseTitle
        {
            get
            {
                return _warehouse_title;
            }
            set
            {
                if ((value != null) && (value.Length > 128))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for WarehouseTitle", value, value.ToString());
                }

                _isChanged = _isChanged || (_warehouse_title != value);
                _warehouse_title = value;
            }
        }

        public short? Stop
        {
            get
            {
                return _stop;
            }
            set
            {
                // Both sides are widened to int? before comparing, which gives the same result as
                // comparing the short? values directly: null equals only null.
                _isChanged = _isChanged || !((int?)_stop == (int?)value);
                _stop = value;
            }
        }

        public short? Temp
        {
            get
            {
                return _temp;
            }
            set
            {
                _isChanged = _isChanged || !((int?)_temp == (int?)value);
                _temp = value;
            }
        }

        public string HotelCode
        {
            get
            {
                return _hotel_code;
            }
            set
            {
                if ((value != null) && (value.Length > 32))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }

                _isChanged = _isChanged || (_hotel_code != value);
                _hotel_code = value;
            }
        }

        public DateTime? CreateTime
        {
            get
            {
                return _create_time;
            }
            set
            {
                _isChanged = _isChanged || !(_create_time == value);
                _create_time = value;
            }
        }

        /// <summary>
        /// Identity rests on Id alone: two warehouses with Id 7 but different titles are equal, and
        /// two with a null Id are equal as well.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }
            if (obj == null || obj.GetType() != this.GetType())
            {
                return false; // 这行代码避免了与子类的比较
            }
            TWWarehouse tw_warehouse = (TWWarehouse)obj;
            if (tw_warehouse != null && _id == tw_warehouse.Id)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public override int GetHashCode()
        {
            int hc = 57;
            // Equal Ids give equal hashes, as Equals requires; with Id 3 this is 27 * 57 * 3 =
            // 4617, and a null Id hashes to 0, so hc becomes 0.
            hc = 27 * hc * _id.GetHashCode();
            return hc;
        }

        public bool IsChanged
        {
            get
            {
                return _isChanged;
            }
        }

        public bool IsDeleted
        {
            get
            {
                return _isDeleted;
            }
        }

        /// <summary>
        /// Only flags the record; the field values stay as they are for whatever later reads
        /// IsDeleted.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
