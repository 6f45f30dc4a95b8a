/*
 * Lets the user edit a room's free-text remark. The constructor loads the room by code and shows
 * its current remark. Save writes the text back and sends the room to the server, then refreshes
 * that room's displayed state and closes only when the server reports SUCCESS.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using MELREVIO.Server.Models.Room;
using MELREVIO.Client.Services;
using Common;

namespace RoomManager.ChildWindow
{
    public partial class RoomStateRemark : RadWindow
    {
        TRRoom _room;
        public RoomStateRemark(string roomcode)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;

            this._room = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom() { RoomCode = roomcode }).First();

            if (_room != null)
            {
                this.Tb_Remark.Text = _room.Remark;
            }
        }

        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            _room.Remark = this.Tb_Remark.Text;

            // On any other result the window stays open with the text kept, so the user can retry
            // or cancel.
            if (ServiceConnect.RoomConnect.UpdateRRoom(_room).Equals(Common.Constants.SUCCESS))
            {
                MessageEx.RefreshRoomStateEx(_room.RoomCode);
                this.Close();
            }
        }

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
