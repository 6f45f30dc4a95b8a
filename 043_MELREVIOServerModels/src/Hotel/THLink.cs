/*
 * Holds a record made of a code and name, three account handles, group phone numbers, an address
 * and introduction, two due times, two counts and version text, as a bindable, serializable model.
 * Each setter checks a length cap where one applies, ORs a sticky change flag with whether the
 * value differs, stores it, and passes the property name to the base class's RaisePropertyChanged.
 * The constructor writes fields directly, so a new instance raises no notices and records no
 * change. MarkAsDeleted sets both private flags, and nothing shown clears them.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    [global::System.Serializable]
    public class THLink : BaseViewModel
    {

        /// <summary>
        /// The flag turns true on the first setter call whose value differs from the stored one and
        /// stays true from then on. This class offers no public getter for it.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        #region Default Constructor
        /// <summary>
        /// ServerDueTime and UseDueTime are non-nullable, so they start at DateTime's default value
        /// instead of null. The other value fields start as null.
        /// </summary>
        public THLink()
        {
            _id = default(System.Nullable<System.Int64>);
            _link_code = null;
            _link_name = null;
            _weixin = null;
            _sina_weibo = null;
            _tc_weibo = null;
            _server_due_time = default(System.DateTime);
            _use_due_time = default(System.DateTime);
            _group_tel = null;
            _group_reserve_tel = null;
            _hotel_num = default(System.Nullable<System.Int32>);
            _group_addr = null;
            _group_introduce = null;
            _web_addr = null;
            _station_num = default(System.Nullable<System.Int32>);
            _registercode = null;
            _remark = null;
            _version = null;
            _version_type = null;
            // Because the field starts null, a first assignment of 0 counts as a change.
            _Islink = default(System.Nullable<int>);
        }
        #endregion
        #region islink
        private System.Nullable<int> _Islink;
        /// <summary>
        /// This setter marks the record changed when the value differs and raises its notice
        /// under the name "Islink".
        /// </summary>
        public System.Nullable<int> Islink
        {
            get
            {

                return _Islink;
            }
            set{
            _isChanged = _isChanged || !object.Equals(_Islink, value);
            _Islink = value;
            RaisePropertyChanged("Islink");
            }
        }
        #endregion


        #region Id
        private System.Nullable<System.Int64> _id;
        public System.Nullable<System.Int64> Id
        {
            get
            {
                return _id;
            }
            set
            {
                // Equal ids compare equal through object.Equals on the boxed nullable, so
                // re-assigning the current id leaves the change flag alone.
                _isChanged = _isChanged || !object.Equals(_id, value);
                _id = value;
                RaisePropertyChanged("Id");
            }
        }
        #endregion

        #region LinkCode
        private string _link_code;
        public string LinkCode
        {
            get
            {
                return _link_code;
            }
            set
            {
                // The 64-character cap is the same as THHotel.LinkCode, so a code accepted on a
                // hotel is also accepted here.
                if (value != null && value.Length > 64) throw new ArgumentOutOfRangeException("Invalid value for LinkCode", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_link_code, value);
                _link_code = value;
                RaisePropertyChanged("LinkCode");
            }
        }
        #endregion

        #region LinkName
        private string _link_name;
        public string LinkName
        {
            get
            {
                return _link_name;
            }
            set
            {
                // The cap is 128 characters, so a 129-character name throws before any state
                // changes.
                if (value != null && value.Length > 128) throw new ArgumentOutOfRangeException("Invalid value for LinkName", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_link_name, value);
                _link_name = value;
                RaisePropertyChanged("LinkName");
            }
        }
        #endregion

        #region Weixin
        private string _weixin;
        public string Weixin
        {
            get
            {
                return _weixin;
            }
            set
            {
                // Weixin, SinaWeibo and TcWeibo each allow up to 64 characters. Null passes
                // unchecked.
                if (value != null && value.Length > 64) throw new ArgumentOutOfRangeException("Invalid value for Weixin", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_weixin, value);
                _weixin = value;
                RaisePropertyChanged("Weixin");
            }
        }
        #endregion

        #region SinaWeibo
        private string _sina_weibo;
        public string SinaWeibo
        {
            get
            {
                return _sina_weibo;
            }
            set
            {
                if (value != null && value.Length > 64) throw new ArgumentOutOfRangeException("Invalid value for SinaWeibo", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_sina_weibo, value);
                _sina_weibo = value;
                RaisePropertyChanged("SinaWeibo");
            }
        }
        #endregion

        #region TcWeibo
        private string _tc_weibo;
        public string TcWeibo
        {
            get
            {
                return _tc_weibo;
            }
            set
            {
                if (value != null && value.Length > 64) throw new ArgumentOutOfRangeException("Invalid value for TcWeibo", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_tc_weibo, value);
                _tc_weibo = value;
                RaisePropertyChanged("TcWeibo");
            }
        }
        #endregion

        #region ServerDueTime
        private System.DateTime _server_due_time;
        public System.DateTime ServerDueTime
        {
            get
            {
                return _server_due_time;
            }
            set
            {
                // A non-nullable DateTime cannot hold null, so "not set" can only be DateTime's
                // default value. Assigning that default to a new instance records no change.
                // DateTime equality ignores Kind.
                _isChanged = _isChanged || !object.Equals(_server_due_time, value);
                _server_due_time = value;
                RaisePropertyChanged("ServerDueTime");
            }
        }
        #endregion

        #region UseDueTime
        private System.DateTime _use_due_time;
        public System.DateTime UseDueTime
        {
            get
            {
                return _use_due_time;
            }
            set
            {
                // This follows the same rule as ServerDueTime: only a different tick count marks
                // the record changed.
                _isChanged = _isChanged || !object.Equals(_use_due_time, value);
                _use_due_time = value;
                RaisePropertyChanged("UseDueTime");
            }
        }
        #endregion

        #region GroupTel
        private string _group_tel;
        public string GroupTel
        {
            get
            {
                return _group_tel;
            }
            set
            {
                // The cap is 16 characters, while THHotel.Tel allows 32. A 20-character hotel
                // number copied here would throw.
                if (value != null && value.Length > 16) throw new ArgumentOutOfRangeException("Invalid value for GroupTel", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_group_tel, value);
                _group_tel = value;
                RaisePropertyChanged("GroupTel");
            }
        }
        #endregion

        #region GroupReserveTel
        private string _group_reserve_tel;
        public string GroupReserveTel
        {
            get
            {
                return _group_reserve_tel;
            }
            set
            {
                // The same 16-character cap as GroupTel applies.
                if (value != null && value.Length > 16) throw new ArgumentOutOfRangeException("Invalid value for GroupReserveTel", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_group_reserve_tel, value);
                _group_reserve_tel = value;
                RaisePropertyChanged("GroupReserveTel");
            }
        }
        #endregion

        #region HotelNum
        private System.Nullable<System.Int32> _hotel_num;
        public System.Nullable<System.Int32> HotelNum
        {
            get
            {
                return _hotel_num;
            }
            set
            {
                // Changing null to 0, or 0 to null, counts as a change.
                _isChanged = _isChanged || !object.Equals(_hotel_num, value);
                _hotel_num = value;
                RaisePropertyChanged("HotelNum");
            }
        }
        #endregion

        #region GroupAddr
        private string _group_addr;
        public string GroupAddr
        {
            get
            {
                return _group_addr;
            }
            set
            {
                if (value != null && value.Length > 256) throw new ArgumentOutOfRangeException("Invalid value for GroupAddr", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_group_addr, value);
                _group_addr = value;
                RaisePropertyChanged("GroupAddr");
            }
        }
        #endregion

        #region GroupIntroduce
        private string _group_introduce;
        public string GroupIntroduce
        {
            get
            {
                return _group_introduce;
            }
            set
            {
                // GroupIntroduce allows up to 512 characters, so a 513-character text is rejected.
                if (value != null && value.Length > 512) throw new ArgumentOutOfRangeException("Invalid value for GroupIntroduce", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_group_introduce, value);
                _group_introduce = value;
                RaisePropertyChanged("GroupIntroduce");
            }
        }
        #endregion

        #region WebAddr
        private string _web_addr;
        public string WebAddr
        {
            get
            {
                return _web_addr;
            }
            set
            {
                if (value != null && value.Length > 256) throw new ArgumentOutOfRangeException("Invalid value for WebAddr", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_web_addr, value);
                _web_addr = value;
                RaisePropertyChanged("WebAddr");
            }
        }
        #endregion

        #region StationNum
        private System.Nullable<System.Int32> _station_num;
        public System.Nullable<System.Int32> StationNum
        {
            get
            {
                return _station_num;
            }
            set
            {
                // The nullable count follows the same comparison as HotelNum.
                _isChanged = _isChanged || !object.Equals(_station_num, value);
                _station_num = value;
                RaisePropertyChanged("StationNum");
            }
        }
        #endregion

        #region RegisterCode
        private string _registercode;
        public string RegisterCode
        {
            get
            {
                return _registercode;
            }
            set
            {
                // The cap is 64 characters, while THHotel.RegCode allows up to 4000.
                if (value != null && value.Length > 64) throw new ArgumentOutOfRangeException("Invalid value for RegisterCode", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_registercode, value);
                _registercode = value;
                RaisePropertyChanged("RegisterCode");
            }
        }
        #endregion

        #region Remark
        private string _remark;
        public string Remark
        {
            get
            {
                return _remark;
            }
            set
            {
                if (value != null && value.Length > 1024) throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_remark, value);
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }
        #endregion

        #region Version
        private string _version;
        public string Version
        {
            get
            {
                return _version;
            }
            set
            {
                // The cap is 100 characters. THHotel.Version has no cap and THLog.Version allows
                // 32.
                if (value != null && value.Length > 100) throw new ArgumentOutOfRangeException("Invalid value for Version", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_version, value);
                _version = value;
                RaisePropertyChanged("Version");
            }
        }
        #endregion

        #region VersionType
        private string _version_type;
        public string VersionType
        {
            get
            {
                return _version_type;
            }
            set
            {
                if (value != null && value.Length > 100) throw new ArgumentOutOfRangeException("Invalid value for VersionType", value, value.ToString());
                _isChanged = _isChanged || !object.Equals(_version_type, value);
                _version_type = value;
                RaisePropertyChanged("VersionType");
            }
        }
        #endregion


        /// <summary>
        /// Sets both flags directly and raises no notice. Repeat calls change nothing further.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
