namespace Report.ReportModels
{
    /// <summary>
    /// 加载报表数据委托
    /// </summary>
    public delegate object LoadDataDelegate(ReportDataSet rds);
}
