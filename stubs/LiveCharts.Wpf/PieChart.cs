// Stand-in for LiveCharts.Wpf's PieSeries and PieChart, written from this project's callers: view
// models build PieSeries { Title, Values, DataLabels } into a SeriesCollection, and the views place
// <lvc:PieChart x:Name=".." Grid.Row=".."/>, 020's MarketingManagementView with Series bound to those
// collections. The chart draws one slice per series, sized by the sum of
// its values, with the value as a label when DataLabels is set and the title as the slice's tooltip.
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using LiveCharts.Defaults;

namespace LiveCharts.Wpf
{
    public class PieSeries : ISeriesView
    {
        public string Title { get; set; }

        public IChartValues Values { get; set; }

        public bool DataLabels { get; set; }

        internal double Total
        {
            get
            {
                if (Values == null)
                {
                    return 0d;
                }
                // Only ObservableValue items are summed, so a series holding plain numbers totals
                // zero and gets no slice, while LiveCharts plots plain numeric values as well.
                return Values.OfType<ObservableValue>().Sum(v => v.Value);
            }
        }
    }

    public class PieChart : Control
    {
        private static readonly Brush[] Palette =
        {
            Brushes.SteelBlue, Brushes.IndianRed, Brushes.SeaGreen, Brushes.Goldenrod, Brushes.MediumPurple,
            Brushes.Chocolate, Brushes.CadetBlue, Brushes.OliveDrab, Brushes.PaleVioletRed, Brushes.SlateGray
        };

        public static readonly DependencyProperty SeriesProperty = DependencyProperty.Register(
            "Series", typeof(SeriesCollection), typeof(PieChart), new PropertyMetadata(null, OnSeriesChanged));

        private readonly Canvas canvas = new Canvas { ClipToBounds = true };

        public PieChart()
        {
            AddVisualChild(canvas);
            AddLogicalChild(canvas);
            SizeChanged += (s, e) => Redraw();
        }

        public SeriesCollection Series
        {
            get { return (SeriesCollection)GetValue(SeriesProperty); }
            set { SetValue(SeriesProperty, value); }
        }

        private static void OnSeriesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var chart = (PieChart)d;
            var oldSeries = e.OldValue as SeriesCollection;
            if (oldSeries != null)
            {
                oldSeries.CollectionChanged -= chart.OnCollectionChanged;
            }
            var newSeries = e.NewValue as SeriesCollection;
            if (newSeries != null)
            {
                newSeries.CollectionChanged += chart.OnCollectionChanged;
            }
            chart.Redraw();
        }

        /// <summary>
        /// The chart is redrawn only when whole series are added, removed or cleared, on a resize
        /// or when Series is replaced; a later change to a series' Values is not drawn, unlike
        /// LiveCharts, which updates when chart values change.
        /// </summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The view models may fill the collection off the UI thread.
            Dispatcher.BeginInvoke(new Action(Redraw));
        }

        /// <summary>
        /// The slices are rebuilt at once with no animation and take their colours from the fixed
        /// palette by series index, while LiveCharts animates by default.
        /// </summary>
        private void Redraw()
        {
            canvas.Children.Clear();
            var series = Series == null ? new PieSeries[0] : Series.OfType<PieSeries>().ToArray();
            double total = series.Sum(s => s.Total);
            double radius = Math.Min(ActualWidth, ActualHeight) / 2d - 4d;
            if (total <= 0d || radius <= 0d)
            {
                return;
            }
            var center = new Point(ActualWidth / 2d, ActualHeight / 2d);
            double start = -90d;
            for (int i = 0; i < series.Length; i++)
            {
                double value = series[i].Total;
                if (value <= 0d)
                {
                    continue;
                }
                double sweep = value / total * 360d;
                var slice = new Path
                {
                    Fill = Palette[i % Palette.Length],
                    Stroke = Brushes.White,
                    StrokeThickness = 1d,
                    Data = SliceGeometry(center, radius, start, sweep),
                    ToolTip = series[i].Title
                };
                canvas.Children.Add(slice);
                if (series[i].DataLabels)
                {
                    double middle = (start + sweep / 2d) * Math.PI / 180d;
                    var label = new TextBlock { Text = value.ToString("0.##"), Foreground = Brushes.White };
                    label.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    Canvas.SetLeft(label, center.X + Math.Cos(middle) * radius * 0.65d - label.DesiredSize.Width / 2d);
                    Canvas.SetTop(label, center.Y + Math.Sin(middle) * radius * 0.65d - label.DesiredSize.Height / 2d);
                    canvas.Children.Add(label);
                }
                start += sweep;
            }
        }

        private static Geometry SliceGeometry(Point center, double radius, double startAngle, double sweep)
        {
            if (sweep >= 359.99d)
            {
                return new EllipseGeometry(center, radius, radius);
            }
            Func<double, Point> at = a => new Point(
                center.X + radius * Math.Cos(a * Math.PI / 180d),
                center.Y + radius * Math.Sin(a * Math.PI / 180d));
            var figure = new PathFigure { StartPoint = center, IsClosed = true };
            figure.Segments.Add(new LineSegment(at(startAngle), true));
            figure.Segments.Add(new ArcSegment(at(startAngle + sweep), new Size(radius, radius), 0d, sweep > 180d, SweepDirection.Clockwise, true));
            var geometry = new PathGeometry();
            geometry.Figures.Add(figure);
            return geometry;
        }

        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override Visual GetVisualChild(int index)
        {
            if (index != 0)
            {
                throw new ArgumentOutOfRangeException("index");
            }
            return canvas;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            canvas.Measure(constraint);
            return new Size(0d, 0d);
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            canvas.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }
    }
}
