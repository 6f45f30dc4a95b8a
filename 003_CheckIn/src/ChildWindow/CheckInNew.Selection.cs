// 补写：首次提交缺少把入住房间列表的多选交给视图模型的一步，按调用方（CheckInNewVM 的部分入住 CtorCheckInList(false)、批量改价、
// 批量备注、清空主客人都读 SelectCheckInLists；代码后置 DataGrid1_SelectionChanged 先读它再定主客人）写出：列表选中项变化时
// 以列表的选中项重填 SelectCheckInLists。列表自身的选择事件先于 DataGrid1_SelectionChanged 发出，故后者读到的是已同步的选中项。
// 原程序以何种方式同步（行为、附加属性）无从得知。
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Model.UserModels;
using Telerik.Windows.Controls;

namespace CheckIn.ChildWindow
{
    public partial class CheckInNew
    {
        /// <summary>
        /// 入住房间列表载入：挂上列表自身（Selector）的选择事件；载入可有多次，先摘再挂
        /// </summary>
        private void DataGrid1_Loaded(object sender, RoutedEventArgs e)
        {
            var grid = (RadGridView)sender;
            // Loaded can fire more than once, for example when the grid re-enters the visual tree.
            // Removing the handler before adding it keeps a single subscription; otherwise each
            // load would add another handler and the sync below would run repeatedly.
            grid.RemoveHandler(Selector.SelectionChangedEvent, new SelectionChangedEventHandler(DataGrid1_SelectedRowsChanged));
            grid.AddHandler(Selector.SelectionChangedEvent, new SelectionChangedEventHandler(DataGrid1_SelectedRowsChanged));
        }

        /// <summary>
        /// 入住房间列表选中项变化：同步到 SelectCheckInLists（单元格里下拉框等冒泡上来的选择事件不算）
        /// </summary>
        private void DataGrid1_SelectedRowsChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged is a routed event, so selections inside cell editors bubble up here
            // as well. Only events whose source is the grid itself are handled, and nothing
            // happens before the view model exists.
            if (e.OriginalSource != sender || _checkInVM == null)
            {
                return;
            }
            // The list is rebuilt from the grid's current SelectedItems rather than patched with
            // added or removed items, so it always mirrors the grid. With no selection it ends up
            // empty.
            _checkInVM.SelectCheckInLists.Clear();
            foreach (var item in ((RadGridView)sender).SelectedItems)
            {
                // Selected items that are not CTUCheckIn are skipped.
                var checkIn = item as CTUCheckIn;
                if (checkIn != null)
                {
                    _checkInVM.SelectCheckInLists.Add(checkIn);
                }
            }
        }
    }
}
