// 补写：首次提交缺少此类（MELREVIO.Server.Models.User.TUHistoryOrderByPhone，来电客人的历史订单），按调用方（022 IUHistoryOrderService.SearchUHistoryOrderByPhone、
// 041 UserConnect、040 PhoneAssVM 与 RingScreenResourceVm）用到的成员写出。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    /// <summary>
    /// A past stay of the calling guest: when (CheckIntime to Duecheckouttime, shown as Time) and what he
    /// spent (SumConsume). Name is the search condition.
    /// </summary>
    [Serializable]
    public class TUHistoryOrderByPhone : BaseViewModel
    {
        private string _name;
        private DateTime? _check_intime;
        private DateTime? _duecheckouttime;
        /// <summary>
        /// Time is stored text, not derived: setting CheckIntime or Duecheckouttime leaves it as it
        /// was, so whoever fills the dates must also fill Time for the two to agree.
        /// </summary>
        private string _time;
        private decimal? _sum_consume;

        /// <summary>
        /// Every field starts null, and the class keeps no changed flag, so its setters only store
        /// the value and raise a notification.
        /// </summary>
        public TUHistoryOrderByPhone()
        {
            _name = null;
            _check_intime = null;
            _duecheckouttime = null;
            _time = null;
            _sum_consume = null;
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        public DateTime? CheckIntime
        {
            get { return _check_intime; }
            set
            {
                _check_intime = value;
                RaisePropertyChanged("CheckIntime");
            }
        }

        /// <summary>
        /// No check keeps Duecheckouttime after CheckIntime; either may be null, and the two may be
        /// in any order.
        /// </summary>
        public DateTime? Duecheckouttime
        {
            get { return _duecheckouttime; }
            set
            {
                _duecheckouttime = value;
                RaisePropertyChanged("Duecheckouttime");
            }
        }

        public string Time
        {
            get { return _time; }
            set
            {
                _time = value;
                RaisePropertyChanged("Time");
            }
        }

        /// <summary>
        /// SumConsume stays null rather than zero when unset, so a total over several stays must
        /// handle null explicitly: for example, adding 120.5m to a null decimal? with + gives null,
        /// not 120.5m.
        /// </summary>
        public decimal? SumConsume
        {
            get { return _sum_consume; }
            set
            {
                _sum_consume = value;
                RaisePropertyChanged("SumConsume");
            }
        }
    }
}
