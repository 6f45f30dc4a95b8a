/*
 * Code-behind that only loads the XAML and makes a new OutstandingPayablesReportVm the
 * DataContext, so the report is driven by bindings.
 */
using DepotManagement.ViewModels;
using System.Windows.Controls;

namespace DepotManagement.View
{
    /// <summary>
    /// OutstandingPayablesReport.xaml 的交互逻辑
    /// </summary>
    public partial class OutstandingPayablesReport : UserControl
    {
        public OutstandingPayablesReport()
        {
            InitializeComponent();
            this.DataContext = new OutstandingPayablesReportVm();
        }
    }
}
