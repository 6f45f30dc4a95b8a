// 补写：首次提交缺少此类（ALMERO.SvcModel.Report.MemberConsumeModel），成员按调用方（022、025、042）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Report
{
    /// <summary>
    /// 会员消费报表查询条件与结果
    /// </summary>
    [Serializable]
    public class MemberConsumeModel : BaseViewModel
    {
        /// <summary>
        /// Bundles two optional DateTime bounds, an optional int amount and five strings. Every
        /// setter stores the value and then calls RaisePropertyChanged with the matching name, with
        /// no equality check, so assigning the same value again still raises a notification. The
        /// class keeps no rule between its fields: BeginTime may be later than EndTime, and either
        /// may stay null.
        /// </summary>
        private DateTime? _beginTime;
        public DateTime? BeginTime
        {
            get { return _beginTime; }
            // The literal passed to RaisePropertyChanged must stay equal to the property name;
            // renaming one without the other sends the notification under a stale name.
            set { _beginTime = value; RaisePropertyChanged("BeginTime"); }
        }

        private string _cardNo;
        public string CardNo
        {
            get { return _cardNo; }
            set { _cardNo = value; RaisePropertyChanged("CardNo"); }
        }

        private string _createrName;
        public string CreaterName
        {
            get { return _createrName; }
            set { _createrName = value; RaisePropertyChanged("CreaterName"); }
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

        private string _memberNo;
        public string MemberNo
        {
            get { return _memberNo; }
            set { _memberNo = value; RaisePropertyChanged("MemberNo"); }
        }

        /// <summary>
        /// OrderMoney is a nullable int, so null stays distinct from zero, and no sign or range is
        /// enforced.
        /// </summary>
        private int? _orderMoney;
        public int? OrderMoney
        {
            get { return _orderMoney; }
            set { _orderMoney = value; RaisePropertyChanged("OrderMoney"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }
    }
}
