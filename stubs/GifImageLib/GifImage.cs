// Stand-in for GifImageLib's GifImage, written from this project's caller: the splash window places
// <gifLib:GifImage x:Name="gif"/> and sets gif.Source to a GIF file path (relative to the program
// folder, or absolute). The control decodes the file and plays its frames in turn, using each frame's
// delay from the file (100 ms where it has none). A file that cannot be read throws from the setter.
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace GifImageLib
{
    public class GifImage : FrameworkElement
    {
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register(
            "Source", typeof(string), typeof(GifImage), new PropertyMetadata(null, OnSourceChanged));

        private readonly Image image = new Image { Stretch = Stretch.None };
        private readonly DispatcherTimer timer;
        private BitmapFrame[] frames = new BitmapFrame[0];
        private int current;

        public GifImage()
        {
            AddVisualChild(image);
            AddLogicalChild(image);
            timer = new DispatcherTimer(DispatcherPriority.Render, Dispatcher);
            timer.Tick += (s, e) => ShowFrame(current + 1);
            Unloaded += (s, e) => timer.Stop();
            Loaded += (s, e) =>
            {
                if (frames.Length > 1)
                {
                    timer.Start();
                }
            };
        }

        /// <summary>Path of the GIF file.</summary>
        public string Source
        {
            get { return (string)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        private static void OnSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((GifImage)d).Load((string)e.NewValue);
        }

        private void Load(string path)
        {
            timer.Stop();
            frames = new BitmapFrame[0];
            image.Source = null;
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            string full = Path.IsPathRooted(path) ? path : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
            var decoder = new GifBitmapDecoder(new Uri(full, UriKind.Absolute), BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
            frames = new BitmapFrame[decoder.Frames.Count];
            decoder.Frames.CopyTo(frames, 0);
            ShowFrame(0);
            if (frames.Length > 1 && IsLoaded)
            {
                timer.Start();
            }
        }

        private void ShowFrame(int index)
        {
            if (frames.Length == 0)
            {
                return;
            }
            current = index % frames.Length;
            image.Source = frames[current];
            timer.Interval = TimeSpan.FromMilliseconds(DelayOf(frames[current]));
        }

        private static int DelayOf(BitmapFrame frame)
        {
            try
            {
                var metadata = frame.Metadata as BitmapMetadata;
                var delay = metadata == null ? null : metadata.GetQuery("/grctlext/Delay");
                if (delay != null)
                {
                    int ms = Convert.ToInt32(delay) * 10;
                    if (ms > 0)
                    {
                        return ms;
                    }
                }
            }
            catch (NotSupportedException)
            {
            }
            return 100;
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
            return image;
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            image.Measure(availableSize);
            return image.DesiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            image.Arrange(new Rect(finalSize));
            return finalSize;
        }
    }
}
