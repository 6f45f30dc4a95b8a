/*
 * Code-behind for the room log view that binds a new RoomLogViewModel as DataContext and toggles
 * the extra filter panel.
 */
using System.Windows;
using System.Windows.Controls;

namespace RoomManager.View
{
    /// <summary>
    /// RoomLogView.xaml 的交互逻辑
    /// </summary>
    public partial class RoomLogView : UserControl
    {
        private ViewModel.RoomLogViewModel _vm;

        public RoomLogView()
        {
            InitializeComponent();
            _vm = new ViewModel.RoomLogViewModel();
            this.DataContext = _vm;
        }

        private void moreBtn_Click(object sender, RoutedEventArgs e)
        {
            if (moreContent.Visibility.Equals(Visibility.Collapsed))
            {
                moreContent.Visibility = Visibility.Visible;
            }
            else if (moreContent.Visibility.Equals(Visibility.Visible))
            {
                // Collapsing clears the room number condition, the only filter this handler
                // resets. Expanding leaves the view model unchanged.
                moreContent.Visibility = Visibility.Collapsed;
                if (_vm == null)
                {
                    _vm = this.DataContext as ViewModel.RoomLogViewModel;
                }
                _vm.RoomNoCondition = null;
            }
        }


    }
}
