/*
 * Room selection window built on a SelectRoomWinVm that wraps the given room list. The first
 * button calls AddNew2Old before closing, so the view model's merge happens only on confirm. The
 * second button just closes.
 */
using System.Collections.ObjectModel;
using System.Windows;
using Common.CommonViewModel;
using MELREVIO.Server.Models.Room;
using MessageBox = System.Windows.MessageBox;

namespace Common.CommonView
{
    /// <summary>
    /// SelectRoomWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SelectRoomWindow
    {
        private SelectRoomWinVm _vm;
        public SelectRoomWindow(ObservableCollection<TROwnerRelatedRoom> roomList)
        {
            InitializeComponent();
            _vm = new SelectRoomWinVm(roomList);
            DataContext = _vm;
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            _vm.AddNew2Old();
            Close();
        }

        private void RadButton_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
