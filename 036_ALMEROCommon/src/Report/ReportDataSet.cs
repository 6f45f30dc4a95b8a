namespace ALMERO.Common.Report
{
    /// <summary>
    /// 报表数据来源参数
    /// </summary>
    public class ReportDataSet
    {
        /// <summary>
        /// 数据源名称
        /// </summary>
        public string DataSource { get; set; }

        /// <summary>
        /// 数据集名称
        /// </summary>
        public string DataSet { get; set; }
    }
}
