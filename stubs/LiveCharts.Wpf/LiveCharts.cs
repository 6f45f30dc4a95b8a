// Stand-in for the LiveCharts core types, written from this project's view models
// (MarketingManagementVM, FinancialMnagementVM): a SeriesCollection they Add PieSeries to and Clear,
// ChartValues<ObservableValue> built with a collection initializer, new ObservableValue(double).
using System.Collections;
using System.Collections.ObjectModel;

namespace LiveCharts
{
    /// <summary>The values of one series.</summary>
    public interface IChartValues : IList
    {
    }

    /// <summary>One series of a chart.</summary>
    public interface ISeriesView
    {
    }

    public class SeriesCollection : ObservableCollection<ISeriesView>
    {
    }

    public class ChartValues<T> : ObservableCollection<T>, IChartValues
    {
    }
}

namespace LiveCharts.Defaults
{
    /// <summary>A single value of a series.</summary>
    public class ObservableValue
    {
        public ObservableValue(double value)
        {
            Value = value;
        }

        public double Value { get; private set; }
    }
}
