/*
 * Code-behind for the room management view that binds a new RoomManageViewModel and toggles the
 * extra filter panel. The _vm field is public, so other code can reach the view model through it.
 */
using RoomManager.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace RoomManager.View
{
    /// <summary>
    /// RoomManageView.xaml 的交互逻辑
    /// </summary>
    public partial class RoomManageView : UserControl
    {
        public RoomManageViewModel _vm = null;

        public RoomManageView()
        {
            InitializeComponent();
            _vm = new RoomManageViewModel();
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
                moreContent.Visibility = Visibility.Collapsed;
                // On collapse the filters go back to defaults rather than null. The room number is
                // cleared, and room type, building and floor return to the first entry of their
                // lists. Each list must hold at least one item or the index access fails.
                if (_vm != null)
                {
                    _vm.RoomNoConditon = null;
                    _vm.RoomTypeConditon = _vm.RoomTypeList[0];
                    _vm.SelectBuild = _vm.BuildList[0];
                    _vm.SelectFloor = _vm.FloorList[0];
                }
               
            }
        }

    }
}
