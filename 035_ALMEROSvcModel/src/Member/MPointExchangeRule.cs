// 补写：首次提交缺少此类（ALMERO.SvcModel.Member.MPointExchangeRule），成员按调用方（022、042）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Member
{
    /// <summary>
    /// 积分兑换规则
    /// </summary>
    [Serializable]
    public class MPointExchangeRule : BaseViewModel
    {
        /// <summary>
        /// Every setter here assigns and then calls RaisePropertyChanged with the property name as
        /// a literal, on each assignment even when the value is unchanged. Renaming a property
        /// means editing that string.
        /// </summary>
        private long? _activityID;
        public long? ActivityID
        {
            get { return _activityID; }
            set { _activityID = value; RaisePropertyChanged("ActivityID"); }
        }

        private int? _amount;
        public int? Amount
        {
            get { return _amount; }
            set { _amount = value; RaisePropertyChanged("Amount"); }
        }

        /// <summary>
        /// BeginTime and EndTime are stored independently. This class does not compare them, so any
        /// ordering rule has to be kept outside this class.
        /// </summary>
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

        private DateTime? _endTime;
        public DateTime? EndTime
        {
            get { return _endTime; }
            set { _endTime = value; RaisePropertyChanged("EndTime"); }
        }

        private short? _exchangeType;
        public short? ExchangeType
        {
            get { return _exchangeType; }
            set { _exchangeType = value; RaisePropertyChanged("ExchangeType"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        /// <summary>
        /// The key is named ID here, while GuestModel and MemberTypeInterestModel use Id, so code
        /// reading keys across these models must use each spelling.
        /// </summary>
        private long? _iD;
        public long? ID
        {
            get { return _iD; }
            set { _iD = value; RaisePropertyChanged("ID"); }
        }

        /// <summary>
        /// IsEnabled is a short? rather than a bool, so it holds null or any short code; this class
        /// does not restrict the values.
        /// </summary>
        private short? _isEnabled;
        public short? IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; RaisePropertyChanged("IsEnabled"); }
        }

        private string _itemCode;
        public string ItemCode
        {
            get { return _itemCode; }
            set { _itemCode = value; RaisePropertyChanged("ItemCode"); }
        }

        private string _itemName;
        public string ItemName
        {
            get { return _itemName; }
            set { _itemName = value; RaisePropertyChanged("ItemName"); }
        }

        private DateTime? _lastModTime;
        public DateTime? LastModTime
        {
            get { return _lastModTime; }
            set { _lastModTime = value; RaisePropertyChanged("LastModTime"); }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged("Name"); }
        }

        /// <summary>
        /// NeedPoint and Amount are int?, so each can hold up to 2,147,483,647 or null. Nothing
        /// here relates them to each other or rejects negatives.
        /// </summary>
        private int? _needPoint;
        public int? NeedPoint
        {
            get { return _needPoint; }
            set { _needPoint = value; RaisePropertyChanged("NeedPoint"); }
        }

        private string _operator;
        public string Operator
        {
            get { return _operator; }
            set { _operator = value; RaisePropertyChanged("Operator"); }
        }

        /// <summary>
        /// Replacing the list raises a notification, but adding or removing items in the existing
        /// List&lt;MemberTypeModel&gt; does not, since List&lt;T&gt; has no change events. The list
        /// may also be null, because it is never created here.
        /// </summary>
        private List<MemberTypeModel> _relatedMemberTypes;
        public List<MemberTypeModel> RelatedMemberTypes
        {
            get { return _relatedMemberTypes; }
            set { _relatedMemberTypes = value; RaisePropertyChanged("RelatedMemberTypes"); }
        }

        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged("Remark"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        /// <summary>
        /// This flag defaults to false and is separate from RelatedMemberTypes. Assigning the list
        /// does not set the flag, so a caller that changes the list must set the flag itself if it
        /// needs it true.
        /// </summary>
        private bool _updateRelatedMemberTypes;
        public bool UpdateRelatedMemberTypes
        {
            get { return _updateRelatedMemberTypes; }
            set { _updateRelatedMemberTypes = value; RaisePropertyChanged("UpdateRelatedMemberTypes"); }
        }
    }
}
