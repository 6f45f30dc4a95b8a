// 补写：首次提交缺少此类（ALMERO.SvcModel.Report.TimeIntervalReportModel），成员按调用方（009、022、031）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Report
{
    /// <summary>
    /// 时段营业报表查询条件与结果
    /// </summary>
    [Serializable]
    public class TimeIntervalReportModel : BaseViewModel
    {
        /// <summary>
        /// Pairs an optional hour value with its display text; both are plain stored properties
        /// with store-then-notify setters.
        /// </summary>
        private int? _timeInterval;
        /// <summary>
        /// 时段（小时数，031 TimeIntervalRptView 拼成“14:00:00-14:59:59”）
        /// </summary>
        public int? TimeInterval
        {
            get { return _timeInterval; }
            set { _timeInterval = value; RaisePropertyChanged("TimeInterval"); }
        }

        /// <summary>
        /// StrTimeInterval is not derived from TimeInterval inside this class. Changing the hour,
        /// or setting it to null, leaves the text as it was.
        /// </summary>
        private string _strTimeInterval;
        /// <summary>
        /// 时段显示文字
        /// </summary>
        public string StrTimeInterval
        {
            get { return _strTimeInterval; }
            set { _strTimeInterval = value; RaisePropertyChanged("StrTimeInterval"); }
        }
    }
}
