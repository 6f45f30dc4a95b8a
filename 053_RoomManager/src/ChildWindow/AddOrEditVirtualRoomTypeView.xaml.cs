/*
 * Dialog for creating or editing a virtual room type. A null model means a new type and also picks
 * the header, and the view model bound as DataContext does all of the saving.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using MELREVIO.Server.Models.Room;
using RoomManager.ViewModel;

namespace RoomManager.ChildWindow
{
    public partial class AddOrEditVirtualRoomTypeView : RadWindow
    {
        AddOrEditVirtualRoomTypeVM _VM;
        public AddOrEditVirtualRoomTypeView(VRRoomTypeViewModel vrModel=null)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            this.Header = vrModel == null ? "新增虚拟房型" : "修改虚拟房型";
            this._VM = new AddOrEditVirtualRoomTypeVM(vrModel);
            this.DataContext = _VM;
        }
        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            if (_VM != null)
            {
                // The window closes only when the save returns true; any other result leaves it
                // open so the input can be corrected.
                var result = _VM.SaveVirtualRoomType();
                this.DialogResult = result;
                if (result == true) this.Close();
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
