// 补写：首次提交缺少此类（MELREVIO.Server.Models.Member.TMActivities，会员活动：充值、积分与兑换活动），按调用方（022 ITMActivitiesService、041、
// 048 的累计规则、049 会员活动视图模型）用到的成员写出；类型照 TMPointsActivities。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Member
{
    /// <summary>
    /// 会员活动: a named activity of one ActivityType for a member card type, valid from BeginTime to
    /// EndTime. SearchIf selects which activities a search returns. Setters record changes in _isChanged.
    /// </summary>
    [Serializable]
    public class TMActivities : BaseViewModel
    {
        /// <summary>
        /// Starts false and only the |= in each setter can turn it true. Nothing in this class
        /// clears it, so once any property receives a differing value the object reports IsChanged
        /// for good, even if that value is later set back.
        /// </summary>
        private bool _isChanged;
        private long? _id;
        private string _hotel_code;
        private string _activities_name;
        private int? _activity_type;
        private long? _card_type_id;
        private DateTime? _begin_time;
        private DateTime? _end_time;
        private int? _is_enable;
        private int? _flag;
        private string _operator;
        private DateTime? _last_mod_time;
        private int? _search_if;

        /// <summary>
        /// Every field already defaults to null, so these assignments give the same state as an
        /// empty constructor. _isChanged is not touched, so a new object reports no change.
        /// </summary>
        public TMActivities()
        {
            _id = null;
            _hotel_code = null;
            _activities_name = null;
            _activity_type = null;
            _card_type_id = null;
            _begin_time = null;
            _end_time = null;
            _is_enable = null;
            _flag = null;
            _operator = null;
            _last_mod_time = null;
            _search_if = null;
        }

        public long? Id
        {
            get { return _id; }
            set
            {
                // Lifted != on long? treats null as equal to null and unequal to any number.
                // Setting 5 over null flags a change; setting null over null does not.
                _isChanged |= _id != value;
                _id = value;
                // Raised on every set, even when the new value equals the old one and _isChanged
                // stays as it was.
                RaisePropertyChanged("Id");
            }
        }

        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        public string ActivitiesName
        {
            get { return _activities_name; }
            set
            {
                // String != compares contents, case included. Replacing "Gold" with "gold" counts
                // as a change; replacing it with another "Gold" instance does not.
                _isChanged |= _activities_name != value;
                _activities_name = value;
                RaisePropertyChanged("ActivitiesName");
            }
        }

        public int? ActivityType
        {
            get { return _activity_type; }
            set
            {
                // ActivityType is a plain int? here; any number or null is accepted and stored.
                _isChanged |= _activity_type != value;
                _activity_type = value;
                RaisePropertyChanged("ActivityType");
            }
        }

        public long? CardTypeId
        {
            get { return _card_type_id; }
            set
            {
                _isChanged |= _card_type_id != value;
                _card_type_id = value;
                RaisePropertyChanged("CardTypeId");
            }
        }

        public DateTime? BeginTime
        {
            get { return _begin_time; }
            set
            {
                // DateTime equality compares ticks only, so assigning the same instant with a
                // different DateTimeKind does not flag a change.
                _isChanged |= _begin_time != value;
                _begin_time = value;
                RaisePropertyChanged("BeginTime");
            }
        }

        public DateTime? EndTime
        {
            get { return _end_time; }
            set
            {
                // No check ties EndTime to BeginTime, so an end before the begin is stored as
                // given.
                _isChanged |= _end_time != value;
                _end_time = value;
                RaisePropertyChanged("EndTime");
            }
        }

        public int? IsEnable
        {
            get { return _is_enable; }
            set
            {
                _isChanged |= _is_enable != value;
                _is_enable = value;
                RaisePropertyChanged("IsEnable");
            }
        }

        public int? Flag
        {
            get { return _flag; }
            set
            {
                _isChanged |= _flag != value;
                _flag = value;
                RaisePropertyChanged("Flag");
            }
        }

        public string Operator
        {
            get { return _operator; }
            set
            {
                _isChanged |= _operator != value;
                _operator = value;
                RaisePropertyChanged("Operator");
            }
        }

        public DateTime? LastModTime
        {
            get { return _last_mod_time; }
            set
            {
                // No other setter updates LastModTime; it changes only when a caller assigns it.
                _isChanged |= _last_mod_time != value;
                _last_mod_time = value;
                RaisePropertyChanged("LastModTime");
            }
        }

        public int? SearchIf
        {
            get { return _search_if; }
            set
            {
                // SearchIf is stored and flagged like the data fields, so setting it to build a
                // query also marks the object as changed.
                _isChanged |= _search_if != value;
                _search_if = value;
                RaisePropertyChanged("SearchIf");
            }
        }

        /// <summary>
        /// Read-only, with no reset here. A caller that needs a clean flag must create a new
        /// instance.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }
    }
}
