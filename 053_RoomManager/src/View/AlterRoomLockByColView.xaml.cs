/*
 * A Telerik dialog, owned by the main window, that binds to an AlterRoomLockByColViewModel and has
 * it load its data on construction. Save closes the window only when the view model reports
 * success.
 */
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Server.Models.Room;
using RoomManager.Bussiness;
using RoomManager.ViewModel;
using Telerik.Windows.Controls;


namespace RoomManager.View
{
    /// <summary>
    /// AlterRoomLockByColView.xaml 的交互逻辑
    /// </summary>
    public partial class AlterRoomLockByColView : RadWindow
    {
        private AlterRoomLockByColViewModel viewmodel;
        
        public AlterRoomLockByColView()
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            viewmodel = new AlterRoomLockByColViewModel();
            
            this.DataContext = viewmodel;
            // init runs after the view model has become the DataContext.
            viewmodel.init();

        }

        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {

           
            // When SaveInfo returns false the window stays open with the user's input intact.
            if (viewmodel.SaveInfo())
            {
               
                this.Close();
            }
            
        }

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
       }

        
    }
}
