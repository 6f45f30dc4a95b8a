/*
 * Holds one cashier shift: its code, name, start and end times kept as text, a remark, audit
 * fields, and the store and hotel codes it belongs to. Every setter ORs the inequality of old and
 * new value into _isChanged, so the flag stays true once any property really changes. String
 * setters reject values longer than their limit before storing. MarkAsDeleted sets both flags.
 * Unlike the store model, this class derives from no base type and raises no property
 * notifications.
 */
using System;

namespace ALMERO.SvcModel.Dining
{
    /// <summary>
    /// 收银班次
    /// </summary>
    [Serializable]
    public sealed class CashierShiftModel
    {
        /// <summary>
        /// Every field is set to null, which is also its default, so a new instance has all
        /// properties null and IsChanged false.
        /// </summary>
        public CashierShiftModel()
        {
            _id = null;
            _cashier_shift_code = null;
            _cashier_shift_name = null;
            _begin_time = null;
            _end_time = null;
            _remark = null;
            _creater = null;
            _create_time = null;
            _modifier = null;
            _update_time = null;
            _site_code = null;
            _hotel_code = null;
        }
        public long? Id
        {
            get { return _id; }
            set { _isChanged |= _id != value; _id = value; }
        }
        public string CashierShiftCode
        {
            get { return _cashier_shift_code; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 32)
                {
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for CashierShiftCode", (object)value, value.ToString());
                }
                _isChanged |= _cashier_shift_code != value; _cashier_shift_code = value;
            }
        }
        public string CashierShiftName
        {
            get { return _cashier_shift_name; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 64)
                {
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for CashierShiftName", (object)value, value.ToString());
                }
                _isChanged |= _cashier_shift_name != value; _cashier_shift_name = value;
            }
        }
        public string BeginTime
        {
            get { return _begin_time; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 32)
                {
                     // The check comes before the assignment: 32 characters pass, 33 throw and
                     // leave both the old code and the change flag untouched.
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for BeginTime", (object)value, value.ToString());
                }
                _isChanged |= _begin_time != value; _begin_time = value;
            }
        }
        public string EndTime
        {
            // Times are plain text up to 32 characters and are never parsed, so "25:99" is stored.
            // Nothing compares BeginTime with EndTime, so a shift crossing midnight or a reversed
            // pair is accepted.
            get { return _end_time; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 32)
                {
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for EndTime", (object)value, value.ToString());
                }
                _isChanged |= _end_time != value; _end_time = value;
            }
        }
        public string Remark
        {
            get { return _remark; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 512)
                {
                     // Remark allows up to 512 characters; null and empty strings pass.
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for Remark", (object)value, value.ToString());
                }
                _isChanged |= _remark != value; _remark = value;
            }
        }
        public string Creater
        {
            get { return _creater; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 32)
                {
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for Creater", (object)value, value.ToString());
                }
                _isChanged |= _creater != value; _creater = value;
            }
        }
        public DateTime? CreateTime
        {
            get { return _create_time; }
            // Nullable comparison counts null to a date, or a date to null, as a change; the same
            // date again does not.
            set { _isChanged |= _create_time != value; _create_time = value; }
        }
        public string Modifier
        {
            get { return _modifier; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 32)
                {
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for Modifier", (object)value, value.ToString());
                }
                _isChanged |= _modifier != value; _modifier = value;
            }
        }
        public DateTime? UpdateTime
        {
            get { return _update_time; }
            set { _isChanged |= _update_time != value; _update_time = value; }
        }
        public string SiteCode
        {
            get { return _site_code; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 32)
                {
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for SiteCode", (object)value, value.ToString());
                }
                // SiteCode and HotelCode share the inclusive 32-character limit and are checked
                // independently.
                _isChanged |= _site_code != value; _site_code = value;
            }
        }
        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 32)
                {
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for HotelCode", (object)value, value.ToString());
                }
                _isChanged |= _hotel_code != value; _hotel_code = value;
            }
        }
        /// <summary>
        /// Reads the sticky flag: true after any differing assignment or MarkAsDeleted, with no
        /// member that resets it.
        /// </summary>
        public bool IsChanged { get { return _isChanged; } }
        public bool IsDeleted { get { return _isDeleted; } }
        /// <summary>
        /// Sets both flags together; no member clears _isDeleted afterwards.
        /// </summary>
        public void MarkAsDeleted() { _isDeleted = true; _isChanged = true; }

        #region private

        private bool _isChanged;
        private bool _isDeleted;

        private System.Nullable<long> _id;
        private string _cashier_shift_code;
        private string _cashier_shift_name;
        private string _begin_time;
        private string _end_time;
        private string _remark;
        private string _creater;
        private System.Nullable<System.DateTime> _create_time;
        private string _modifier;
        private System.Nullable<System.DateTime> _update_time;
        private string _site_code;
        private string _hotel_code;
        #endregion
    }
}
