using System.Windows;
using System.Windows.Controls;
using MELREVIO.Server.Models.Room;
using RoomManager.Bussiness;
using RoomManager.ViewModel;
using Telerik.Windows.Controls;


namespace RoomManager.View
{
    /// <summary>
    /// AlterRoomLockView.xaml 的交互逻辑
    /// </summary>
    public partial class AlterRoomLockView : RadWindow
    {
        private AtllterRoomLockViewModel viewmodel;
        public AlterRoomLockView(RoomModel rm)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            viewmodel = new AtllterRoomLockViewModel(rm);
            this.DataContext = viewmodel;

        }

       
        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            // Takes the view model from DataContext, so whatever is bound at click time is the one
            // saved.
            viewmodel = this.DataContext as AtllterRoomLockViewModel;
            
                // The window closes only when save returns true; otherwise the values stay for
                // correction.
                if (viewmodel.save())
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
