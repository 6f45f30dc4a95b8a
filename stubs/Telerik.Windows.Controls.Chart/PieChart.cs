// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls.Chart), written from this project's
// callers: RadPieChart, PieSeries and PieDataPoint, drawn as a plain pie.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using Telerik.Charting;
using Telerik.Windows.Controls.ChartView;

[assembly: XmlnsPrefix("http://schemas.telerik.com/2008/xaml/presentation", "telerik")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.ChartView")]

namespace Telerik.Charting
{
    /// <summary>One slice of a pie: its value and the label shown for it.</summary>
    public class PieDataPoint : INotifyPropertyChanged
    {
        private double value;
        private object label;

        public event PropertyChangedEventHandler PropertyChanged;

        public double Value
        {
            get { return value; }
            set { this.value = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value))); }
        }

        public object Label
        {
            get { return label; }
            set { label = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Label))); }
        }
    }
}

namespace Telerik.Windows.Controls.ChartView
{
    /// <summary>Draws its data points as slices sized by value; ShowLabels writes each label (or value) on its slice.</summary>
    [ContentProperty("DataPoints")]
    public class PieSeries : FrameworkElement
    {
        /// <summary>
        /// Slices take these eight fixed brushes in turn by their index, repeating after the
        /// eighth; Telerik's chart takes its colours from a palette that can be set on the chart,
        /// which this stub gives no way to change.
        /// </summary>
        private static readonly Brush[] Palette =
        {
            Brushes.SteelBlue, Brushes.OrangeRed, Brushes.SeaGreen, Brushes.Goldenrod,
            Brushes.MediumPurple, Brushes.IndianRed, Brushes.CadetBlue, Brushes.Olive
        };

        public static readonly DependencyProperty ShowLabelsProperty = DependencyProperty.Register(
            "ShowLabels", typeof(bool), typeof(PieSeries), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        public PieSeries()
        {
            DataPoints = new ObservableCollection<PieDataPoint>();
            DataPoints.CollectionChanged += OnPointsChanged;
        }

        /// <summary>
        /// Slices come only from points added to this collection; this stub has no ItemsSource or
        /// ValueBinding, which Telerik's PieSeries offers for data-bound slices.
        /// </summary>
        public ObservableCollection<PieDataPoint> DataPoints { get; }

        public bool ShowLabels
        {
            get { return (bool)GetValue(ShowLabelsProperty); }
            set { SetValue(ShowLabelsProperty, value); }
        }

        private void OnPointsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null) foreach (PieDataPoint p in e.OldItems) p.PropertyChanged -= OnPointChanged;
            if (e.NewItems != null) foreach (PieDataPoint p in e.NewItems) p.PropertyChanged += OnPointChanged;
            if (e.Action == NotifyCollectionChangedAction.Reset) foreach (var p in DataPoints) { p.PropertyChanged -= OnPointChanged; p.PropertyChanged += OnPointChanged; }
            InvalidateVisual();
        }

        private void OnPointChanged(object sender, PropertyChangedEventArgs e) => InvalidateVisual();

        protected override void OnRender(DrawingContext dc)
        {
            var points = DataPoints.Where(p => p.Value > 0).ToList();
            double total = points.Sum(p => p.Value);
            if (total <= 0 || ActualWidth <= 0 || ActualHeight <= 0) return;
            var center = new Point(ActualWidth / 2, ActualHeight / 2);
            double radius = Math.Min(ActualWidth, ActualHeight) / 2 * 0.8;
            double start = -90;
            for (int i = 0; i < points.Count; i++)
            {
                double sweep = points[i].Value / total * 360;
                var brush = Palette[i % Palette.Length];
                if (points.Count == 1)
                    dc.DrawEllipse(brush, null, center, radius, radius);
                else
                    dc.DrawGeometry(brush, new Pen(Brushes.White, 1), Slice(center, radius, start, sweep));
                if (ShowLabels)
                {
                    // Each label uses one fixed font, size and colour, and shows the point's
                    // Label, or its Value when Label is null; Telerik formats series labels
                    // through label definitions set on the series.
                    var text = new FormattedText(Convert.ToString(points[i].Label ?? points[i].Value, CultureInfo.CurrentCulture),
                        CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Microsoft YaHei"), 12, Brushes.Black,
                        VisualTreeHelper.GetDpi(this).PixelsPerDip);
                    var at = At(center, radius * 0.6, start + sweep / 2);
                    dc.DrawText(text, new Point(at.X - text.Width / 2, at.Y - text.Height / 2));
                }
                start += sweep;
            }
        }

        private static Point At(Point center, double radius, double angle)
        {
            double rad = angle * Math.PI / 180;
            return new Point(center.X + radius * Math.Cos(rad), center.Y + radius * Math.Sin(rad));
        }

        private static Geometry Slice(Point center, double radius, double start, double sweep)
        {
            var figure = new PathFigure { StartPoint = center, IsClosed = true };
            figure.Segments.Add(new LineSegment(At(center, radius, start), true));
            figure.Segments.Add(new ArcSegment(At(center, radius, start + sweep), new Size(radius, radius), 0, sweep > 180, SweepDirection.Clockwise, true));
            return new PathGeometry(new[] { figure });
        }
    }
}

namespace Telerik.Windows.Controls
{
    /// <summary>Shows its pie series on top of each other, each filling the chart.</summary>
    [ContentProperty("Series")]
    public class RadPieChart : FrameworkElement
    {
        private readonly VisualCollection visuals;

        public RadPieChart()
        {
            visuals = new VisualCollection(this);
            Series = new ObservableCollection<PieSeries>();
            Series.CollectionChanged += (s, e) =>
            {
                if (e.OldItems != null) foreach (PieSeries x in e.OldItems) { visuals.Remove(x); RemoveLogicalChild(x); }
                if (e.NewItems != null) foreach (PieSeries x in e.NewItems) { visuals.Add(x); AddLogicalChild(x); }
                InvalidateMeasure();
            };
        }

        public ObservableCollection<PieSeries> Series { get; }

        protected override int VisualChildrenCount => visuals.Count;

        protected override Visual GetVisualChild(int index) => visuals[index];

        protected override System.Collections.IEnumerator LogicalChildren => Series.GetEnumerator();

        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (var s in Series) s.Measure(availableSize);
            return new Size(double.IsInfinity(availableSize.Width) ? 0 : availableSize.Width, double.IsInfinity(availableSize.Height) ? 0 : availableSize.Height);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            foreach (var s in Series) s.Arrange(new Rect(finalSize));
            return finalSize;
        }
    }
}
