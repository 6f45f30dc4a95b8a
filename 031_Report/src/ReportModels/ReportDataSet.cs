namespace Report.ReportModels
{
    /// <summary>
    /// Tells the OnLoadData subscriber which data source and dataset the report is requesting.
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
