// Stand-in for MahApps.Metro, written from this project's callers: a tab page whose header shows
// a close button while CloseButtonEnabled is true; the button takes the page out of its tab control.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace MahApps.Metro.Controls
{
    public class MetroTabItem : TabItem
    {
        // Marks the close button of the header template, so clicks of other buttons are left alone.
        private static readonly object CloseButtonMark = new object();

        private static readonly DataTemplate CloseableHeaderTemplate = CreateHeaderTemplate();

        public static readonly DependencyProperty CloseButtonEnabledProperty =
            DependencyProperty.Register("CloseButtonEnabled", typeof(bool), typeof(MetroTabItem), new PropertyMetadata(false));

        public bool CloseButtonEnabled
        {
            get { return (bool)GetValue(CloseButtonEnabledProperty); }
            set { SetValue(CloseButtonEnabledProperty, value); }
        }

        public MetroTabItem()
        {
            SetCurrentValue(HeaderTemplateProperty, CloseableHeaderTemplate);
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnCloseButtonClick));
        }

        private void OnCloseButtonClick(object sender, RoutedEventArgs e)
        {
            var button = e.OriginalSource as Button;
            if (button == null || button.Tag != CloseButtonMark || !CloseButtonEnabled)
            {
                return;
            }
            e.Handled = true;
            // The page is removed straight away with no closing event to cancel it, unlike
            // MahApps, whose tab controls raise TabItemClosing first; when the owner uses
            // ItemsSource, nothing is removed.
            var owner = ItemsControl.ItemsControlFromItemContainer(this);
            if (owner != null && owner.ItemsSource == null)
            {
                owner.Items.Remove(this);
            }
        }

        private static DataTemplate CreateHeaderTemplate()
        {
            var panel = new FrameworkElementFactory(typeof(DockPanel));

            var close = new FrameworkElementFactory(typeof(Button));
            close.SetValue(FrameworkElement.TagProperty, CloseButtonMark);
            close.SetValue(DockPanel.DockProperty, Dock.Right);
            close.SetValue(ContentControl.ContentProperty, "\u00D7");
            close.SetValue(FrameworkElement.MarginProperty, new Thickness(6, 0, 0, 0));
            close.SetValue(Control.PaddingProperty, new Thickness(3, 0, 3, 0));
            close.SetValue(Control.BorderThicknessProperty, new Thickness(0));
            close.SetValue(Control.BackgroundProperty, System.Windows.Media.Brushes.Transparent);
            close.SetValue(FrameworkElement.FocusableProperty, false);
            close.SetBinding(UIElement.VisibilityProperty, new Binding("CloseButtonEnabled")
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(MetroTabItem), 1),
                Converter = new BooleanToVisibilityConverter()
            });
            panel.AppendChild(close);

            var header = new FrameworkElementFactory(typeof(ContentPresenter));
            header.SetBinding(ContentPresenter.ContentProperty, new Binding());
            header.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
            panel.AppendChild(header);

            var template = new DataTemplate { VisualTree = panel };
            template.Seal();
            return template;
        }
    }
}
