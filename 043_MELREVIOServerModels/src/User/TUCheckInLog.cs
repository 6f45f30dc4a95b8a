/*
 * Holds one check-in log entry as a bindable model that tracks its own edits. It also carries
 * StarTime, EndTime, Bigbusinesstype, Page and Pagesize, whose setters only store and notify, so
 * changing them never marks the entry changed. Most data setters check length and then fold a !=
 * test into the shared _isChanged flag before calling RaisePropertyChanged. Remark and
 * BusinessDetail cut long text to 1024 characters instead of throwing. Unlike the role and
 * permission models, IsChanged and IsDeleted have public setters, and this class overrides neither
 * Equals nor GetHashCode.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.ServiceModel;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    [Serializable]
    public class TUCheckInLog : BaseViewModel
    {
        #region Properties
        /// <summary>
        /// Shared dirty flag. The data setters only OR into it, while the public IsChanged setter
        /// lets callers set or clear it directly.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        /// <summary>
        /// LENGTH:8
        /// </summary>
        private Nullable<long> _id;
        /// <summary>
        /// LENGTH:32
        /// </summary>
        private String _rela_code;
        /// <summary>
        /// LENGTH:32
        /// </summary>
        private String _order_no;
        /// <summary>
        /// This field carries no length note; the Ip setter caps it at 20 characters.
        /// </summary>
        private String _ip;
        /// <summary>
        /// LENGTH:32
        /// </summary>
        private String _business_type;
        /// <summary>
        /// LENGTH:1024
        /// </summary>
        private String _business_detail;
        /// <summary>
        /// LENGTH:32
        /// </summary>
        private String _creater;
        /// <summary>
        /// PRECISION:10
        /// SCALE:4
        /// </summary>
        private Nullable<decimal> _price;
        private Nullable<DateTime> _create_time;
        /// <summary>
        /// LENGTH:32
        /// </summary>
        private String _room_no;
        /// <summary>
        /// LENGTH:32
        /// </summary>
        private String _name;
        /// <summary>
        /// LENGTH:32
        /// </summary>
        private String _hotel_code;
        /// <summary>
        /// LENGTH:32
        /// </summary>
        private String _old_info;
        /// <summary>
        /// LENGTH:32
        /// </summary>
        private String _new_info;
        /// <summary>
        /// These are the backing fields for StarTime and EndTime. Their setters never touch
        /// _isChanged.
        /// </summary>
        private Nullable<DateTime> _starttime;
        private Nullable<DateTime> _endtime;
        /// <summary>
        /// LENGTH:32
        /// </summary>
        private String _bigbusiness_type;
        /// <summary>
        /// Page and Pagesize are 0 after construction.
        /// </summary>
        private int _page;
        private int _pagesize;
        /// <summary>
        /// This field carries no note; its setter truncates to 1024 characters rather than
        /// throwing.
        /// </summary>
        private String _remark;

        /// <summary>
        ///     LENGTH:8
        /// </summary>
        [DataMember]
        public Nullable<long> Id
        {
            get { return _id; }
            set
            {
                // Uses lifted != on Nullable<long>: null versus 0 counts as a change, while 7
                // versus 7 does not.
                _isChanged = _isChanged || (_id != value);
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        /// <summary>
        ///     LENGTH:32
        /// </summary>
        [DataMember]
        public String OrderNo
        {
            get { return _order_no; }
            set
            {
                // Null passes. Thirty-two characters are kept, but 33 throw before the flag or
                // field changes, and no notification is raised.
                if ((value != null) && (value.Length > 32))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for OrderNo", value, value.ToString());
                }
                _isChanged = _isChanged || (_order_no != value);
                _order_no = value;
                RaisePropertyChanged("OrderNo");
            }
        }

        [DataMember]
        public String Remark
        {
            get { return _remark; }
            set
            {
                // Truncates instead of throwing, so a 1500-character remark is stored as its first
                // 1024 characters. The change test below compares that cut text, so resending a
                // long text whose first 1024 characters match the stored remark raises nothing.
                if ((value != null) && (value.Length > 1024))
                {
                    value = value.Substring(0, 1024);
                }

                _isChanged = _isChanged || (_remark != value);
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        /// <summary>
        ///     LENGTH:32
        /// </summary>
        [DataMember]
        public String RelaCode
        {
            get { return _rela_code; }
            set
            {
                if ((value != null) && (value.Length > 32))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for RelaCode", value, value.ToString());
                }
                _isChanged = _isChanged || (_rela_code != value);
                _rela_code = value;
                RaisePropertyChanged("RelaCode");
            }
        }

        /// <summary>
        ///     LENGTH:20
        /// </summary>
        [DataMember]
        public String Ip
        {
            get { return _ip; }
            set
            {
                // The limit here is 20 characters, not the 32 used by most text properties in this
                // class, so 21 characters throw.
                if ((value != null) && (value.Length > 20))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Ip", value, value.ToString());
                }
                _isChanged = _isChanged || (_ip != value);
                _ip = value;
                RaisePropertyChanged("Ip");
            }
        }

        /// <summary>
        ///     LENGTH:32
        /// </summary>
        [DataMember]
        public String BusinessType
        {
            get { return _business_type; }
            set
            {
                if ((value != null) && (value.Length > 32))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for BusinessType", value, value.ToString());
                }
                _isChanged = _isChanged || (_business_type != value);
                _business_type = value;
                RaisePropertyChanged("BusinessType");
            }
        }

        /// <summary>
        ///     LENGTH:1024
        /// </summary>
        [DataMember]
        public String BusinessDetail
        {
            get { return _business_detail; }
            set
            {
                if ((value != null) && (value.Length > 1024))
                {
                    // Uses the same cut as Remark: text longer than 1024 characters keeps only its
                    // first 1024, and no exception is raised.
                    value = value.Substring(0, 1024);
                }
                _isChanged = _isChanged || (_business_detail != value);
                _business_detail = value;
                RaisePropertyChanged("BusinessDetail");
            }
        }

        /// <summary>
        ///     LENGTH:32
        /// </summary>
        [DataMember]
        public String Creater
        {
            get { return _creater; }
            set
            {
                if ((value != null) && (value.Length > 32))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
                }
                _isChanged = _isChanged || (_creater != value);
                _creater = value;
                RaisePropertyChanged("Creater");
            }
        }

        /// <summary>
        ///     PRECISION:10
        ///     SCALE:4
        /// </summary>
        [DataMember]
        public Nullable<decimal> Price
        {
            get { return _price; }
            set
            {
                // No range or scale check is made, so any decimal or null is stored. Decimal
                // equality compares value, so replacing 1.50 with 1.5 raises nothing, while going
                // from null to 0 flags a change.
                _isChanged = _isChanged || (_price != value);
                _price = value;
                RaisePropertyChanged("Price");
            }
        }

        [DataMember]
        public Nullable<DateTime> CreateTime
        {
            get { return _create_time; }
            set
            {
                // Operators bind as (nullness differs) || (old not null && old != new). The right
                // part is reached only when both sides share nullness, so value.Value cannot throw
                // when the time is cleared to null.
                _isChanged = _isChanged || (_create_time == null) != (value == null) || ((_create_time != null) && (_create_time.Value != value.Value));
                _create_time = value;
                RaisePropertyChanged("CreateTime");
            }
        }

        /// <summary>
        ///     LENGTH:32
        /// </summary>
        [DataMember]
        public String RoomNo
        {
            get { return _room_no; }
            set
            {
                if ((value != null) && (value.Length > 32))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for RoomNo", value, value.ToString());
                }
                _isChanged = _isChanged || (_room_no != value);
                _room_no = value;
                RaisePropertyChanged("RoomNo");
            }
        }

        /// <summary>
        ///     LENGTH:32
        /// </summary>
        [DataMember]
        public String Name
        {
            get { return _name; }
            set
            {
                // Uses the same 32-character ceiling as the other short text fields. An over-long
                // name throws ArgumentOutOfRangeException carrying the rejected text.
                if ((value != null) && (value.Length > 32))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Name", value, value.ToString());
                }
                _isChanged = _isChanged || (_name != value);
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        ///     LENGTH:32
        /// </summary>
        [DataMember]
        public String HotelCode
        {
            get { return _hotel_code; }
            set
            {
                if ((value != null) && (value.Length > 32))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                _isChanged = _isChanged || (_hotel_code != value);
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        /// <summary>
        ///     LENGTH:32
        /// </summary>
        [DataMember]
        public String OldInfo
        {
            get { return _old_info; }
            set
            {
                if ((value != null) && (value.Length > 32))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for OldInfo", value, value.ToString());
                }
                // This != compares string values, so reassigning equal text from a different
                // string instance leaves the flag as it was.
                _isChanged = _isChanged || (_old_info != value);
                _old_info = value;
                RaisePropertyChanged("OldInfo");
            }
        }

        /// <summary>
        ///     LENGTH:32
        /// </summary>
        [DataMember]
        public String NewInfo
        {
            get { return _new_info; }
            set
            {
                if ((value != null) && (value.Length > 32))
                {
                    throw new ArgumentOutOfRangeException("Invalid value for NewInfo", value, value.ToString());
                }
                _isChanged = _isChanged || (_new_info != value);
                _new_info = value;
                RaisePropertyChanged("NewInfo");
            }
        }

        /// <summary>
        ///     indicates if any changes are made this entity
        /// </summary>
        [DataMember]
        public bool IsChanged
        {
            get { return _isChanged; }
            // The public setter lets callers lower the flag, which the data setters alone never
            // do.
            set { _isChanged = value; }
        }

        /// <summary>
        ///     indicates if this entity is deleted.
        /// </summary>
        [DataMember]
        public bool IsDeleted
        {
            get { return _isDeleted; }
            // This setter is also public, so IsDeleted can be set or cleared directly as well as
            // through MarkAsDeleted.
            set { _isDeleted = value; }
        }

        [DataMember]
        public Nullable<DateTime> StarTime
        {
            get { return _starttime; }
            set
            {
                // Stores and notifies without touching _isChanged. Start and end are not checked
                // against each other, so a start later than the end is kept as given.
                _starttime = value;
                RaisePropertyChanged("StarTime");
            }
        }

        [DataMember]
        public Nullable<DateTime> EndTime
        {
            get { return _endtime; }
            set
            {
                _endtime = value;
                RaisePropertyChanged("EndTime");
            }
        }

        [DataMember]
        public String Bigbusinesstype
        {
            get { return _bigbusiness_type; }

            set
            {
                // Accepts any string, including null, with no length check and without marking the
                // entry changed.
                _bigbusiness_type = value;
                RaisePropertyChanged("Bigbusinesstype");
            }
        }

        [DataMember]
        public int Page
        {
            get { return _page; }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        [DataMember]
        public int Pagesize
        {
            get { return _pagesize; }
            set
            {
                // Any int is stored as given, including 0 and negatives, and the entry is not
                // marked changed.
                _pagesize = value;
                RaisePropertyChanged("Pagesize");
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every field at its default: both flags false, Page and Pagesize 0, and all
        /// strings, dates, Id and Price null.
        /// </summary>
        public TUCheckInLog()
        {
        }

        #endregion

        /// <summary>
        /// Sets both flags but raises no property-changed notification and keeps every field value.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
