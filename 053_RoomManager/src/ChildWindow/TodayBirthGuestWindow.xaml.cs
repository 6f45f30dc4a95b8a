/*
 * Dialog that shows a new TodayBirthGuestViewModel as its DataContext; each window instance
 * creates its own view model once.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using RoomManager.ViewModel;
using MELREVIO.Server.Models.Room;

namespace RoomManager.ChildWindow
{
    public partial class TodayBirthGuestWindow : RadWindow
    {
        private TodayBirthGuestViewModel _vm;
        public TodayBirthGuestWindow()
        {
            InitializeComponent();
            _vm = new TodayBirthGuestViewModel();
            this.DataContext = _vm;
        }
        /// <summary>
        /// The handler only closes the window and calls nothing on the view model.
        /// </summary>
        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
