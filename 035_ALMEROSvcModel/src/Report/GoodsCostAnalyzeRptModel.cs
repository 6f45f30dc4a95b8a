// 补写：首次提交缺少此类（ALMERO.SvcModel.Report.GoodsCostAnalyzeRptModel），成员按调用方（009、022、031）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Report
{
    /// <summary>
    /// 原料成本分析报表查询条件与结果
    /// </summary>
    [Serializable]
    public class GoodsCostAnalyzeRptModel : BaseViewModel
    {
        /// <summary>
        /// Both bounds are nullable and start null, so either can stay null while the other is set.
        /// </summary>
        private DateTime? _beginTime;
        public DateTime? BeginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; RaisePropertyChanged("BeginTime"); }
        }

        /// <summary>
        /// CategoryCode is a plain string with no validation here, so null, empty and whitespace
        /// are all accepted as assigned.
        /// </summary>
        private string _categoryCode;
        public string CategoryCode
        {
            get { return _categoryCode; }
            set { _categoryCode = value; RaisePropertyChanged("CategoryCode"); }
        }

        private DateTime? _endTime;
        public DateTime? EndTime
        {
            get { return _endTime; }
            set { _endTime = value; RaisePropertyChanged("EndTime"); }
        }

        /// <summary>
        /// The setter raises even when the same code is assigned twice, since no equality check
        /// runs first.
        /// </summary>
        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }
    }
}
