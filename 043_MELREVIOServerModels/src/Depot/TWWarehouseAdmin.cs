/*
 * Records which user administers which warehouse, pairing a user code with a warehouse code under
 * a nullable Id. Its setters enforce a 32-character limit on both codes and set a sticky change
 * flag only when a value actually differs. MarkAsDeleted raises both the deleted and changed
 * flags, and equality and hashing use Id alone.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Depot
{
    /// <summary>
    /// 库房管理员
    /// </summary>
    [Serializable]
    public sealed class TWWarehouseAdmin
    {
        /// <summary>
        /// Stays true once set; no member of this class resets it.
        /// </summary>
        private bool _isChanged = false;
        private bool _isDeleted = false;
        private long? _id = null;
        private string _user_code = null;
        private string _warehouse_code = null;

        public long? Id
        {
            get
            {
                return _id;
            }
            set
            {
                _isChanged = _isChanged || !(_id == value);
                _id = value;
            }
        }

        public string UserCode
        {
            get
            {
                return _user_code;
            }
            set
            {
                // Null is allowed; a 32-character code passes, while a 33-character one throws and
                // leaves the stored code and the flag unchanged.
                if ((value != null) && (value.Length > 32))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for UserCode", value, value.ToString());
                }

                _isChanged = _isChanged || (_user_code != value);
                _user_code = value;
            }
        }

        /// <summary>
        ///  库房编码
        /// </summary>
        public string WarehouseCode
        {
            get
            {
                return _warehouse_code;
            }
            set
            {
                if ((value != null) && (value.Length > 32))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for WarehouseCode", value, value.ToString());
                }

                _isChanged = _isChanged || (_warehouse_code != value);
                _warehouse_code = value;
            }
        }

        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }
            // Because the class is sealed, this exact-type test only rejects objects of other
            // types, never subclasses.
            if (obj == null || obj.GetType() != this.GetType())
            {
                return false; // 这行代码避免了与子类的比较
            }
            TWWarehouseAdmin tw_warehouse_admin = (TWWarehouseAdmin)obj;
            // Two admin links with the same Id count as equal even if their user or warehouse
            // codes differ, and two null Ids also compare equal.
            if (tw_warehouse_admin != null && _id == tw_warehouse_admin.Id)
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
            // Equal Ids give equal hashes, which keeps this consistent with Equals; a null Id
            // yields 0.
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

        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
