/*
 * Holds one record's descriptive fields, due times, counts and a collection of HotelModel items,
 * with change tracking for whatever code persists it. Each string setter first rejects a value
 * longer than its own limit with ArgumentOutOfRangeException, which leaves the field and the
 * change flag untouched. It then ORs into _isChanged whether the new value differs from the old
 * one, and stores it. IsChanged stays true once set, because nothing in the class clears it, and
 * MarkAsDeleted sets both flags. Equality and hashing go by Id alone, so two instances with the
 * same Id, or both with a null Id, are equal.
 */
using System;
using System.Collections.ObjectModel;
using ALMERO.SvcModel.Hotel;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.User
{
    [Serializable]
    public sealed class LinkModel : BaseViewModel
    {
        /// <summary>
        /// Sticky change flag: setters only OR into it, so setting a field back to its earlier
        /// value still leaves it true.
        /// </summary>
        private bool _isChanged = false; 
        /// <summary>
        /// Set only by MarkAsDeleted; nothing in this class turns it back to false.
        /// </summary>
        private bool _isDeleted = false;
        private long? _id = null;
        private string _link_code = null;
        private string _link_name = null;
        private string _weixin = null;
        private string _sina_weibo = null;
        private string _tc_weibo = null;
        /// <summary>
        /// new DateTime() is DateTime.MinValue, so both due times read as that value until
        /// assigned. They are not nullable, so "not set" cannot be told apart from MinValue.
        /// </summary>
        private DateTime _server_due_time = new DateTime();
        private DateTime _use_due_time = new DateTime();
        private string _group_tel = null;
        private string _group_reserve_tel = null;
        private int? _hotel_num = null;
        private string _group_addr = null;
        private string _group_introduce = null;
        private string _web_addr = null;
        private int? _station_num = null;
        private string _registercode = null;
        private string _remark = null;
        private string _version = null;
        private string _version_type = null;
        private int? _Islink = null;

        public LinkModel()
        {
        }

        public int? Islink
        {
            get { return _Islink; }
            // Plain store: unlike the other data properties, assigning Islink neither sets the
            // change flag nor raises a notification.
            set
            {
                _Islink = value;
            }
        }

        /// <summary>
        /// The only property in this class that calls RaisePropertyChanged. Replacing the
        /// collection does not touch IsChanged, and nothing here subscribes to the collection, so
        /// adding or removing hotels does not mark the record changed.
        /// </summary>
        public ObservableCollection<HotelModel> Hotels
        {
            get { return _hotels; }
            set { _hotels = value; RaisePropertyChanged("Hotels"); }
        }
        /// <summary>
        /// Starts as an empty collection, so Hotels is non-null unless a caller assigns null.
        /// </summary>
        private ObservableCollection<HotelModel> _hotels = new ObservableCollection<HotelModel>();

        public long? Id
        {
            get { return _id; }
            set
            {
                // Nullable comparison: null against 5 differs and marks the record changed, while
                // null against null does not. Id also drives Equals and GetHashCode, so changing
                // it while the instance is a key in a hash set or dictionary leaves it filed under
                // the old hash.
                _isChanged |= (_id != value);
                _id = value;
            }
        }

        public string LinkCode
        {
            get { return _link_code; }
            set
            {
                // The limit is inclusive: a 64-character code is stored, and a 65-character one
                // throws before any state changes. Null and empty strings pass.
                if (!(value == null) && value.Length > 64)
                {
                    // The rejected string goes in as the exception's actual value and as its
                    // message, while the "Invalid value…" text fills the constructor's first slot,
                    // the parameter name.
                    throw new ArgumentOutOfRangeException("Invalid value for LinkCode", value, value.ToString());
                }
                // String != compares contents, so assigning an equal but distinct string instance
                // does not mark the record changed.
                _isChanged |= (_link_code != value);
                _link_code = value;
            }
        }

        public string LinkName
        {
            get { return _link_name; }
            set
            {
                if (!(value == null) && value.Length > 128)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for LinkName", value, value.ToString());
                }
                _isChanged |= (_link_name != value);
                _link_name = value;
            }
        }

        public string Weixin
        {
            get { return _weixin; }
            set
            {
                if (!(value == null) && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Weixin", value, value.ToString());
                }
                _isChanged |= (_weixin != value);
                _weixin = value;
            }
        }

        public string SinaWeibo
        {
            get { return _sina_weibo; }
            set
            {
                if (!(value == null) && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for SinaWeibo", value, value.ToString());
                }
                _isChanged |= (_sina_weibo != value);
                _sina_weibo = value;
            }
        }

        public string TcWeibo
        {
            get { return _tc_weibo; }
            set
            {
                if (!(value == null) && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for TcWeibo", value, value.ToString());
                }
                _isChanged |= (_tc_weibo != value);
                _tc_weibo = value;
            }
        }

        public DateTime ServerDueTime
        {
            get { return _server_due_time; }
            set
            {
                // DateTime inequality compares ticks: assigning the same instant, including
                // MinValue over MinValue, leaves the flag as it was.
                _isChanged |= (_server_due_time != value);
                _server_due_time = value;
            }
        }

        public DateTime UseDueTime
        {
            get { return _use_due_time; }
            set
            {
                _isChanged |= (_use_due_time != value);
                _use_due_time = value;
            }
        }

        public string GroupTel
        {
            get { return _group_tel; }
            set
            {
                // Telephone fields allow at most 16 characters, the tightest length limit in this
                // class.
                if (!(value == null) && value.Length > 16)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for GroupTel", value, value.ToString());
                }
                _isChanged |= (_group_tel != value);
                _group_tel = value;
            }
        }

        public string GroupReserveTel
        {
            get { return _group_reserve_tel; }
            set
            {
                if (!(value == null) && value.Length > 16)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for GroupReserveTel", value, value.ToString());
                }
                _isChanged |= (_group_reserve_tel != value);
                _group_reserve_tel = value;
            }
        }

        public int? HotelNum
        {
            get { return _hotel_num; }
            set
            {
                // No range check: negative counts and null are stored as given, and only a
                // different value marks the record changed.
                _isChanged |= (_hotel_num != value);
                _hotel_num = value;
            }
        }

        public string GroupAddr
        {
            get { return _group_addr; }
            set
            {
                if (!(value == null) && value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for GroupAddr", value, value.ToString());
                }
                _isChanged |= (_group_addr != value);
                _group_addr = value;
            }
        }

        public string GroupIntroduce
        {
            get { return _group_introduce; }
            set
            {
                // The largest limits here are 512 for GroupIntroduce and 1024 for Remark; a
                // 513-character introduction throws.
                if (!(value == null) && value.Length > 512)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for GroupIntroduce", value, value.ToString());
                }
                _isChanged |= (_group_introduce != value);
                _group_introduce = value;
            }
        }

        public string WebAddr
        {
            get { return _web_addr; }
            set
            {
                if (!(value == null) && value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for WebAddr", value, value.ToString());
                }
                _isChanged |= (_web_addr != value);
                _web_addr = value;
            }
        }

        public int? StationNum
        {
            get { return _station_num; }
            set
            {
                _isChanged |= (_station_num != value);
                _station_num = value;
            }
        }

        public string RegisterCode
        {
            get { return _registercode; }
            set
            {
                if (!(value == null) && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for RegisterCode", value, value.ToString());
                }
                _isChanged |= (_registercode != value);
                _registercode = value;
            }
        }

        public string Remark
        {
            get { return _remark; }
            set
            {
                if (!(value == null) && value.Length > 1024)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }
                _isChanged |= (_remark != value);
                _remark = value;
            }
        }

        public string Version
        {
            get { return _version; }
            set
            {
                if (!(value == null) && value.Length > 100)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Version", value, value.ToString());
                }
                _isChanged |= (_version != value);
                _version = value;
            }
        }

        public string VersionType
        {
            get { return _version_type; }
            set
            {
                if (!(value == null) && value.Length > 100)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for VersionType", value, value.ToString());
                }
                _isChanged |= (_version_type != value);
                _version_type = value;
            }
        }

        /// <summary>
        /// Reports whether any tracked setter changed a value, or MarkAsDeleted ran, since
        /// construction. It cannot be cleared from outside, so the same instance keeps reporting
        /// true after the record is saved.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }

        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        /// <summary>
        /// Soft delete: sets IsChanged as well as IsDeleted, so code that picks up only changed
        /// records still sees the deletion. Field values are left as they are.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
       
        public override bool Equals(object obj)
        {
            // obj is typed object, so == compares references here, giving a quick true for the
            // same instance.
            if (this == obj)
            {
                return true;
            }

            // The runtime types must match exactly, so null or any other type gives false.
            if (obj == null || obj.GetType() != GetType())
            {
                return false;
            }
            LinkModel other = (LinkModel)obj;
            if (other != null)
            {
                // Compares nullable Ids: 5 against 5 gives true, 5 against null gives false, and
                // null against null gives true. Two records without an Id therefore count as equal
                // whatever their other fields hold.
                return _id == other.Id;
            }            
            return false;
        }

        public override int GetHashCode()
        {
            // The result is 57 × 27 = 1539 times the Id's hash. Id 5 hashes to 5 and gives 7695,
            // and a null Id hashes to 0 and gives 0, which agrees with Equals treating null Ids as
            // equal.
            int result = 57;
            result = 27 * result * _id.GetHashCode();
            return result;
        }
    }
}
