/*
 * Creates RoomPriceEventVM as the DataContext and handles the query toggle button and the search
 * key the same way as the points event screen does.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MarketingManagement.ViewModel;

namespace MarketingManagement.View
{
    /// <summary>
    /// RoomPriceEvent.xaml 的交互逻辑
    /// </summary>
    public partial class RoomPriceEvent : System.Windows.Controls.UserControl
    {
        private RoomPriceEventVM _roomPriceEventVm;

        public RoomPriceEvent()
        {
            InitializeComponent();
            _roomPriceEventVm = new RoomPriceEventVM();
            this.DataContext = _roomPriceEventVm;
        }

        /// <summary>
        /// Each click flips IsQueryEvent and its "更多" button text. When the result is closed, the
        /// three filter properties are reset to null.
        /// </summary>
        private void BtnHQuery_Click(object sender, RoutedEventArgs e)
        {
            // The field is set in the constructor. The as-cast fallback gives null if the
            // DataContext holds another type, and the later null checks then skip every step.
            if (_roomPriceEventVm == null) _roomPriceEventVm = this.DataContext as RoomPriceEventVM;
            if (_roomPriceEventVm != null) _roomPriceEventVm.IsQueryEvent = !_roomPriceEventVm.IsQueryEvent;
            if (_roomPriceEventVm != null) _roomPriceEventVm.IsRemark = _roomPriceEventVm.IsQueryEvent ? "更多<<" : "更多>>";

            if (this._roomPriceEventVm != null && !_roomPriceEventVm.IsQueryEvent)
            {
                _roomPriceEventVm.BeginTime = null;
                _roomPriceEventVm.EndTime = null;
                _roomPriceEventVm.EventName = null;
            }
        }

        private void btn_search_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Only the Enter key gets past this check.
            if (e.Key != Key.Enter) return;
            if (_roomPriceEventVm == null) _roomPriceEventVm = this.DataContext as RoomPriceEventVM;
        }



    }
}
