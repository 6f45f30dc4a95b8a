// Stand-in for Telerik UI for WPF, written from this project's callers: the event data of the grid.
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Telerik.Windows.Controls
{
    /// <summary>Data of RadGridView.SelectionChanged.</summary>
    public class SelectionChangeEventArgs : RadRoutedEventArgs
    {
        public SelectionChangeEventArgs(IEnumerable<object> removedItems, IEnumerable<object> addedItems)
        {
            RemovedItems = removedItems.ToList().AsReadOnly();
            AddedItems = addedItems.ToList().AsReadOnly();
        }

        public IList<object> AddedItems { get; }

        public IList<object> RemovedItems { get; }
    }

    /// <summary>A cell of the grid (callers only count the cells, so it carries nothing).</summary>
    public class GridViewCellInfo
    {
    }

    /// <summary>Data of RadGridView.SelectedCellsChanged.</summary>
    public class GridViewSelectedCellsChangedEventArgs : RadRoutedEventArgs
    {
        public GridViewSelectedCellsChangedEventArgs(IList<GridViewCellInfo> addedCells)
        {
            AddedCells = addedCells;
        }

        /// <summary>The cells that became selected.</summary>
        public IList<GridViewCellInfo> AddedCells { get; }
    }
}

namespace Telerik.Windows.Controls.GridView
{
    /// <summary>Data of RadGridView.RowDetailsVisibilityChanged.</summary>
    public class GridViewRowDetailsEventArgs : RadRoutedEventArgs
    {
        public GridViewRowDetailsEventArgs(GridViewRow row)
        {
            Row = row;
        }

        public GridViewRow Row { get; }

        /// <summary>The row's details visibility after the change.</summary>
        public Visibility? Visibility => Row?.DetailsVisibility;
    }

    /// <summary>Data of RadGridView.RowDetailsVisibilityChanging.</summary>
    public class RowDetailsVisibilityChangingEventArgs : RadRoutedEventArgs
    {
        public RowDetailsVisibilityChangingEventArgs(GridViewRow row)
        {
            Row = row;
        }

        public GridViewRow Row { get; }
    }

    /// <summary>Data of RadGridView.RowLoaded.</summary>
    public class RowLoadedEventArgs : RadRoutedEventArgs
    {
        public RowLoadedEventArgs(GridViewRow row, object dataElement)
        {
            Row = row;
            DataElement = dataElement;
        }

        public GridViewRow Row { get; }

        public object DataElement { get; }
    }

    /// <summary>Data of RadGridView.BeginningEdit.</summary>
    public class GridViewBeginningEditRoutedEventArgs : RadRoutedEventArgs
    {
    }
}
