/*
 * Code-behind for a Telerik dialog that adds or edits a conference room. It builds an
 * AddConferenceVm from the room and the add flag and uses it as the DataContext. Save closes the
 * window only when the view model reports success. Changing the building reloads the floor list.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using ConferenceManage.ViewModel;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Room;

using Model.UserModels;

namespace ConferenceManage.ChildView
{
    /// <summary>
    /// 增加会议室
    /// </summary>
    public partial class AddConferenceView : RadWindow
    {
        /// <summary>
        /// The window is owned by the application's main window, so it opens over it.
        /// </summary>
        public AddConferenceView(TRRoom room,bool isAdd)
        {
            InitializeComponent();
            base.Owner = Application.Current.MainWindow;
            vm = new AddConferenceVm(room,isAdd);
            this.DataContext = vm;
        }

        private AddConferenceVm vm;

        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            vm = this.DataContext as AddConferenceVm;
            // On a failed save the window stays open, so the user can correct the input.
            if (vm.Save())
            {
                this.Close();
            }
        }

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void cmb_building_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Floors are reloaded only when a previous building is replaced. The first selection
            // has no removed item, so it does not trigger a reload.
            if (e.RemovedItems.Count > 0)
            {
                vm = this.DataContext as AddConferenceVm;

                var building = this.cmb_building.SelectedItem as TRBuilding;

                if (building == null || vm == null)
                {
                    return;
                }

                vm.InitFloorList(building.Code);
                this.DataContext = vm;
               
            }
        }


    }
}
