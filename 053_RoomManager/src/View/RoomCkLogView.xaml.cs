/*
 * Code-behind for a check log query view that creates its own RoomCkLogVm as DataContext and
 * passes UI events on to it. List selection changes and pager moves run queries through
 * ExecQueryCommand. Collapsing the extra filter panel clears the room, order and operator filters.
 * Handlers re-read the DataContext into _vm whenever the field is null before using it.
 */
using RoomManager.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace RoomManager.View
{
    /// <summary>
    /// RoomCkLogView.xaml 的交互逻辑
    /// </summary>
    public partial class RoomCkLogView : UserControl
    {
        private RoomCkLogVm _vm = null;


        public RoomCkLogView()
        {
            InitializeComponent();
            _vm = new RoomCkLogVm();
            this.DataContext = _vm;
        }

        private void moreBtn_Click(object sender, RoutedEventArgs e)
        {
            // Toggles the extra filter panel, and the button caption's arrows flip with it.
            // Collapsing also clears the three extra filters so that criteria the user can no
            // longer see stop shaping later queries.
            if (moreContent.Visibility.Equals(Visibility.Collapsed))
            {
                moreContent.Visibility = Visibility.Visible;
                moreBtn.Content = "更多<<";
            }
            else if (moreContent.Visibility.Equals(Visibility.Visible))
            {
                moreBtn.Content = "更多>>";
                moreContent.Visibility = Visibility.Collapsed;
                if (_vm == null)
                {
                    _vm = this.DataContext as RoomCkLogVm;
                }
                _vm.RoomNo = null;
                _vm.OrderNo = null;
                _vm.SelectedOpr = null;
            }
        }

        private void SelectList_Changed(object sender, SelectionChangedEventArgs e)
        {
            // A selection that replaces nothing, such as the first one set while binding, has no
            // removed items. Only a switch from one item to another runs a query.
            if (e.RemovedItems.Count > 0)
            {
                if (_vm == null)
                {
                    _vm = this.DataContext as RoomCkLogVm;
                }
                _vm.ExecQueryCommand();
            }
        }

        private void SelectList1_Changed(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                if (_vm == null)
                {
                    _vm = this.DataContext as RoomCkLogVm;
                }
                // The custom time option shows the date range inputs and resets the range to an
                // open start and today's date, without querying yet. Any other option hides the
                // inputs and queries at once.
                if(_vm.SelectedOprTime.Name=="自定义")
                {
                    _vm.CustomVis = Visibility.Visible;
                    _vm.BeginTime = null;
                    _vm.EndTime = System.DateTime.Now.Date;
                }
                else
                {
                    _vm.CustomVis = Visibility.Collapsed;
                    _vm.ExecQueryCommand();
                }              
            }
        }

        private void DataPager1_PageChanged(object sender, Common.Control.PageChangedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = this.DataContext as RoomCkLogVm;
            }
            if (_vm != null)
            {
                // Queries the page the pager moved to, using the shared page size from
                // Common.Constants.
                _vm.ExecQueryCommand(e.CurrentPageIndex, Common.Constants.Pagesize);
            }
        }


    }
}
