// 补写：首次提交缺少 CustomReportModel，按调用方（View/CustomBusinessDetailRpt.xaml.cs 的 load_data）写出：
// 自定义营业明细一行，左边销售项目及金额，右边结算方式及金额；某一边行数不足时填 null，故金额为可空。字段的原中文说明无从得知。
using System;

namespace Reports.ReportModels
{
    /// <summary>
    /// 自定义营业明细
    /// </summary>
    public class CustomReportModel
    {
        /// <summary>
        /// 销售项目
        /// </summary>
        public String project { get; set; }

        /// <summary>
        /// 销售金额
        /// </summary>
        public Decimal? prototal { get; set; }

        /// <summary>
        /// 结算方式
        /// </summary>
        public String jsways { get; set; }

        /// <summary>
        /// 结算金额
        /// </summary>
        public Decimal? jstotal { get; set; }
    }
}
