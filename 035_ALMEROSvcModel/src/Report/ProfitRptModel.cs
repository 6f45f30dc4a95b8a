// 补写：首次提交缺少此类（ALMERO.SvcModel.Report.ProfitRptModel），成员按调用方（009、022、031）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Report
{
    /// <summary>
    /// 毛利报表查询条件与结果
    /// </summary>
    [Serializable]
    public class ProfitRptModel : BaseViewModel
    {
        /// <summary>
        /// Stores a nullable BeginTime/EndTime pair and hotel and site codes, each behind a setter
        /// that assigns the field and then calls RaisePropertyChanged with a literal name. Because
        /// the class is marked Serializable, its private fields are what binary serialization
        /// writes.
        /// </summary>
        private DateTime? _beginTime;
        public DateTime? BeginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; RaisePropertyChanged("BeginTime"); }
        }

        /// <summary>
        /// A null EndTime stays null; no default such as the current time is filled in.
        /// </summary>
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

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }
    }
}
