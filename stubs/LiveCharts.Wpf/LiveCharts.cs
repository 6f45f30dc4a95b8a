// Stand-in for the LiveCharts core types, written from this project's view models
// (MarketingManagementVM, FinancialMnagementVM): a SeriesCollection they Add PieSeries to and Clear,
// ChartValues<ObservableValue> built with a collection initializer, new ObservableValue(double).
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace LiveCharts
{
    /// <summary>The values of one series.</summary>
    public interface IChartValues : IList
    {
    }

    /// <summary>One series of a chart.</summary>
    public interface ISeriesView
    {
        string Title { get; }

        IChartValues Values { get; }

        bool DataLabels { get; }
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
    /// <summary>A single value that tells when it changes.</summary>
    public class ObservableValue : INotifyPropertyChanged
    {
        private double value;

        public ObservableValue()
        {
        }

        public ObservableValue(double value)
        {
            this.value = value;
        }

        public double Value
        {
            get { return value; }
            set
            {
                this.value = value;
                var handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs("Value"));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
