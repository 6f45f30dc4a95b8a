// 补写：首次提交缺少远期房态格子控件（Common.Control.GridControlNew），按调用方（008 ForwardRoomStateNew）写出。
// ForwardRoomStateNew 在每个房间行（Model.UserModels.ForWardRoomsModel）的模板里放它，处理 Hit 事件读 e.OrderNo：行里每个日期格
// （_FwrRooms 的 FWRoomModel，显示 _Content）点一下就抛出 Hit，带上这一格的预订单号（空格子为空）。
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Common.Control
{
    /// <summary>
    /// 房态格子点击事件参数
    /// </summary>
    public class HitEventArgs : EventArgs
    {
        /// <summary>
        /// 被点格子的预订单号
        /// </summary>
        public string OrderNo { get; set; }
    }

    /// <summary>
    /// 一个房间各日期的房态格子，点格子抛出 Hit
    /// </summary>
    public class GridControlNew : ItemsControl
    {
        /// <summary>
        /// A plain CLR event, not routed, so only handlers attached directly to this control
        /// receive it.
        /// </summary>
        public event EventHandler<HitEventArgs> Hit;

        public GridControlNew()
        {
            // Items come from _FwrRooms on the inherited DataContext, which is the room row the
            // template places this control in.
            SetBinding(ItemsSourceProperty, new Binding("_FwrRooms"));
            // The cells are laid out left to right in one horizontal StackPanel.
            FrameworkElementFactory panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            ItemsPanel = new ItemsPanelTemplate(panel);
            // Each item becomes a Button whose content is the item's _Content, and the button
            // inherits that item as its DataContext.
            FrameworkElementFactory cell = new FrameworkElementFactory(typeof(Button));
            cell.SetBinding(ContentControl.ContentProperty, new Binding("_Content"));
            ItemTemplate = new DataTemplate { VisualTree = cell };
            // One handler on the control catches the bubbling Click of every cell button, so no
            // button needs wiring of its own.
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(Cell_Click));
        }

        private void Cell_Click(object sender, RoutedEventArgs e)
        {
            // The clicked cell is identified by its DataContext; a click whose source does not
            // carry an FWRoomModel is ignored.
            FrameworkElement element = e.OriginalSource as FrameworkElement;
            Model.UserModels.FWRoomModel room = element == null ? null : element.DataContext as Model.UserModels.FWRoomModel;
            if (room == null)
            {
                return;
            }
            // The delegate is copied to a local before the null check, so an unsubscribe between
            // the check and the call cannot cause a null reference.
            EventHandler<HitEventArgs> handler = Hit;
            if (handler != null)
            {
                // OrderNo is passed through as it is and may be empty for a cell with no booking.
                handler(this, new HitEventArgs { OrderNo = room.OrderNo });
            }
        }
    }
}
