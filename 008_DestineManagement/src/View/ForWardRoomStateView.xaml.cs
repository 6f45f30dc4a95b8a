/*
 * Code-behind for the forward room-state view, which reads its view model from DataContext instead
 * of creating one. Two toggle buttons switch between a room-type grid and a rooms grid. Each
 * switch makes exactly one grid visible and refreshes its data: Refresh for room types,
 * RefrshRoooms for rooms. Date and room-type list selections trigger the same refreshes, and each
 * handler re-reads the view model from DataContext if the field is still null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Model.UserModels;
using DestineManagement.ViewModel;
using Telerik.Windows.Controls;
using Common.Control;
using MELREVIO.Server.Models.Room;

namespace DestineManagement.View
{
    public partial class ForWardRoomStateView : UserControl
    {
        public ForWardRoomStateView()
        {
            InitializeComponent();
            // If DataContext is not yet a ForWardRommStateViewModel here, the field stays null and
            // the handlers retry the cast later.
            _vm = this.DataContext as ForWardRommStateViewModel;

            this.FindVisualChildByName<ItemsControl>(GridRoomType,"RoomTypeItemsControl");

          
        }
        DestineManagement.ViewModel.ForWardRommStateViewModel _vm;

        /// <summary>
        /// Depth-first search of the visual tree that checks each child's Name before descending,
        /// so the first pre-order match wins. It returns null when nothing matches, and also when
        /// the named element is not a T, because the as cast gives null and the search stops there.
        /// </summary>
        public T FindVisualChildByName<T>(DependencyObject parent, string name) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                var controlName = child.GetValue(FrameworkElement.NameProperty) as string;
                if (controlName == name)
                    return child as T;

                T result = FindVisualChildByName<T>(child, name);
                if (result != null)
                    return result;
            }
            return null;
        }

        private void ToggleButton_OnChecked(object sender, RoutedEventArgs e)
        {

            // Both toggle buttons share this handler, and IsChecked decides the mode; room type
            // wins if both are checked.
            if (true == rTypeCheckButton.IsChecked)
            {
                // These guards let the handler run even when Checked fires before the named grids
                // are assigned, as can happen while InitializeComponent loads the XAML.
                if (null != GridRoomType)
                {
                    GridRoomType.Visibility = Visibility.Visible;
                }

                if (null != GridRooms)
                {
                    GridRooms.Visibility = Visibility.Collapsed;
                }


                if (_vm == null)
                {
                    _vm = this.DataContext as DestineManagement.ViewModel.ForWardRommStateViewModel;
                }
                if (_vm != null)
                {
                    _vm.Refresh();
                }
                
            }

            else if (true == rRoomCheckButton.IsChecked )
            {
                if (null != GridRoomType)
                {
                    GridRoomType.Visibility = Visibility.Collapsed;
                }

                if (null != GridRooms)
                {
                    GridRooms.Visibility = Visibility.Visible;
                }
                if (_vm == null)
                {
                    _vm = this.DataContext as DestineManagement.ViewModel.ForWardRommStateViewModel;
                }
                if (_vm != null)
                {
                    _vm.RefrshRoooms();
                }
                
            }
           

        }
        private void RadList_SelectOrderDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = this.DataContext as DestineManagement.ViewModel.ForWardRommStateViewModel;
            }
            // Unlike the toggle handler, nothing checks _vm for null here, so it must already
            // resolve when a date is selected.
            _vm.Refresh();
        }
        private void RadList_RoomOrderDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = this.DataContext as DestineManagement.ViewModel.ForWardRommStateViewModel;
            }
            // Rooms are refreshed only once both a date and a room type are selected.
            if (null == this.RoomOrderDate.SelectedItem || null == this.RoomTypeItem.SelectedItem)
            {
                return;
            }
            _vm.RefrshRoooms();
        }

        private void RadList_RoomTypeItem_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = this.DataContext as DestineManagement.ViewModel.ForWardRommStateViewModel;
            }
            // Refreshes rooms on any room-type change, without the date check the date list uses.
            _vm.RefrshRoooms();
        }
        
    }
}
