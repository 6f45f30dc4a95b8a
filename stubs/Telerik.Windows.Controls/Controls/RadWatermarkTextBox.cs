// Stand-in for Telerik UI for WPF, written from this project's callers: RadWatermarkTextBox.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Telerik.Windows.Controls
{
    /// <summary>TextBox that shows WatermarkContent while it is empty and has no focus.</summary>
    public class RadWatermarkTextBox : TextBox
    {
        public static readonly DependencyProperty WatermarkContentProperty = DependencyProperty.Register(
            "WatermarkContent", typeof(object), typeof(RadWatermarkTextBox), new PropertyMetadata(null, (d, e) => ((RadWatermarkTextBox)d).UpdateWatermark()));

        private WatermarkAdorner adorner;

        public RadWatermarkTextBox()
        {
            Loaded += (s, e) => UpdateWatermark();
            Unloaded += (s, e) => RemoveAdorner();
            TextChanged += (s, e) => UpdateWatermark();
            GotKeyboardFocus += (s, e) => UpdateWatermark();
            LostKeyboardFocus += (s, e) => UpdateWatermark();
        }

        public object WatermarkContent
        {
            get { return GetValue(WatermarkContentProperty); }
            set { SetValue(WatermarkContentProperty, value); }
        }

        private void UpdateWatermark()
        {
            // The watermark hides as soon as the box has focus; Telerik's control can keep it
            // until text is typed (WatermarkBehavior), which this stub lacks.
            bool show = IsLoaded && WatermarkContent != null && string.IsNullOrEmpty(Text) && !IsKeyboardFocusWithin;
            if (!show) { RemoveAdorner(); return; }
            var layer = AdornerLayer.GetAdornerLayer(this);
            if (layer == null) return;
            if (adorner == null)
            {
                adorner = new WatermarkAdorner(this);
                layer.Add(adorner);
            }
            adorner.Presenter.Content = WatermarkContent;
        }

        private void RemoveAdorner()
        {
            if (adorner == null) return;
            AdornerLayer.GetAdornerLayer(this)?.Remove(adorner);
            adorner = null;
        }

        private sealed class WatermarkAdorner : Adorner
        {
            public readonly ContentPresenter Presenter;

            public WatermarkAdorner(RadWatermarkTextBox box) : base(box)
            {
                IsHitTestVisible = false;
                Presenter = new ContentPresenter
                {
                    Opacity = 0.5,
                    Margin = new Thickness(box.Padding.Left + box.BorderThickness.Left + 2, box.Padding.Top + box.BorderThickness.Top, 0, 0),
                    VerticalAlignment = box.VerticalContentAlignment,
                    HorizontalAlignment = HorizontalAlignment.Left
                };
                AddVisualChild(Presenter);
            }

            protected override int VisualChildrenCount => 1;

            protected override Visual GetVisualChild(int index) => Presenter;

            protected override Size MeasureOverride(Size constraint)
            {
                Presenter.Measure(AdornedElement.RenderSize);
                return AdornedElement.RenderSize;
            }

            protected override Size ArrangeOverride(Size finalSize)
            {
                Presenter.Arrange(new Rect(finalSize));
                return finalSize;
            }
        }
    }
}
