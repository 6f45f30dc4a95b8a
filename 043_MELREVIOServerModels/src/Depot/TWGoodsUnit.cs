/*
 * Holds a unit of measure as a code and a title with validated lengths. Edits are tracked in a
 * sticky dirty flag, and MarkAsDeleted sets a one-way deleted flag. Equals and GetHashCode use the
 * Id alone, so two null-Id units compare equal and both hash to 0.
 */
using System;

namespace MELREVIO.Server.Models.Depot
{
    [Serializable]
    public sealed class TWGoodsUnit
    {
        private bool _isChanged = false;
        private bool _isDeleted = false;
        private long? _id = null;
        private string _unit_code = null;
        private string _unit_title = null;
        public long? Id { get { return _id; } set { _isChanged |= _id != value; _id = value; } }
        public string UnitCode {
            get { return _unit_code; }
            set
            {
                if (value != null && value.Length > 32) throw new System.ArgumentOutOfRangeException("Invalid value for UnitCode", value, value.ToString());
                _isChanged |= _unit_code != value; _unit_code = value;
            }
        }
        public string UnitTitle {
            get { return _unit_title; }
            set
            {
                // Titles allow up to 128 characters, four times the 32-character code limit.
                // Longer input throws before any state changes.
                if (value != null && value.Length > 128) throw new System.ArgumentOutOfRangeException("Invalid value for UnitTitle", value, value.ToString());
                _isChanged |= _unit_title != value; _unit_title = value;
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

            // A null argument or an object of a different runtime type returns false.
            if (obj == null || obj.GetType() != GetType())
                return false;

            TWGoodsUnit other = obj as TWGoodsUnit;

            if (other != null)
            {
                return _id == other.Id;
            }

            return false;
        }
        public override int GetHashCode()
        {
            int hash = 57;
            // Id 3 hashes to 27 * 57 * 3 = 4617.
            hash = 27 * hash * _id.GetHashCode();
            return hash;
        }
    }
}
