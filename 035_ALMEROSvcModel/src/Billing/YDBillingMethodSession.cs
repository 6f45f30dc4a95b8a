/*
 * Holds one billing-method session record and tracks whether it was modified or marked deleted.
 * Each setter ORs "new differs from stored" into the change flag, so the first real change sets it
 * and nothing here clears it. Assigning the current value, including null over null, leaves the
 * flag as it was.
 */
using System;

namespace ALMERO.SvcModel.Billing
{
    [Serializable]
    public sealed class YDBillingMethodSession
    {
        #region Properties

        private bool _isChanged;

        public bool IsChanged { get { return _isChanged; } }

        private bool _isDeleted;

        public bool IsDeleted { get { return _isDeleted; } }


        private Int64? _id = null;
        public Int64? ID
        {
            get { return _id; }
            // Nullable comparison is lifted: null to 5 counts as a change, but null to null does
            // not.
            set { _isChanged |= (_id != value); _id = value; }
        }

        private string _session_code = null;
        public string SessionCode
        {
            get { return _session_code; }
            set
            {
                // Null is accepted; a 33-character code throws before assignment, so the field and
                // change flag stay as they were.
                if (null != value && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for SessionCode", value, value.ToString());
                _isChanged |= (_session_code != value); _session_code = value;
            }
        }

        private string _billing_method_code = null;
        public string BillingMethodCode
        {
            get { return _billing_method_code; }
            set
            {
                if (null != value && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for BillingMethodCode", value, value.ToString());
                _isChanged |= (_billing_method_code != value); _billing_method_code = value;
            }
        }

        private int? _begin_time = null;
        public int? BeginTime
        {
            get { return _begin_time; }
            set { _isChanged |= (_begin_time != value); _begin_time = value; }
        }

        private int? _end_time = null;
        public int? EndTime
        {
            get { return _end_time; }
            set { _isChanged |= (_end_time != value); _end_time = value; }
        }

        private int? _money = null;
        public int? Money
        {
            get { return _money; }
            set { _isChanged |= (_money != value); _money = value; }
        }


        #endregion

        /// <summary>
        /// Raises the change flag too, so a deleted record reports a change even if no field was
        /// set.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
