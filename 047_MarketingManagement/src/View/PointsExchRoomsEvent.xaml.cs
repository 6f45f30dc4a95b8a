/*
 * Creates PointsExchRoomsEventVM as the DataContext, toggles the extra query fields, and forwards
 * list selection changes to the view model's state and enable actions.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MarketingManagement.ViewModel;

namespace MarketingManagement.View
{
    /// <summary>
    /// PointsExchRoomsEvent.xaml 的交互逻辑
    /// </summary>
    public partial class PointsExchRoomsEvent : UserControl
    {
        private PointsExchRoomsEventVM _pointEventVm;

        public PointsExchRoomsEvent()
        {
            InitializeComponent();
            _pointEventVm = new PointsExchRoomsEventVM();
            this.DataContext = _pointEventVm;
        }

        /// <summary>
        /// Flips IsQueryEvent and sets the button text to "更多&lt;&lt;" when open and "更多&gt;&gt;"
        /// when closed. Closing also nulls BeginTime, EndTime and EventName, so the filters are
        /// emptied whenever the fields collapse.
        /// </summary>
        private void BtnHQuery_Click(object sender, RoutedEventArgs e)
        {
            if (_pointEventVm == null) _pointEventVm = this.DataContext as PointsExchRoomsEventVM;
            if (_pointEventVm != null) _pointEventVm.IsQueryEvent = !_pointEventVm.IsQueryEvent;
            if (_pointEventVm != null) _pointEventVm.IsRemark = _pointEventVm.IsQueryEvent ? "更多<<" : "更多>>";

            if (this._pointEventVm != null && !_pointEventVm.IsQueryEvent)
            {
                _pointEventVm.BeginTime = null;
                _pointEventVm.EndTime = null;
                _pointEventVm.EventName = null;
            }
        }

        private void btn_search_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Keys other than Enter are ignored; Enter only makes sure the view model reference is
            // set, falling back to the DataContext.
            if (e.Key != Key.Enter) return;
            if (_pointEventVm == null) _pointEventVm = this.DataContext as PointsExchRoomsEventVM;
        }

        private void RadListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A change with no removed items, such as a first selection, is skipped, so the action
            // runs only when an existing selection is replaced.
            if (e.RemovedItems.Count == 0) { return; }
            if (_pointEventVm != null) _pointEventVm.ExecSelectedEventState();
        }

        private void RadListBox_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count == 0) { return; }
            if (_pointEventVm != null) _pointEventVm.ExecSelectedEventEnable();
        }
    }
}
