/*
 * Declares a callback that produces a data object from a ReportDataSet.
 */
namespace ALMERO.Common.Report
{
    public delegate object LoadDataDelegate(ReportDataSet rds); //声明委托
}
