/*
 * Code-behind for a room price user control that picks up its RoomPriceViewModel from the
 * DataContext once loaded and labels each data grid row with its one-based position.
 */
using System.Windows;
using System.Windows.Controls;
using UserManager.ViewModel;

namespace UserManager.View
{
    public partial class RoomPrice : UserControl
    {
        RoomPriceViewModel rvm;
        public RoomPrice()
        {

            this.InitializeComponent();
        }

        private void RoomPriceViewModel_OnLoaded(object sender, RoutedEventArgs e)
        {
            rvm = this.DataContext as RoomPriceViewModel;
        }

        private void DataGrid_LoadingRow(object sender, System.Windows.Controls.DataGridRowEventArgs e)
        {
            e.Row.Header = e.Row.GetIndex() + 1;
        }
    }
}
