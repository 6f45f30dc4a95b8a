/*
 * Holds one reason entry: a type code, detail text and a short number, the store and hotel codes
 * it belongs to, audit fields, and extra fields such as SiteName and IsShowTool. It uses the same
 * sticky dirty tracking as the other models: each setter ORs the inequality of old and new value
 * into _isChanged, and MarkAsDeleted sets both flags. Most string setters throw
 * ArgumentOutOfRangeException above their limit before storing. WhereSietCode is the only string
 * stored without a check.
 */
using System;

namespace ALMERO.SvcModel.Dining
{
    [Serializable]
    public sealed class ReasonRemarkModel
    {
        /// <summary>
        /// Sets _isChanged to false explicitly; _isShowTool and _isDeleted keep their default false
        /// because they are not assigned here.
        /// </summary>
        public ReasonRemarkModel()
        {
            _id = null;
            _reason_type_code = null;
            _reason_details = null;
            _creater = null;
            _create_time = null;
            _modifier = null;
            _update_time = null;
            _site_code = null;
            _hotel_code = null;
            _isChanged = false;
            _reasonNumber = null;
            _whereSietCode = null;
            _site_name = null;
        }

        public bool IsShowTool
        {
            get { return _isShowTool; }
            // This flag is tracked like the data fields, so flipping it to true and back to false
            // still leaves IsChanged true.
            set { _isChanged |= _isShowTool != value; _isShowTool = value; }
        }

        public string SiteName
        {
            get { return _site_name; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 64)
                {
                    throw new System.ArgumentOutOfRangeException(
                               "Invalid value for SiteName", (object)value, value.ToString());
                }
                _isChanged |= _site_name != value; _site_name = value;
            }
        }

        public string WhereSietCode
        {
            get { return _whereSietCode; }
            // This setter has no length check, so a string of any length is stored.
            set { _isChanged |= _whereSietCode != value; _whereSietCode = value; }
        }

        public long? Id
        {
            get { return _id; }
            set { _isChanged |= _id != value; _id = value; }
        }
        public string ReasonTypeCode
        {
            get { return _reason_type_code; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 1024)
                {
                     // ReasonTypeCode allows up to 1024 characters, more than ReasonDetails
                     // allows.
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for ReasonTypeCode", (object)value, value.ToString());
                }
                _isChanged |= _reason_type_code != value; _reason_type_code = value;
            }
        }
        public string ReasonDetails
        {
            get { return _reason_details; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 512)
                {
                     // Limit is 512 characters: 512 pass, 513 throw and leave the old details in
                     // place.
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for ReasonDetails", (object)value, value.ToString());
                }
                _isChanged |= _reason_details != value; _reason_details = value;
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
        /// <summary>
        /// 门店编号
        /// </summary>
        public string SiteCode
        {
            get { return _site_code; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 32)
                {
                     // Inclusive 32-character limit, the same as HotelCode below.
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for SiteCode", (object)value, value.ToString());
                }
                _isChanged |= _site_code != value; _site_code = value;
            }
        }
        /// <summary>
        /// 酒店编号
        /// </summary>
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
        public string ReasonNumber
        {
            get { return _reasonNumber; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 3)
                {
                     // At most 3 characters: "007" and "" pass, "1000" throws. The value is kept
                     // as text, so leading zeros survive.
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for ReasonNumber", (object)value, value.ToString());
                }
                _isChanged |= _reasonNumber != value; _reasonNumber = value;
            }
        }
        /// <summary>
        /// True once any property really changed or MarkAsDeleted ran; nothing here resets it.
        /// </summary>
        public bool IsChanged { get { return _isChanged; } }
        public bool IsDeleted { get { return _isDeleted; } }
        /// <summary>
        /// Sets both flags; the audit fields such as UpdateTime are not touched.
        /// </summary>
        public void MarkAsDeleted() { _isDeleted = true; _isChanged = true; }

        #region private


        private bool _isChanged;
        private bool _isDeleted;

        private System.Nullable<long> _id;
        private string _reason_type_code;
        private string _reason_details;
        private string _creater;
        private System.Nullable<System.DateTime> _create_time;
        private string _modifier;
        private System.Nullable<System.DateTime> _update_time;
        private string _site_code;
        private string _hotel_code;
        private bool _isShowTool;
        private string _reasonNumber;
        private string _whereSietCode;
        private string _site_name;
        #endregion
    }
}
