/*
 * Code-behind for the profit report grid that recomputes the profit-rate total after every data
 * row has loaded. DataLoaded stores the item count in the shared count field, and each RowLoaded
 * counts it down. When the count reaches zero, the aggregate captioned as profit rate is set from
 * the profit and cost aggregates.
 */
using DepotManagement.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace DepotManagement.View
{
    /// <summary>
    /// ProfitStatisticsReport.xaml 的交互逻辑
    /// </summary>
    public partial class ProfitStatisticsReport : UserControl
    {
        int count;
        public ProfitStatisticsReport()
        {
            InitializeComponent();
            this.DataContext = new ProfitStatisticsReportVm();
        }

        private void gridview_DataLoaded(object sender, EventArgs e)
        {
            var list = (sender as RadGridView).ItemsSource as ObservableCollection<Model.WSale>;
            if (list != null)
            {
                // If ItemsSource is not an ObservableCollection of Model.WSale, count keeps its
                // previous value.
                count = list.Count;
            }
        }

        private void gridview_RowLoaded(object sender, RowLoadedEventArgs e)
        {
            if (count>0)
            {
                count = --count;
                if (count == 0)
                {
                    var aggregateResult = gridview.AggregateResults.FirstOrDefault(x => x.Caption.ToString().Trim()=="成本金额:");
                    var aggregateResult1 = gridview.AggregateResults.FirstOrDefault(x => x.Caption.ToString().Trim() == "利润金额:");
                    var aggregateResult2 = gridview.AggregateResults.FirstOrDefault(x => x.Caption.ToString().Trim() == "利润率:");
                    // A zero cost total shows 100% instead of dividing by zero.
                    if (Convert.ToDecimal(aggregateResult.Value)==0)
                    {
                        aggregateResult2.FormattedValue = "100%";
                    }
                    else
                    {
                        // For example, a profit of 50 over a cost of 200 gives 0.25, which the P
                        // format shows as a percentage of about 25.00%.
                        aggregateResult2.FormattedValue = (Convert.ToDecimal(aggregateResult1.Value) / Convert.ToDecimal(aggregateResult.Value)).ToString("P");
                    }
                }
            }
        }
    }
}
