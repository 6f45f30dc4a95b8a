// 补写：首次提交缺少此类（ALMERO.SvcModel.Member.MRechargeRule），成员按调用方（022、042）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Member
{
    /// <summary>
    /// 充值规则
    /// </summary>
    [Serializable]
    public class MRechargeRule : BaseViewModel
    {
        /// <summary>
        /// Scalar setters assign and then call RaisePropertyChanged with the literal property name.
        /// The two collection properties below differ because they create themselves on first read.
        /// </summary>
        private long? _activityID;
        public long? ActivityID
        {
            get { return _activityID; }
            set { _activityID = value; RaisePropertyChanged("ActivityID"); }
        }

        private DateTime? _beginTime;
        public DateTime? BeginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; RaisePropertyChanged("BeginTime"); }
        }

        private short? _businessSource;
        public short? BusinessSource
        {
            get { return _businessSource; }
            set { _businessSource = value; RaisePropertyChanged("BusinessSource"); }
        }

        /// <summary>
        /// CardTypeID is long?, while RechargeRoleModel carries the card type as int? CardTypeid.
        /// Moving a value from here to there needs an explicit cast, which cannot hold ids above
        /// 2,147,483,647.
        /// </summary>
        private long? _cardTypeID;
        public long? CardTypeID
        {
            get { return _cardTypeID; }
            set { _cardTypeID = value; RaisePropertyChanged("CardTypeID"); }
        }

        private DateTime? _endTime;
        public DateTime? EndTime
        {
            get { return _endTime; }
            set { _endTime = value; RaisePropertyChanged("EndTime"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        private DateTime? _lastModTime;
        public DateTime? LastModTime
        {
            get { return _lastModTime; }
            set { _lastModTime = value; RaisePropertyChanged("LastModTime"); }
        }

        private string _operator;
        public string Operator
        {
            get { return _operator; }
            set { _operator = value; RaisePropertyChanged("Operator"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        private List<MRechargeRuleItem> _deletedRuleItemList;
        public List<MRechargeRuleItem> DeletedRuleItemList
        {
            // On the first read after construction, or after null is set, the getter creates an
            // empty list and keeps it, so readers never get null. This lazy creation raises no
            // notification.
            get { return _deletedRuleItemList ?? (_deletedRuleItemList = new List<MRechargeRuleItem>()); }
            set { _deletedRuleItemList = value; RaisePropertyChanged("DeletedRuleItemList"); }
        }

        /// <summary>
        /// Unlike DeletedRuleItemList, this is an ObservableCollection, so adding or removing items
        /// raises collection-changed events that a bound view can follow. Items removed here are
        /// not moved to DeletedRuleItemList automatically.
        /// </summary>
        private ObservableCollection<MRechargeRuleItem> _ruleItemList;
        public ObservableCollection<MRechargeRuleItem> RuleItemList
        {
            // This uses the same lazy creation as DeletedRuleItemList: a null collection is
            // replaced by a new empty one on read, without notifying.
            get { return _ruleItemList ?? (_ruleItemList = new ObservableCollection<MRechargeRuleItem>()); }
            set { _ruleItemList = value; RaisePropertyChanged("RuleItemList"); }
        }
    }
}
