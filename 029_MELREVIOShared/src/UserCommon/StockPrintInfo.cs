/*
 * Holds one stock receipt-printer setting, a Source string of at most 32 characters, and records
 * in private flags whether it was changed or marked deleted. StockUsers keeps the shared instance
 * of it.
 */
using System;

namespace MELREVIO.Shared.UserCommon {
    [Serializable]
    public sealed class StockPrintInfo {

        /// <summary>
        /// Three states: null means the value was never touched, and true means a new value was
        /// assigned or the entity was marked deleted.
        /// </summary>
        private Nullable<bool> _isChanged;
        private Nullable<bool> _isDeleted;
        private string _source;

        public StockPrintInfo() {
            this._source = null;
        }

        public string Source {
            get { return this._source; }
            set {
                // Null is allowed and skips the length check. A 33-character value throws, and
                // neither the stored value nor the flags change.
                if (((value != null)
                            && (value.Length > 32))) {
                    throw new ArgumentOutOfRangeException("Invalid value for Source", value, value.ToString());
                }
                // Assigning a different value sets the flag to true. Assigning the same value
                // keeps the old flag, so a flag that is true is never cleared here. For example,
                // null then "A" gives true, and "A" again leaves it true.
                this._isChanged = ((this._source != value)
                            ? true : this._isChanged);
                this._source = value;
            }
        }

        /// <summary>
        /// Use to set the entity to deleted.
        /// </summary>
        public void MarkAsDeleted() {
            this._isDeleted = true;
            this._isChanged = true;
        }
    }
}
