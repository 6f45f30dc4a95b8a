/*
 * Settings window for the room-state view that is bound to its own view model. Confirm closes the
 * window only when the view model's Save reports success; cancel closes it directly.
 */
using System.Windows;
using System.Windows.Controls;

using Telerik.Windows.Controls;
using MELREVIO.Client.Main.ViewModel;

namespace MELREVIO.Client.Main.ChildWindow
{
    public partial class RoomStateViewSetting : RadWindow
    {
        private RoomStateViewSettingViewModel vm;
        public RoomStateViewSetting()
        {
            InitializeComponent();
            vm=new RoomStateViewSettingViewModel();
            this.DataContext = vm;
            this.Owner = Application.Current.MainWindow;
        }

        private void btn_confrim_Click(object sender, RoutedEventArgs e)
        {
            // When Save returns false, the window stays open so the user can correct the values
            // and retry.
            if (vm.Save())
            {
                this.Close();
            }
        }

        private void btn_cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        
    }
}
