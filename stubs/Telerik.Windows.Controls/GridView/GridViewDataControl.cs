// Stand-in for Telerik UI for WPF, written from this project's callers: the grid (GridViewDataControl,
// RadGridView), its rows and cells.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace Telerik.Windows.Controls.GridView
{
    /// <summary>
    /// DataGrid with the Telerik event signatures. New rows are not offered unless CanUserInsertRows,
    /// row details stay collapsed until a row is toggled, and SelectionMode Multiple toggles a row
    /// per click.
    /// </summary>
    public class GridViewDataControl : DataGrid
    {
        public static readonly DependencyProperty ShowGroupPanelProperty = DependencyProperty.Register(
            "ShowGroupPanel", typeof(bool), typeof(GridViewDataControl), new PropertyMetadata(true));

        public static readonly DependencyProperty CanUserFreezeColumnsProperty = DependencyProperty.Register(
            "CanUserFreezeColumns", typeof(bool), typeof(GridViewDataControl), new PropertyMetadata(true));

        public static readonly DependencyProperty CanUserInsertRowsProperty = DependencyProperty.Register(
            "CanUserInsertRows", typeof(bool), typeof(GridViewDataControl),
            new PropertyMetadata(false, (d, e) => ((DataGrid)d).CanUserAddRows = (bool)e.NewValue));

        public static readonly DependencyProperty RowIndicatorVisibilityProperty = DependencyProperty.Register(
            "RowIndicatorVisibility", typeof(Visibility), typeof(GridViewDataControl),
            new PropertyMetadata(Visibility.Visible, (d, e) => ((DataGrid)d).HeadersVisibility =
                (Visibility)e.NewValue == Visibility.Visible ? DataGridHeadersVisibility.All : DataGridHeadersVisibility.Column));

        public static readonly new DependencyProperty SelectionModeProperty = DependencyProperty.Register(
            "SelectionMode", typeof(SelectionMode), typeof(GridViewDataControl),
            new PropertyMetadata(SelectionMode.Single, (d, e) => ((DataGrid)d).SelectionMode =
                (SelectionMode)e.NewValue == SelectionMode.Single ? DataGridSelectionMode.Single : DataGridSelectionMode.Extended));

        public GridViewDataControl()
        {
            CanUserAddRows = false;
            base.SelectionMode = DataGridSelectionMode.Single;
            RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.Collapsed;
        }

        /// <summary>Raised after the selected items change.</summary>
        public new event EventHandler<SelectionChangeEventArgs> SelectionChanged;

        /// <summary>Raised after the selected cells change.</summary>
        public new event EventHandler<GridViewSelectedCellsChangedEventArgs> SelectedCellsChanged;

        /// <summary>Raised after a row's details are shown or hidden.</summary>
        public new event EventHandler<GridViewRowDetailsEventArgs> RowDetailsVisibilityChanged;

        /// <summary>Raised before a toggle column shows or hides a row's details.</summary>
        public event EventHandler<RowDetailsVisibilityChangingEventArgs> RowDetailsVisibilityChanging;

        /// <summary>Raised when a row is prepared for its item.</summary>
        public event EventHandler<RowLoadedEventArgs> RowLoaded;

        /// <summary>Raised after a new items source is set.</summary>
        public event EventHandler<EventArgs> DataLoaded;

        /// <summary>Raised before a cell enters edit mode.</summary>
        public new event EventHandler<GridViewBeginningEditRoutedEventArgs> BeginningEdit;

        /// <summary>Kept as set (this stand-in has no group panel).</summary>
        public bool ShowGroupPanel
        {
            get { return (bool)GetValue(ShowGroupPanelProperty); }
            set { SetValue(ShowGroupPanelProperty, value); }
        }

        /// <summary>Kept as set.</summary>
        public bool CanUserFreezeColumns
        {
            get { return (bool)GetValue(CanUserFreezeColumnsProperty); }
            set { SetValue(CanUserFreezeColumnsProperty, value); }
        }

        /// <summary>Whether the grid offers a row for new items.</summary>
        public bool CanUserInsertRows
        {
            get { return (bool)GetValue(CanUserInsertRowsProperty); }
            set { SetValue(CanUserInsertRowsProperty, value); }
        }

        /// <summary>Whether the row headers show.</summary>
        public Visibility RowIndicatorVisibility
        {
            get { return (Visibility)GetValue(RowIndicatorVisibilityProperty); }
            set { SetValue(RowIndicatorVisibilityProperty, value); }
        }

        /// <summary>Single, Multiple (each click toggles a row) or Extended (Ctrl/Shift).</summary>
        public new SelectionMode SelectionMode
        {
            get { return (SelectionMode)GetValue(SelectionModeProperty); }
            set { SetValue(SelectionModeProperty, value); }
        }

        /// <summary>Results of the columns' aggregate functions (none are defined by this stand-in's columns).</summary>
        public Telerik.Windows.Data.AggregateResultCollection AggregateResults { get; } = new Telerik.Windows.Data.AggregateResultCollection();

        protected override DependencyObject GetContainerForItemOverride() => new GridViewRow();

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            SelectionChanged?.Invoke(this, new SelectionChangeEventArgs(e.RemovedItems.Cast<object>(), e.AddedItems.Cast<object>()));
        }

        protected override void OnSelectedCellsChanged(SelectedCellsChangedEventArgs e)
        {
            base.OnSelectedCellsChanged(e);
            SelectedCellsChanged?.Invoke(this, new GridViewSelectedCellsChangedEventArgs(ToCells(e.AddedCells)));
        }

        private static IList<GridViewCellInfo> ToCells(IList<DataGridCellInfo> cells) =>
            cells.Select(c => new GridViewCellInfo()).ToList();

        protected override void OnRowDetailsVisibilityChanged(DataGridRowDetailsEventArgs e)
        {
            base.OnRowDetailsVisibilityChanged(e);
            RowDetailsVisibilityChanged?.Invoke(this, new GridViewRowDetailsEventArgs(e.Row as GridViewRow));
        }

        protected override void OnLoadingRow(DataGridRowEventArgs e)
        {
            base.OnLoadingRow(e);
            RowLoaded?.Invoke(this, new RowLoadedEventArgs(e.Row as GridViewRow, e.Row.Item));
        }

        protected override void OnBeginningEdit(DataGridBeginningEditEventArgs e)
        {
            base.OnBeginningEdit(e);
            if (!e.Cancel) BeginningEdit?.Invoke(this, new GridViewBeginningEditRoutedEventArgs());
        }

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            DataLoaded?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if (SelectionMode == SelectionMode.Multiple && Keyboard.Modifiers == ModifierKeys.None)
            {
                var row = (e.OriginalSource as DependencyObject).ParentOfType<DataGridRow>();
                if (row != null && !(e.OriginalSource is DependencyObject source && source.ParentOfType<ButtonBase>() != null))
                {
                    row.IsSelected = !row.IsSelected;
                    e.Handled = true;
                }
            }
            base.OnPreviewMouseLeftButtonDown(e);
        }

        /// <summary>Tells the RowDetailsVisibilityChanging handlers that a row's details are about to change.</summary>
        internal void OnRowDetailsVisibilityChanging(GridViewRow row) =>
            RowDetailsVisibilityChanging?.Invoke(this, new RowDetailsVisibilityChangingEventArgs(row));
    }

    /// <summary>Row of the grid.</summary>
    public class GridViewRow : Telerik.Windows.Controls.RadRowItem
    {
        /// <summary>The generated cells of the Telerik columns, in display order.</summary>
        public IList<GridViewCell> Cells
        {
            get
            {
                var grid = this.ParentOfType<DataGrid>();
                if (grid == null) return new List<GridViewCell>();
                return grid.Columns.OrderBy(c => c.DisplayIndex)
                    .Select(c => c.GetCellContent(this) as GridViewCell)
                    .Where(c => c != null)
                    .ToList();
            }
        }
    }

    /// <summary>
    /// Holds a cell's content for the Telerik grid columns. IsCurrent makes this cell the grid's
    /// current cell.
    /// </summary>
    public class GridViewCell : ContentControl
    {
        internal GridViewCell(GridViewColumn column, FrameworkElement content)
        {
            Column = column;
            Content = content;
            Focusable = false;
            IsTabStop = false;
            HorizontalContentAlignment = HorizontalAlignment.Stretch;
            VerticalContentAlignment = VerticalAlignment.Center;
        }

        internal GridViewColumn Column { get; }

        /// <summary>Whether this cell is the grid's current cell; setting true makes it current.</summary>
        public bool IsCurrent
        {
            get
            {
                var grid = this.ParentOfType<DataGrid>();
                return grid != null && grid.CurrentCell.Column == Column && Equals(grid.CurrentCell.Item, DataContext);
            }
            set
            {
                var grid = this.ParentOfType<DataGrid>();
                if (grid == null) return;
                if (value) grid.CurrentCell = new DataGridCellInfo(DataContext, Column);
                else if (IsCurrent) grid.CurrentCell = new DataGridCellInfo();
            }
        }
    }

    /// <summary>
    /// The link shown by GridViewHyperlinkColumn: a TextBlock holding one Hyperlink, so a click
    /// raises Hyperlink.Click whose source's Parent is this element.
    /// </summary>
    public class HyperlinkButton : TextBlock
    {
        public HyperlinkButton()
        {
            Link = new System.Windows.Documents.Hyperlink();
            Inlines.Add(Link);
        }

        internal System.Windows.Documents.Hyperlink Link { get; }
    }
}

namespace Telerik.Windows.Controls
{
    using Telerik.Windows.Controls.GridView;

    /// <summary>The Telerik grid.</summary>
    public class RadGridView : GridViewDataControl
    {
    }
}

namespace Telerik.Windows.Controls
{
    /// <summary>Base of the grid's rows; selection comes from DataGridRow.IsSelected.</summary>
    public class RadRowItem : DataGridRow
    {
    }
}
