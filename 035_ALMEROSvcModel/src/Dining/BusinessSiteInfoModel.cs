/*
 * Holds one store's record as private fields behind public properties that track edits. Every
 * setter compares the incoming value with the stored one and ORs the result into _isChanged. The
 * flag therefore turns true on the first real change, and no member of this class turns it back to
 * false. String setters first reject values longer than their own limit with
 * ArgumentOutOfRangeException, which leaves the old value and the flag untouched. MarkAsDeleted
 * raises a separate deletion flag. The constructor fills fields directly, so a new instance starts
 * with IsChanged false.
 */
using System;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Server.Models;

namespace ALMERO.SvcModel.Dining
{
    /// <summary>
    /// 门店信息
    /// </summary>
    [Serializable]
    public sealed class BusinessSiteInfoModel : BaseViewModel
    {
        /// <summary>
        /// Assigns fields instead of properties, so building the object does not count as a change.
        /// Most fields get null, which equals their default anyway. The exceptions are _is_delete =
        /// 0, _state = 1 and three bools set to false, so a fresh IsSelected reads false, not null.
        /// </summary>
        public BusinessSiteInfoModel()
        {
            _id = null;
            _site_code = null;
            _site_name = null;
            _register_state = null;
            _tel = null;
            _business_time = null;
            _linkman = null;
            _linkman_mobile = null;
            _email = null;
            _reserve_tel = null;
            _address = null;
            _abstract = null;
            _log_byte = null;
            _photo_byte = null;
            _log = null;
            _photo = null;
            _create_time = null;
            _creater = null;
            _modifier = null;
            _update_time = null;
            _is_delete = 0;
            _delete_time = null;
            _hotel_code = null;
            _qly_hotel_code = null;
            _regcode = null;
            _name = null;
            _use_date = null;
            _client_num = null;
            _version_type = null;
            _htel = null;
            _state = 1;
            _user_id = null;
            _isSelected = false;
            _isEnableds = false;
            _is_prefix = null;
            _wx_order_type = null;
            _image_name = null;
            _is_checked = false;
        }
        /// <summary>
        /// 状态 -1注销1营业中/试运行中 2暂停营业/暂停试运行
        /// </summary>
        public short? State
        {
             get { return _state; }
             // Any short is accepted; the codes listed in the summary are not checked here, so 5
             // is stored as readily as 1. The nullable comparison counts null to 1 as a change but
             // null to null as none.
             set { _isChanged |= _state != value; _state = value; }
        }
        /// <summary>
        /// 线上预订方式
        /// </summary>
        public short? WxOrderType
        {
            get { return _wx_order_type; }
            set { _isChanged |= _wx_order_type != value; _wx_order_type = value; }
        }
        /// <summary>
        /// 自动取号
        /// </summary>
        public bool? IsChecked
        {
            get { return _is_checked; }
            // This is the only setter in the class that calls RaisePropertyChanged, and it calls
            // it even when the value did not change. Every other property here updates silently.
            set { _isChanged |= _is_checked != value; _is_checked = value; RaisePropertyChanged("IsChecked"); }
        }
        public string IsPrefix
        {
            get { return _is_prefix; }
            set { _isChanged |= _is_prefix != value; _is_prefix = value; }
        }
        public string ImageName
        {
            get { return _image_name; }
            set { _isChanged |= _image_name != value; _image_name = value; }
        }
        /// <summary>
        /// 所属集团ID
        /// </summary>
        public string UserId
        {
            get { return _user_id; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 32)
                {
                     // The check runs before the assignment, so a throw keeps the old value and
                     // leaves _isChanged as it was. The limit is inclusive: 32 characters pass and
                     // 33 throw. The rejected string is passed as both the actual value and the
                     // message text.
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for UserId", (object)value, value.ToString());
                }
                // String != compares contents ordinally, so an equal string from another source is
                // not a change. Replacing null with "" is a change.
                _isChanged |= _user_id != value; _user_id = value;
            }
        }
        public string Htel
        {
            get { return _htel; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 32)
                {
                     // Same inclusive 32-character limit as UserId; null and empty strings pass
                     // the check.
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for Htel", (object)value, value.ToString());
                }
                _isChanged |= _htel != value; _htel = value;
            }
        }
        public string VersionType
        {
            get { return _version_type; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 100)
                {
                     // Limit is 100 characters here, larger than the 32 used by most code and
                     // phone fields.
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for VersionType", (object)value, value.ToString());
                }
                _isChanged |= _version_type != value; _version_type = value;
            }
        }
        /// <summary>
        /// 开通终端数
        /// </summary>
        public int? Client_num
        {
            get { return _client_num; }
            set { _isChanged |= _client_num != value; _client_num = value; }
        }
        /// <summary>
        /// 开通日期
        /// </summary>
        public DateTime? UseDate
        {
            get { return _use_date; }
            set { _isChanged |= _use_date != value; _use_date = value; }
        }
        public string Name
        {
            get { return _name; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 128)
                {
                     // Name allows 128 characters, twice the 64 allowed for SiteName; the two are
                     // stored and checked independently.
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for Name", (object)value, value.ToString());
                }
                _isChanged |= _name != value; _name = value;
            }
        }
        public string RegCode
        {
            get { return _regcode; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 4000)
                {
                     // RegCode has the largest limit in the class at 4000 characters, so 4000 pass
                     // and 4001 throw.
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for RegCode", (object)value, value.ToString());
                }
                _isChanged |= _regcode != value; _regcode = value;
            }
        }
        public bool? IsSelected
        {
            get { return _isSelected; }
            // The constructor stores false, so assigning null afterwards counts as a change;
            // assigning false again does not.
            set { _isChanged |= _isSelected != value; _isSelected = value; }
        }
        public bool? IsEnableds
        {
            get { return _isEnableds; }
            set { _isChanged |= _isEnableds != value; _isEnableds = value; }
        }

        public long? Id
        {
            get { return _id; }
            // Id has no validation; null or any long is stored and only the inequality feeds the
            // change flag.
            set { _isChanged |= _id != value; _id = value; }
        }
        public string SiteCode
        {
            get { return _site_code; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 32)
                {
                     // Inclusive 32-character limit, checked before the store so a rejected code
                     // never replaces the current one.
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for SiteCode", (object)value, value.ToString());
                }
                _isChanged |= _site_code != value; _site_code = value;
            }
        }
        public string SiteName
        {
            get { return _site_name; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 64)
                {
                     // Limit is 64 characters: a 64-character name is kept, a 65-character one
                     // throws.
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for SiteName", (object)value, value.ToString());
                }
                _isChanged |= _site_name != value; _site_name = value;
            }
        }
        public string RegisterState
        {
            get { return _register_state; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 10)
                {
                     // RegisterState has the tightest limit in this class, 10 characters:
                     // "ABCDEFGHIJ" passes, one more character throws.
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for RegisterState", (object)value, value.ToString());
                }
                _isChanged |= _register_state != value; _register_state = value;
            }
        }
        public string Tel
        {
            get { return _tel; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 32)
                {
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for Tel", (object)value, value.ToString());
                }
                _isChanged |= _tel != value; _tel = value;
            }
        }
        public string BusinessTime
        {
            get { return _business_time; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 32)
                {
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for BusinessTime", (object)value, value.ToString());
                }
                _isChanged |= _business_time != value; _business_time = value;
            }
        }
        public string Linkman
        {
            get { return _linkman; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 32)
                {
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for Linkman", (object)value, value.ToString());
                }
                _isChanged |= _linkman != value; _linkman = value;
            }
        }
        public string LinkmanMobile
        {
            get { return _linkman_mobile; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 32)
                {
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for LinkmanMobile", (object)value, value.ToString());
                }
                _isChanged |= _linkman_mobile != value; _linkman_mobile = value;
            }
        }
        public string Email
        {
            get { return _email; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 128)
                {
                     // Only the length is checked; any text up to 128 characters is stored,
                     // whatever its form.
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for Email", (object)value, value.ToString());
                }
                _isChanged |= _email != value; _email = value;
            }
        }
        public string ReserveTel
        {
            get { return _reserve_tel; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 32)
                {
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for ReserveTel", (object)value, value.ToString());
                }
                _isChanged |= _reserve_tel != value; _reserve_tel = value;
            }
        }
        public string Address
        {
            get { return _address; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 256)
                {
                     // Address allows up to 256 characters.
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for Address", (object)value, value.ToString());
                }
                _isChanged |= _address != value; _address = value;
            }
        }
        public string Abstract
        {
            get { return _abstract; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 512)
                {
                     // Abstract allows up to 512 characters, the same as Log and Photo.
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for Abstract", (object)value, value.ToString());
                }
                _isChanged |= _abstract != value; _abstract = value;
            }
        }
        public byte[] LogByte
        {
            get { return _log_byte; }
            // For arrays != compares references. A new array with identical bytes marks a change,
            // while editing the bytes of the array the getter returns changes the data without
            // running the setter, so IsChanged stays as it was.
            set { _isChanged |= _log_byte != value; _log_byte = value; }
        }
        public byte[] PhotoByte
        {
            get { return _photo_byte; }
            // Same reference-based comparison as LogByte: a new array always counts as a change,
            // and in-place edits are not tracked.
            set { _isChanged |= _photo_byte != value; _photo_byte = value; }
        }
        public string Log
        {
            get { return _log; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 512)
                {
                     // Nothing in this class keeps Log in step with LogByte; each is set and
                     // tracked on its own.
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for Log", (object)value, value.ToString());
                }
                _isChanged |= _log != value; _log = value;
            }
        }
        public string Photo
        {
            get { return _photo; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 512)
                {
                     // Photo is likewise independent of PhotoByte and has the same 512-character
                     // limit as Log.
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for Photo", (object)value, value.ToString());
                }
                _isChanged |= _photo != value; _photo = value;
            }
        }
        public DateTime? CreateTime
        {
            get { return _create_time; }
            // DateTime equality compares ticks and ignores Kind, so the same instant re-assigned
            // with a different Kind is not a change.
            set { _isChanged |= _create_time != value; _create_time = value; }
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
        public int? IsDelete
        {
            get { return _is_delete; }
            // This stored column is separate from IsDeleted: MarkAsDeleted leaves it at whatever
            // value it holds, 0 for a new instance.
            set { _isChanged |= _is_delete != value; _is_delete = value; }
        }
        public DateTime? DeleteTime
        {
            get { return _delete_time; }
            // Not filled in by MarkAsDeleted either; a caller that wants a deletion time must set
            // it here.
            set { _isChanged |= _delete_time != value; _delete_time = value; }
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
        public string QlyHotelCode
        {
            get { return _qly_hotel_code; }
            set
            {
                // Maximum length check
                if (value != null && value.Length > 32)
                {
                     throw new System.ArgumentOutOfRangeException(
                                "Invalid value for QlyHotelCode", (object)value, value.ToString());
                }
                _isChanged |= _qly_hotel_code != value; _qly_hotel_code = value;
            }
        }
        /// <summary>
        /// True after any assignment that differed from the stored value or after MarkAsDeleted,
        /// and stays true for the life of the object.
        /// </summary>
        public bool IsChanged { get { return _isChanged; } }
        public bool IsDeleted { get { return _isDeleted; } }
        /// <summary>
        /// Sets both flags, and nothing in the class clears them. IsDelete and DeleteTime are not
        /// touched, so the data fields and this flag can disagree until a caller sets them too.
        /// </summary>
        public void MarkAsDeleted() { _isDeleted = true; _isChanged = true; }

        #region private

        /// <summary>
        /// Because this field is private and the type is [Serializable], formatter-based
        /// serialization carries the change and deletion flags along with the data.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;

        private System.Nullable<long> _id;
        private string _site_code;
        private string _site_name;
        private string _register_state;
        private string _tel;
        private string _business_time;
        private string _linkman;
        private string _linkman_mobile;
        private string _email;
        private string _reserve_tel;
        private string _address;
        private string _abstract;
        private byte[] _log_byte;
        private byte[] _photo_byte;
        private string _log;
        private string _photo;
        private System.Nullable<System.DateTime> _create_time;
        private string _creater;
        private string _modifier;
        private System.Nullable<System.DateTime> _update_time;
        private System.Nullable<int> _is_delete;
        private System.Nullable<System.DateTime> _delete_time;
        private string _hotel_code;
        private string _qly_hotel_code;
        private string _regcode;
        private string _name;
        private System.Nullable<System.DateTime> _use_date;
        private System.Nullable<int> _client_num;
        private string _version_type;
        private string _htel;
        private string _user_id;
        private System.Nullable<short> _state;
        private System.Nullable<bool> _isSelected;
        private System.Nullable<bool> _isEnableds;
        private string _is_prefix;
        private System.Nullable<short> _wx_order_type;
        private string _image_name;
        private System.Nullable<bool> _is_checked;
        #endregion
    }
}
