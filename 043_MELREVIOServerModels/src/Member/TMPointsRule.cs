/*
 * Holds a points rule as a serializable view model on BaseViewModel: an activity reference, order
 * channel, minimum spend, mode, enabled state, remark and audit fields. Unlike the other models
 * alongside it, its setters only store the value and call RaisePropertyChanged. There is no dirty
 * flag, no deleted flag and no length check, so every assignment notifies, even one that repeats
 * the current value.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Member
{
    /// <summary>
    /// 积分规则
    /// </summary>
    [Serializable]
    public sealed class TMPointsRule : BaseViewModel
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public TMPointsRule( )
        {
            // Each field is assigned null directly, so construction fires no notifications.
            _id = null;
            _order_channel = null;
            _limit_money = null;
            _activity_mode=null;
            _remark = null;
            _last_modtime = null;   
            _operator = null;
            _activitiesid = null;
            _modifier = null;
            _create_time = null;   
            _isenable = null;
        }
        public long? Id
        {
            get { return _id; }
            set
            {
                // The setter does not compare with the old value, so setting Id to 7 twice
                // notifies twice.
                _id = value;
                RaisePropertyChanged("Id");
            }
        }
        public int? Order_channel
        {
            get { return _order_channel; }
            set
            {
                _order_channel = value;
                RaisePropertyChanged("Order_channel");
            }
        }
        public int? Limit_money
        {
            get { return _limit_money; }
            set
            {
                // Limit_money is an int, so fractional amounts cannot be stored.
                _limit_money = value;
                RaisePropertyChanged("Limit_money");
            }
        }
        public int? Activity_mode
        {
            get { return _activity_mode; }
            set
            {
                _activity_mode = value;
                RaisePropertyChanged("Activity_mode");
            }
        }
        public int? IsEnable
        {
            get { return _isenable; }
            // IsEnable is a nullable int, so any integer is kept as given.
            set { _isenable = value; RaisePropertyChanged("IsEnable"); }
        }
        public string Remark
        {
            get { return _remark; }
            set
            {
                // Remark has no length cap here, unlike the 256-character limit on the log models.
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }
        public DateTime? Last_modtime
        {
            get { return _last_modtime; }
            set
            {
                _last_modtime = value;
                RaisePropertyChanged("Last_modtime");
            }
        }
        public DateTime? CreateTime
        {
            get { return _create_time; }
            set { _create_time = value; RaisePropertyChanged("CreateTime"); }
        }

        public string Operator
        {
            get { return _operator; }
            set
            {
                _operator = value;
                RaisePropertyChanged("Operator");
            }
        }
        public string Modifier
        {
            get { return _modifier; }
            set
            {
                _modifier = value;
                RaisePropertyChanged("Modifier");
            }
        }
        public long? ActivitiesId
        {
            get { return _activitiesid; }
            set
            {
                // ActivitiesId has the same nullable long type as TMPointsActivities.Id; this
                // class performs no lookup or validation on it.
                _activitiesid = value;
                RaisePropertyChanged("ActivitiesId");
            }
        }

        private long?		_id; //persist id
        private int?		_order_channel;
        private int?		_limit_money;
        private int?		_activity_mode;
        private string		_remark;
        private DateTime?		_last_modtime;
        private string		_operator;
        private long?		_activitiesid;
        private int? _isenable;
        private string _modifier;
        private DateTime? _create_time;
    }
}
