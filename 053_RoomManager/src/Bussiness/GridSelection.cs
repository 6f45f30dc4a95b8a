// 补写：首次提交缺少把表格多选行交给视图模型集合的附加属性，按调用方（BatchChangeRoomPriceVM.SelectItemList「选中要修改的DataGrid集合」、
// AllianceRoomViewModel.SelectedOutAllianceItems「选中退出联房房间」：两者都由表的选中行组成，视图模型里没有写入它们的代码；
// RoomManageViewModel 的批量命令以 ObservableCollection<object> 取表的选中行，即 Telerik 表 SelectedItems 的类型，
// 而替身的 RadGridView 取自 WPF DataGrid，其 SelectedItems 不是该类型）写出。原程序如何把选中行交给前两个集合看不出。
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace RoomManager.Bussiness
{
    /// <summary>
    /// GridSelection.SelectedItems：表（MultiSelector）的选中行每次变动后，目标集合重置为当前选中行；
    /// GridSelection.Track 为 true 时，表另带一个 ObservableCollection&lt;object&gt;（GridSelection.Rows），同样随选中行更新，供命令参数使用
    /// </summary>
    public static class GridSelection
    {
        /// <summary>
        /// Assigning a list hooks the grid's SelectionChanged event, and assigning null unhooks it.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsProperty = DependencyProperty.RegisterAttached(
            "SelectedItems", typeof(IList), typeof(GridSelection), new PropertyMetadata(null, OnSelectedItemsChanged));

        public static IList GetSelectedItems(DependencyObject d)
        {
            return (IList)d.GetValue(SelectedItemsProperty);
        }

        public static void SetSelectedItems(DependencyObject d, IList value)
        {
            d.SetValue(SelectedItemsProperty, value);
        }

        /// <summary>
        /// Setting Track to true creates the Rows collection and hooks the same handler.
        /// </summary>
        public static readonly DependencyProperty TrackProperty = DependencyProperty.RegisterAttached(
            "Track", typeof(bool), typeof(GridSelection), new PropertyMetadata(false, OnTrackChanged));

        public static bool GetTrack(DependencyObject d)
        {
            return (bool)d.GetValue(TrackProperty);
        }

        public static void SetTrack(DependencyObject d, bool value)
        {
            d.SetValue(TrackProperty, value);
        }

        /// <summary>
        /// Rows is registered without a public setter. Only OnTrackChanged assigns it.
        /// </summary>
        public static readonly DependencyProperty RowsProperty = DependencyProperty.RegisterAttached(
            "Rows", typeof(ObservableCollection<object>), typeof(GridSelection), new PropertyMetadata(null));

        public static ObservableCollection<object> GetRows(DependencyObject d)
        {
            return (ObservableCollection<object>)d.GetValue(RowsProperty);
        }

        private static void OnTrackChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = d as MultiSelector;
            // Track is honoured only on a MultiSelector. Setting it back to false neither unhooks
            // the handler nor clears Rows.
            if (grid == null || !(bool)e.NewValue) return;
            // Each switch to true installs a new, empty Rows collection, replacing any earlier
            // one.
            grid.SetValue(RowsProperty, new ObservableCollection<object>());
            // Removing first prevents a double subscription when both SelectedItems and Track are
            // set. Delegates for the same static method compare equal, so the new instance matches
            // the old one.
            grid.RemoveHandler(Selector.SelectionChangedEvent, new SelectionChangedEventHandler(OnSelectionChanged));
            grid.AddHandler(Selector.SelectionChangedEvent, new SelectionChangedEventHandler(OnSelectionChanged));
        }

        private static void OnSelectedItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = d as MultiSelector;
            if (grid == null) return;
            // Setting SelectedItems to null removes the shared handler, which also stops Rows from
            // updating even while Track is true.
            grid.RemoveHandler(Selector.SelectionChangedEvent, new SelectionChangedEventHandler(OnSelectionChanged));
            if (e.NewValue != null)
            {
                grid.AddHandler(Selector.SelectionChangedEvent, new SelectionChangedEventHandler(OnSelectionChanged));
            }
        }

        /// <summary>
        /// Each change rebuilds the whole target from grid.SelectedItems instead of applying
        /// e.AddedItems and e.RemovedItems. If three rows are selected and a fourth is
        /// ctrl-clicked, the target is cleared and refilled with four.
        /// </summary>
        private static void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var grid = sender as MultiSelector;
            // 单元格里的下拉框等子控件的选中变动也冒泡到这里，只取表自身的
            if (grid == null || e.OriginalSource != grid) return;
            // SelectedItems and Rows are refreshed by the same loop, and a target that is null is
            // skipped.
            foreach (IList target in new IList[] { GetSelectedItems(grid), GetRows(grid) })
            {
                if (target == null) continue;
                // The target is cleared before filling, so it mirrors the grid exactly. Anything
                // the view model adds to it itself is lost on the next selection change.
                target.Clear();
                foreach (var item in grid.SelectedItems)
                {
                    target.Add(item);
                }
            }
        }
    }
}
