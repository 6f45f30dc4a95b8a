/*
 * Dialog for changing an order's receptionist. A ReceiveMemberVM built from the room's state model
 * supplies the order number, the room code and the selectable staff. Save sends an update holding
 * only the order number, the selected user's Usid and the hotel code. On success it refreshes that
 * room's state display and writes a log entry. The window closes after Save whether or not a user
 * was selected or the update succeeded.
 */
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Model;
using RoomManager.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;
using MELREVIO.Client.Services.ServiceConnect;
using Common;
using Common.Event;



namespace RoomManager.ChildWindow
{
    /// <summary>
    /// ReceiveMemberWindows.xaml 的交互逻辑
    /// </summary>
    public partial class ReceiveMemberWindows : RadWindow
    {
        public ReceiveMemberVM _vm;
        public ReceiveMemberWindows(RoomMinStateModel _min)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            _vm = new ReceiveMemberVM(_min);
            this.DataContext = _vm;
        }

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            if (_vm.SelectRecive != null)
            {
                //更新接单员
                var re = UserConnect.UpdateUOrder(new TUOrder()
                {
                    OrderNo = _vm.orderNo,
                    Receptionist = _vm.SelectRecive.Usid,
                    Hotelcode = ((THUser)User.GetUser()).HotelCode
                });
                // Success is recognized only by the literal result "成功"; any other text is
                // appended to the failure message shown to the user.
                if (re == "成功")
                {
                    MessageEx.RefreshRoomStateEx(_vm.RoomCode);
                    //记录日志
                    _vm.WriteLogs();
                }
                else
                {
                    CustomShowMessage.ShowMessage(null,
                      new EventHandlerArgs
                      {
                          Message = "接单员修改失败:" + re
                      });
                }
            }
            this.Close();
        }
    }
}
