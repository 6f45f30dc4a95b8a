// Stand-in for Telerik UI for WPF, written from this project's callers: RadTabControl, RadTabItem and
// the selection event data with the Telerik handler signature.
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    /// <summary>Selection change data of the Telerik selectors.</summary>
    public class RadSelectionChangedEventArgs : SelectionChangedEventArgs
    {
        public RadSelectionChangedEventArgs(RoutedEvent routedEvent, IList removedItems, IList addedItems)
            : base(routedEvent, removedItems, addedItems)
        {
        }
    }

    public delegate void RadSelectionChangedEventHandler(object sender, RadSelectionChangedEventArgs e);

    /// <summary>TabControl whose SelectionChanged handlers take RadSelectionChangedEventArgs.</summary>
    public class RadTabControl : TabControl
    {
        /// <summary>Raised after the selected tab changes (only for this control's own selection).</summary>
        public new event RadSelectionChangedEventHandler SelectionChanged;

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            var handler = SelectionChanged;
            if (handler != null)
            {
                var args = new RadSelectionChangedEventArgs(Selector.SelectionChangedEvent, e.RemovedItems, e.AddedItems) { Source = this };
                handler(this, args);
            }
        }

        protected override DependencyObject GetContainerForItemOverride() => new RadTabItem();

        protected override bool IsItemItsOwnContainerOverride(object item) => item is TabItem;
    }

    /// <summary>TabItem.</summary>
    public class RadTabItem : TabItem
    {
    }
}
