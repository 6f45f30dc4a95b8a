// Stand-in for Telerik UI for WPF, written from this project's callers: RadDocking, RadSplitContainer,
// RadPaneGroup, RadPane and DockState.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Telerik.Windows.Controls
{
    /// <summary>Where a split container is docked (the sides the callers use).</summary>
    public enum DockState
    {
        DockedLeft,
        DockedRight
    }

    /// <summary>
    /// Lays out its split containers in a DockPanel by their InitialPosition; the last container
    /// docked left fills the room the others leave.
    /// </summary>
    [ContentProperty("Items")]
    public class RadDocking : ContentControl
    {
        public static readonly DependencyProperty HasDocumentHostProperty = DependencyProperty.Register(
            "HasDocumentHost", typeof(bool), typeof(RadDocking), new PropertyMetadata(true));

        private readonly DockPanel panel = new DockPanel { LastChildFill = true };

        public RadDocking()
        {
            Items = new ObservableCollection<RadSplitContainer>();
            Items.CollectionChanged += OnItemsChanged;
            Content = panel;
        }

        public ObservableCollection<RadSplitContainer> Items { get; }

        /// <summary>Kept as set (this stand-in has no document host).</summary>
        public bool HasDocumentHost
        {
            get { return (bool)GetValue(HasDocumentHostProperty); }
            set { SetValue(HasDocumentHostProperty, value); }
        }

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            panel.Children.Clear();
            RadSplitContainer filler = null;
            foreach (var container in Items)
                if (ToDock(container.InitialPosition) == Dock.Left) filler = container;
            foreach (var container in Items)
                if (container != filler) panel.Children.Add(container);
            if (filler != null) panel.Children.Add(filler);
            panel.LastChildFill = filler != null;
        }

        internal static Dock ToDock(DockState state) => state == DockState.DockedRight ? Dock.Right : Dock.Left;
    }

    /// <summary>Holds pane groups side by side.</summary>
    public class RadSplitContainer : ItemsControl
    {
        public static readonly DependencyProperty InitialPositionProperty = DependencyProperty.Register(
            "InitialPosition", typeof(DockState), typeof(RadSplitContainer),
            new PropertyMetadata(DockState.DockedLeft, (d, e) => DockPanel.SetDock((UIElement)d, RadDocking.ToDock((DockState)e.NewValue))));

        public DockState InitialPosition
        {
            get { return (DockState)GetValue(InitialPositionProperty); }
            set { SetValue(InitialPositionProperty, value); }
        }
    }

    /// <summary>Tabs of panes.</summary>
    public class RadPaneGroup : RadTabControl
    {
        protected override DependencyObject GetContainerForItemOverride() => new RadPane();
    }

    /// <summary>A pane: a tab with a header and content.</summary>
    public class RadPane : RadTabItem
    {
        public static readonly DependencyProperty CanUserCloseProperty = DependencyProperty.Register(
            "CanUserClose", typeof(bool), typeof(RadPane), new PropertyMetadata(true));

        /// <summary>Kept as set (panes in this stand-in have no close button).</summary>
        public bool CanUserClose
        {
            get { return (bool)GetValue(CanUserCloseProperty); }
            set { SetValue(CanUserCloseProperty, value); }
        }
    }
}
