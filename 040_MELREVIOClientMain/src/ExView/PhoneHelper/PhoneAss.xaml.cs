/*
 * Guest panel of the phone helper, driven by a PhoneAssVM that holds the guest list, the selected
 * guest and the current TUGuest. Its buttons open modal windows for a new booking, the room status
 * view and room service, each only when a guest is loaded. Deleting a guest or changing the
 * selection makes the view model reload its data, and closing the room service dialog tells
 * ClockMainVM instances to refresh.
 */
using System.Windows;
using System.Windows.Controls;
using DestineManagement.ChildWindow;
using DestineManagement.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Main.ExView.ViewModel;
using MELREVIO.Server.Models.Hotel;
using Model.UserModels;

namespace MELREVIO.Client.Main.ExView.PhoneHelper
{
    /// <summary>
    /// PhoneAss.xaml 的交互逻辑
    /// </summary>
    public partial class PhoneAss : UserControl
    {
        public PhoneAssVM _PhoneAssVM;
        public PhoneAss()
        {
            this.InitializeComponent();
            _PhoneAssVM = new PhoneAssVM();
            this.DataContext = _PhoneAssVM;
        }


        //预订
        private void ReserverButton_Click(object sender, RoutedEventArgs e)
        {
            if (_PhoneAssVM.TUGuest != null)
            {
                // The hotel code comes from the logged-in user, which is cast to THUser here.
                DestineBussinessWindow destineBusiness = new DestineBussinessWindow(null, ((THUser)global::Common.User.GetUser()).HotelCode, _PhoneAssVM.TUGuest);
                destineBusiness.Owner = (Application.Current.MainWindow);
                destineBusiness.Header = "预订";
                destineBusiness.ShowDialog();
                // When the booking window reports isRingClose, the window hosting this panel is
                // closed too; GetWindow returns null if the panel is not inside a window.
                if (destineBusiness.isRingClose==true)
                {
                     var win = Window.GetWindow(this);
                     if (win != null)
                     {
                         win.Close();
                     }
                }
            }
        }
        //房态查看
        private void RoomMana_Click(object sender, RoutedEventArgs e)
        {
            // The guard checks TUGuest, and the room window is opened with
            // TUGuest.IsCheckin.
            if (_PhoneAssVM.TUGuest != null && !string.IsNullOrEmpty(_PhoneAssVM.TUGuest.IsCheckin))
            {
                var room = new RoomManager(_PhoneAssVM.TUGuest.IsCheckin);
                room.Owner = Application.Current.MainWindow;
                room.ShowDialog();
            }
        }

        //客房服务
        private void ClockServer_Click(object sender, RoutedEventArgs e)
        {
            if (_PhoneAssVM.TUGuest != null && !string.IsNullOrEmpty(_PhoneAssVM.TUGuest.IsCheckin))
            {
                // The check-in value is taken from TUGuest, as tested by the guard above.
                var clock = new ClockServer(_PhoneAssVM.TUGuest.IsCheckin, _PhoneAssVM.TUGuest.Mobile);
                clock.Owner = Application.Current.MainWindow;
                clock.ShowDialog();
                // Sent only to recipients of type ClockMainVM, after the modal dialog has
                // returned.
                Messenger.Default.Send<string,ClockMainVM>("RefushList");
            }
        }
        //删除
        private void DeteleGuest(object sender, RoutedEventArgs e)
        {
            _PhoneAssVM.TUGuestList.Remove(_PhoneAssVM.SelectedGuest);
            _PhoneAssVM.SendData();
            // If the list is now empty, no new selection is made and the view model is not
            // reloaded.
            if (_PhoneAssVM.TUGuestList.Count != 0)
            {
                _PhoneAssVM.SelectedGuest = _PhoneAssVM.TUGuestList[0];
                _PhoneAssVM.SetDataAgain();
            }
        }

        //点击选择列表
        private void SelectedGuest_Clik(object sender, SelectionChangedEventArgs e)
        {
            // A change with one item removed and none added, such as when the selected guest is
            // deleted, is ignored instead of reloading.
            if (e.RemovedItems.Count == 1 && e.AddedItems.Count == 0)
            {
                return;
            }
            _PhoneAssVM.SetDataAgain();
        }
    }
}
