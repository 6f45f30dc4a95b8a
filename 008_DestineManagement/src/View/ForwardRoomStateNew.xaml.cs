/*
 * Code-behind for a forward room-state screen that creates its own ForwardRoomStateVM as
 * DataContext. Date and room-type list changes call the matching Exec methods but skip the first
 * selection, when nothing was removed. A hit on a grid cell that carries an order number asks the
 * view model for that reservation.
 */
using System.Windows;
using System.Windows.Controls;
using Common.Control;

namespace DestineManagement.View
{
    public partial class ForwardRoomStateNew : UserControl
    {
        DestineManagement.ViewModel.ForwardRoomStateVM _VM;

        public ForwardRoomStateNew()
        {
            InitializeComponent();
            _VM = new ViewModel.ForwardRoomStateVM();
            this.DataContext = _VM;
        }

        /// <summary>
        /// 提前预抵房间状态处理
        /// </summary>
        private void RadListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count == 0)
            {
                return;
            }
            _VM.ExecSelectDate();
        }

        /// <summary>
        /// 提前预抵房间状态处理
        /// </summary>
        private void RadListBox_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count == 0)
            {
                return;
            }
            _VM.ExecSelectRoomType();
        }

        /// <summary>
        /// 点击房态获取预订信息
        /// </summary>
        private void GridControlNew_Hit(object sender, HitEventArgs e)
        {
            // Only hits with a non-empty OrderNo load reservation info; the second argument is an
            // empty string here.
            string roomStatu = e.OrderNo;
            if (!string.IsNullOrEmpty(roomStatu))
            {
                _VM.GetReserveInfo(roomStatu, "");
            }
        }
    }
}
