/*
 * Describes a points activity as a serializable view model on BaseViewModel. It holds the
 * activity's name, hotel, member card type, room code, active period, type and mode, minimum
 * spend, enabled state, member query window, order channel and audit fields. Each setter compares
 * the old and new value, ORs the result into one shared dirty flag, stores the value and calls
 * RaisePropertyChanged with the property name. HotelCode is the only property with a length check;
 * every other string is accepted at any length. IsChanged and IsDeleted expose the dirty and
 * deleted flags, and MarkAsDeleted sets both.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Member
{
    /// <summary>
    /// 积分活动
    /// </summary>
    [Serializable]
    public sealed class TMPointsActivities : BaseViewModel
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public TMPointsActivities( )
        {
            // Fields are assigned directly, so construction fires no notifications and leaves
            // IsChanged false.
            _id = null;
            _activities_name = null;
            _hotel_code = null;
            _card_typeid = null;_member_type_name = null;
            _room_code = null;
            _begin_time = null;
            _end_time = null;
            _activity_type = null;
            _activity_mode=null;
            _limit_money = null;
            _isenable = null;
            _query_begin_date = null;
            _query_end_date = null;
            _operator = null;
            _create_time = null;
            _modifier = null;
            _last_modtime = null;
            _order_channel = null;
            _pid = null;
        }
        /// <summary>
        /// 活动名称
        /// </summary>
        public string ActivitiesName
        {
            get { return _activities_name; }
            // ActivitiesName has no length cap, unlike HotelCode, so it accepts any string,
            // including null and empty.
            set { _isChanged |= _activities_name != value; _activities_name = value; RaisePropertyChanged("ActivitiesName"); }
        }

        /// <summary>
        /// ID
        /// </summary>
        public long? Id
        {
            get { return _id; }
            set { _isChanged |= _id != value; _id = value; RaisePropertyChanged("Id");}
        }

        /// <summary>
        /// PId
        /// </summary>
        public long? PId
        {
            get { return _pid; }
            // PId has the same nullable long type and change tracking as Id; this class places no
            // link or check between the two.
            set { _isChanged |= _pid != value; _pid = value; RaisePropertyChanged("PId"); }
        }

        /// <summary>
        /// 会员类型
        /// </summary>
        public long? CardTypeId
        {
            get { return _card_typeid; }
            // CardTypeId and MemberTypeName are separate fields, and setting one never changes the
            // other.
            set { _isChanged |= _card_typeid != value; _card_typeid = value; RaisePropertyChanged("CardTypeId");}
        }
        /// <summary>
        /// 会员类型
        /// </summary>
        public string MemberTypeName
        {
            get { return _member_type_name; }
            set { _isChanged |= _member_type_name != value; _member_type_name = value; RaisePropertyChanged("MemberTypeName"); }
        }
        
        /// <summary>
        /// 活动类型
        /// </summary>
        public int? ActivityType
        {
            get { return _activity_type; }
            // ActivityType and ActivityMode are plain nullable ints with no range check.
            set { _isChanged |= _activity_type != value; _activity_type = value; RaisePropertyChanged("ActivityType");}
        }
        /// <summary>
        /// 活动模式
        /// </summary>
        public int? ActivityMode
        {
            get { return _activity_mode; }
            set { _isChanged |= _activity_mode != value; _activity_mode = value; RaisePropertyChanged("ActivityMode");}
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? BeginTime
        {
            get { return _begin_time; }
            // BeginTime and EndTime are stored independently; no check keeps EndTime after
            // BeginTime.
            set { _isChanged |= _begin_time != value; _begin_time = value; RaisePropertyChanged("BeginTime");}
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime?  EndTime
        {
            get { return _end_time; }
            set { _isChanged |= _end_time != value; _end_time = value; RaisePropertyChanged("EndTime");}
        }

        /// <summary>
        /// 最后修改时间
        /// </summary>
        public DateTime? LastModTime
        {
            get { return _last_modtime; }
            // LastModTime changes only when a caller sets it; no other setter in this class
            // updates it.
            set { _isChanged |= _last_modtime != value; _last_modtime = value; RaisePropertyChanged("LastModTime");}
        }

        /// <summary>
        /// 最低消费金额
        /// </summary>
        public int? LimitMoney
        {
            // LimitMoney is an int, so fractional amounts such as 99.5 cannot be held here.
            get { return _limit_money; }
            set { _isChanged |= _limit_money != value; _limit_money = value; RaisePropertyChanged("LimitMoney");}
        }

        /// <summary>
        /// 会员查询开始时间
        /// </summary>
        public DateTime? QueryBeginDate
        {
            get { return _query_begin_date; }
            // QueryBeginDate and QueryEndDate are as independent as BeginTime and EndTime.
            set { _isChanged |= _query_begin_date != value; _query_begin_date = value; RaisePropertyChanged("QueryBeginDate");}
        }

        /// <summary>
        /// 会员查询结束时间
        /// </summary>
        public DateTime?  QueryEndDate
        {
            get { return _query_end_date; }
            set { _isChanged |= _query_end_date != value; _query_end_date = value; RaisePropertyChanged("QueryEndDate");}
        }

        /// <summary>
        /// 是否启用
        /// </summary>
        public int?  IsEnable
        {
            get { return _isenable; }
            // IsEnable is an int rather than a bool, so values other than 0 and 1 are stored as
            // given.
            set { _isChanged |= _isenable != value; _isenable = value; RaisePropertyChanged("IsEnable");}
        }
        /// <summary>
        /// 操作人
        /// </summary>
        public string Operator
        {
            get { return _operator; }
            set { _isChanged |= _operator != value; _operator = value; RaisePropertyChanged("Operator"); }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime?  CreateTime
        {
            get { return _create_time; }
            set { _isChanged |= _create_time != value; _create_time = value; RaisePropertyChanged("CreateTime");}
        }
        /// <summary>
        /// 修改人
        /// </summary>
        public string Modifier
        {
            get { return _modifier; }
            set { _isChanged |= _modifier != value; _modifier = value; RaisePropertyChanged("Modifier"); }
        }
        /// <summary>
        /// RoomCode has no length limit and follows the same dirty-flag pattern.
        /// </summary>
        public string RoomCode
        {
            get { return _room_code; }
            set { _isChanged |= _room_code != value; _room_code = value; RaisePropertyChanged("RoomCode"); }
        }
        /// <summary>
        /// 订单渠道，数据字典
        /// </summary>
        public int? OrderChannel
        {
            get { return _order_channel; }
            // OrderChannel holds an int code that this class does not check against any list.
            set { _isChanged |= _order_channel != value; _order_channel = value; RaisePropertyChanged("OrderChannel");}
        }

        /// <summary>
        /// Becomes true on the first real change or on MarkAsDeleted, and stays true for the life
        /// of the object because every setter ORs into it.
        /// </summary>
        public bool IsChanged { get { return _isChanged; } }
        public bool IsDeleted { get { return _isDeleted; } }
        public string HotelCode
        {
            get{return _hotel_code;}
            set
            {
                // The check runs before any state changes, so a 33-character code throws and
                // leaves the old value, the dirty flag and listeners untouched. Codes of 32
                // characters or fewer, empty codes and null pass.
                if(value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException( "Invalid value for HotelCode", value, value.ToString());
                _isChanged |= _hotel_code != value; _hotel_code = value; RaisePropertyChanged("HotelCode");
            }
        }
        /// <summary>
        /// 标记删除
        /// </summary>
        public void MarkAsDeleted() { _isDeleted = true; _isChanged = true; }

        /// <summary>
        /// The dirty flag is shared by all setters and defaults to false.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        private long? _id;
        private long? _pid;
        private string _activities_name;
        private string _hotel_code;
        private long? _card_typeid;
        private string _member_type_name;
        private string _room_code;
        private DateTime? _begin_time;
        private DateTime? _end_time;
        private int? _activity_type;
        private int? _order_channel;
        private int? _activity_mode;
        private int? _limit_money;
        private int? _isenable;
        private DateTime? _query_begin_date;
        private DateTime? _query_end_date;
        private string _operator;
        private DateTime? _create_time;
        private string _modifier;
        private DateTime? _last_modtime;
    }
}
