// 补写：首次提交缺少此类（ALMERO.SvcModel.Report.MemberCardPayModel），成员按调用方（022、025、042）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Report
{
    /// <summary>
    /// 会员卡支付报表查询条件与结果
    /// </summary>
    [Serializable]
    public class MemberCardPayModel : BaseViewModel
    {
        /// <summary>
        /// ArchivesNo and CardNo are separate strings, and neither is derived from or checked
        /// against the other.
        /// </summary>
        private string _archivesNo;
        public string ArchivesNo
        {
            get { return _archivesNo; }
            set { _archivesNo = value; RaisePropertyChanged("ArchivesNo"); }
        }

        private DateTime? _beginTime;
        public DateTime? BeginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; RaisePropertyChanged("BeginTime"); }
        }

        private string _cardNo;
        public string CardNo
        {
            get { return _cardNo; }
            set { _cardNo = value; RaisePropertyChanged("CardNo"); }
        }

        /// <summary>
        /// The spelling CreaterName is also the raised name string, so binding by name must match
        /// it exactly.
        /// </summary>
        private string _createrName;
        public string CreaterName
        {
            get { return _createrName; }
            set { _createrName = value; RaisePropertyChanged("CreaterName"); }
        }

        /// <summary>
        /// DiffHotelSiteCode is an independent string next to SiteCode and HotelCode, and assigning
        /// it changes neither.
        /// </summary>
        private string _diffHotelSiteCode;
        public string DiffHotelSiteCode
        {
            get { return _diffHotelSiteCode; }
            set { _diffHotelSiteCode = value; RaisePropertyChanged("DiffHotelSiteCode"); }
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

        /// <summary>
        /// IsReport is a plain bool defaulting to false, unlike the nullable fields here, so it has
        /// no unset state.
        /// </summary>
        private bool _isReport;
        public bool IsReport
        {
            get { return _isReport; }
            set { _isReport = value; RaisePropertyChanged("IsReport"); }
        }

        /// <summary>
        /// Money is int? while OverPayment is plain int. Money can be null, but OverPayment
        /// defaults to 0 and cannot be told apart from an explicit zero.
        /// </summary>
        private int? _money;
        public int? Money
        {
            get { return _money; }
            set { _money = value; RaisePropertyChanged("Money"); }
        }

        /// <summary>
        /// Both amounts hold whole numbers only, up to 2,147,483,647, and a larger sum does not fit
        /// in int.
        /// </summary>
        private int _overPayment;
        public int OverPayment
        {
            get { return _overPayment; }
            set { _overPayment = value; RaisePropertyChanged("OverPayment"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        /// <summary>
        /// TypeCode is stored as given, and no check here ties it to any list of types.
        /// </summary>
        private string _typeCode;
        public string TypeCode
        {
            get { return _typeCode; }
            set { _typeCode = value; RaisePropertyChanged("TypeCode"); }
        }
    }
}
