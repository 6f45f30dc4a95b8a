// 补写：首次提交缺少此类（ALMERO.SvcModel.Report.MemberRechargeDetailModel），成员按调用方（022、025、041、052）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Report
{
    /// <summary>
    /// 会员充值明细报表查询条件与结果
    /// </summary>
    [Serializable]
    public class MemberRechargeDetailModel : BaseViewModel
    {
        /// <summary>
        /// Combines an optional time window, an optional short CashOut value and seven strings, all
        /// using the same store-then-notify setter. Each setter writes its backing field first and
        /// only then calls RaisePropertyChanged, so a listener that reads the property during the
        /// notification already sees the new value.
        /// </summary>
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
        /// CashOut is a nullable short, so it ranges from -32768 to 32767 and null is kept distinct
        /// from zero; the meaning of its values is not defined here.
        /// </summary>
        private short? _cashOut;
        public short? CashOut
        {
            get { return _cashOut; }
            set { _cashOut = value; RaisePropertyChanged("CashOut"); }
        }

        private string _creater;
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; RaisePropertyChanged("Creater"); }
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

        private string _projectType;
        public string ProjectType
        {
            get { return _projectType; }
            set { _projectType = value; RaisePropertyChanged("ProjectType"); }
        }

        private string _salesMan;
        public string SalesMan
        {
            get { return _salesMan; }
            set { _salesMan = value; RaisePropertyChanged("SalesMan"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        /// <summary>
        /// Type is a string rather than an enum, so any text is accepted and no set of allowed
        /// values is enforced.
        /// </summary>
        private string _type;
        public string Type
        {
            get { return _type; }
            set { _type = value; RaisePropertyChanged("Type"); }
        }
    }
}
