// 补写：首次提交缺少把表格多选行交给视图模型集合的附加属性，按调用方（BatchChangeRoomPriceVM.SelectItemList「选中要修改的DataGrid集合」、
// AllianceRoomViewModel.SelectedOutAllianceItems「选中退出联房房间」：两者都由表的选中行组成，视图模型里没有写入它们的代码）写出。
// 原程序如何把选中行交给这两个集合看不出。
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace RoomManager.Bussiness
{
    /// <summary>
    /// GridSelection.SelectedItems：表（MultiSelector）的选中行每次变动后，目标集合重置为当前选中行
    /// </summary>
    public static class GridSelection
    {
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

        private static void OnSelectedItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = d as MultiSelector;
            if (grid == null) return;
            grid.RemoveHandler(Selector.SelectionChangedEvent, new SelectionChangedEventHandler(OnSelectionChanged));
            if (e.NewValue != null)
            {
                grid.AddHandler(Selector.SelectionChangedEvent, new SelectionChangedEventHandler(OnSelectionChanged));
            }
        }

        private static void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var grid = sender as MultiSelector;
            // 单元格里的下拉框等子控件的选中变动也冒泡到这里，只取表自身的
            if (grid == null || e.OriginalSource != grid) return;
            var target = GetSelectedItems(grid);
            if (target == null) return;
            target.Clear();
            foreach (var item in grid.SelectedItems)
            {
                target.Add(item);
            }
        }
    }
}
