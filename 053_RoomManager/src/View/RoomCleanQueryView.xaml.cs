/*
 * Code-behind for the room cleaning query view that creates a RoomCleanQueryViewModel as its
 * DataContext and handles the button that shows or hides the extra filter panel.
 */
using RoomManager.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace RoomManager.View
{
    /// <summary>
    /// RoomCleanQueryView.xaml 的交互逻辑
    /// </summary>
    public partial class RoomCleanQueryView : UserControl
    {
        private RoomCleanQueryViewModel _vm = null;

        public RoomCleanQueryView()
        {
            InitializeComponent();
            _vm = new RoomCleanQueryViewModel();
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
                // Hiding the panel nulls its five filters on the view model: date range, room
                // number, cleaner and room type. The hidden criteria are dropped, but no query is
                // run here.
                moreContent.Visibility = Visibility.Collapsed;
                if (_vm == null)
                {
                    _vm = this.DataContext as RoomCleanQueryViewModel;
                }
                _vm.BeginDate = null;
                _vm.EndDate = null;
                _vm.RoomNoContion = null;
                _vm.CleanPerson = null;
                _vm.RoomTypeConditon = null;
            }
        }
    }
}
