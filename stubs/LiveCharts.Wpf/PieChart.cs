// Stand-in for LiveCharts.Wpf's PieSeries and PieChart, written from this project's callers: view
// models build PieSeries { Title, Values, DataLabels } into a SeriesCollection, and the views place
// <lvc:PieChart x:Name=".." Grid.Row=".."/> and give it no series, so the chart here is an empty control.
using System.Windows.Controls;

namespace LiveCharts.Wpf
{
    public class PieSeries : ISeriesView
    {
        public string Title { get; set; }

        public IChartValues Values { get; set; }

        public bool DataLabels { get; set; }
    }

    public class PieChart : Control
    {
    }
}
