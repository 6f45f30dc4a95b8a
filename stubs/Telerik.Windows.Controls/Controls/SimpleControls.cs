// Stand-in for Telerik UI for WPF, written from this project's callers: the controls that are plain
// WPF controls with a few added members (RadButton, RadToggleButton, RadComboBox, RadListBox, RadExpander).
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

namespace Telerik.Windows.Controls
{
    /// <summary>Button.</summary>
    public class RadButton : Button
    {
        public static readonly DependencyProperty IsOffsetDefaultProperty = DependencyProperty.Register(
            "IsOffsetDefault", typeof(bool), typeof(RadButton), new PropertyMetadata(false));

        /// <summary>Kept as set; it changes nothing in this stand-in's look.</summary>
        public bool IsOffsetDefault
        {
            get { return (bool)GetValue(IsOffsetDefaultProperty); }
            set { SetValue(IsOffsetDefaultProperty, value); }
        }
    }

    /// <summary>ToggleButton.</summary>
    public class RadToggleButton : ToggleButton
    {
    }

    /// <summary>ComboBox whose drop-down button is a RadToggleButton.</summary>
    public class RadComboBox : ComboBox
    {
        /// <summary>
        /// Puts a RadToggleButton in place of the template's drop-down ToggleButton, with the same
        /// style and layout and bound to IsDropDownOpen.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            var old = this.ChildrenOfType<ToggleButton>().FirstOrDefault(t => t.TemplatedParent == this && !(t is RadToggleButton));
            if (old == null || !(VisualTreeHelper.GetParent(old) is Panel panel)) return;
            var toggle = new RadToggleButton
            {
                Style = old.Style,
                ClickMode = old.ClickMode,
                Focusable = old.Focusable,
                IsTabStop = old.IsTabStop,
                HorizontalAlignment = old.HorizontalAlignment,
                VerticalAlignment = old.VerticalAlignment,
                Width = old.Width,
                Margin = old.Margin,
                Background = old.Background,
                BorderBrush = old.BorderBrush,
                BorderThickness = old.BorderThickness
            };
            Grid.SetColumn(toggle, Grid.GetColumn(old));
            Grid.SetColumnSpan(toggle, Grid.GetColumnSpan(old));
            Grid.SetRow(toggle, Grid.GetRow(old));
            Grid.SetRowSpan(toggle, Grid.GetRowSpan(old));
            toggle.SetBinding(ToggleButton.IsCheckedProperty, new Binding(nameof(IsDropDownOpen)) { Source = this, Mode = BindingMode.TwoWay });
            int index = panel.Children.IndexOf(old);
            panel.Children.RemoveAt(index);
            panel.Children.Insert(index, toggle);
        }

        protected override DependencyObject GetContainerForItemOverride() => new RadComboBoxItem();

        protected override bool IsItemItsOwnContainerOverride(object item) => item is ComboBoxItem;
    }

    /// <summary>ComboBoxItem.</summary>
    public class RadComboBoxItem : ComboBoxItem
    {
    }

    /// <summary>ListBox.</summary>
    public class RadListBox : ListBox
    {
    }

    /// <summary>Expander whose Collapsed handlers take RadRoutedEventArgs (006's IntermediaryRakeBackView and IntermediaryAccountQueryView).</summary>
    public class RadExpander : Expander
    {
        /// <summary>Raised after the expander collapses.</summary>
        public new event RadRoutedEventHandler Collapsed;

        protected override void OnCollapsed()
        {
            base.OnCollapsed();
            Collapsed?.Invoke(this, new RadRoutedEventArgs { RoutedEvent = Expander.CollapsedEvent, Source = this });
        }
    }
}
