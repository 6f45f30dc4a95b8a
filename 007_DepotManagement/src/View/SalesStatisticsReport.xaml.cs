/*
 * Code-behind that loads the XAML and makes a new SalesStatisticsReportVm the DataContext, so the
 * report is driven by bindings.
 */
using DepotManagement.ViewModels;
using System.Windows.Controls;

namespace DepotManagement.View
{
    /// <summary>
    /// SalesStatisticsReport.xaml 的交互逻辑
    /// </summary>
    public partial class SalesStatisticsReport : UserControl
    {
        public SalesStatisticsReport()
        {
            InitializeComponent();
            this.DataContext = new SalesStatisticsReportVm();
        }
    }
}
