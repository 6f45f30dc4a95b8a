// 补写：首次提交缺少此类（ALMERO.SvcModel.Report.UnitConsumeCollectModel），成员按调用方（022、025）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Report
{
    /// <summary>
    /// 单位消费汇总报表查询条件与结果
    /// </summary>
    [Serializable]
    public class UnitConsumeCollectModel : BaseViewModel
    {
        /// <summary>
        /// Holds an optional time window, classify, hotel and unit-name strings, and an optional
        /// int IsAddPmsPart, each behind a setter that stores the value and then calls
        /// RaisePropertyChanged with its name.
        /// </summary>
        private DateTime? _beginTime;
        public DateTime? BeginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; RaisePropertyChanged("BeginTime"); }
        }

        private string _classifyCode;
        public string ClassifyCode
        {
            get { return _classifyCode; }
            set { _classifyCode = value; RaisePropertyChanged("ClassifyCode"); }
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
        /// IsAddPmsPart is an int? rather than a bool, so it can be null, zero or any other number;
        /// the class gives no value a meaning.
        /// </summary>
        private int? _isAddPmsPart;
        public int? IsAddPmsPart
        {
            get { return _isAddPmsPart; }
            set { _isAddPmsPart = value; RaisePropertyChanged("IsAddPmsPart"); }
        }

        /// <summary>
        /// UnitName is stored as given, with no trimming, so leading or trailing spaces survive.
        /// </summary>
        private string _unitName;
        public string UnitName
        {
            get { return _unitName; }
            set { _unitName = value; RaisePropertyChanged("UnitName"); }
        }
    }
}
