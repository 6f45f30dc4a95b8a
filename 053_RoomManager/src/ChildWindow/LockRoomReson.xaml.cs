/*
 * Lets the user lock a room and enter the reason. The constructor loads the room by code, shows
 * its current lock reason and marks the loaded copy as locked. Save stores the text as the lock
 * reason and sends the room to the server.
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
    public partial class LockRoomReson : RadWindow
    {
        TRRoom _room;
        public LockRoomReson(string roomcode)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;

            this._room = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom() { RoomCode = roomcode }).First();

            if (_room != null)
            {
                this.Tb_Remark.Text = _room.LockRoomWhy;
                // LockRoom is set to 1 only on the loaded copy; the server gets it only when Save
                // succeeds, and Cancel leaves it unsent.
                _room.LockRoom = 1;
            }
        }

        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            _room.LockRoomWhy = this.Tb_Remark.Text;

            // On any result other than SUCCESS the window stays open with the typed text kept, and
            // no room-state refresh is sent.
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
