// 补写：首次提交缺少 RoomCardInTimeView，按调用方（RoomStateView 的 Btn_ReissueDoorCard_Click 传 1“补卡”、RoomCardAddTime_Click 传 0“房卡延时”，
// 确定后 DialogResult 为 true 时刷新房态）写出：取房卡到期时间（默认预离时间），照同类的补卡按钮以 DoorLockProcess 发卡。
// 原窗体的布局、两种用途在发卡上的区别看不出，两者都以发卡（0）打开门锁界面，只在标题上区分。
using System;
using System.Linq;
using System.Windows;
using Common;
using MELREVIO.Server.Models.Room;
using Model;
using Model.RoomModels;

namespace RoomManager.ChildWindow
{
    public partial class RoomCardInTimeView : Window
    {
        private readonly RoomMinStateModel _roomstate;

        /// <param name="roomstate">房态</param>
        /// <param name="type">1：补卡，0：房卡延时</param>
        public RoomCardInTimeView(RoomMinStateModel roomstate, int type)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            _roomstate = roomstate;
            // Any type other than 1 is treated as the time extension.
            this.Title = type == 1 ? "补卡" : "房卡延时";
            Tb_RoomNo.Text = "房号：" + roomstate._room_no;
            // This defaults to the stay's due check-out time, or to now when there is none.
            // MaxStateModel must already be loaded.
            Dtp_OutTime.SelectedValue = roomstate.MaxStateModel._due_check_out_time ?? DateTime.Now;
        }

        private void Btn_Ok_Click(object sender, RoutedEventArgs e)
        {
            TRRoom room = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom { RoomCode = _roomstate.MaxStateModel._room_code }).FirstOrDefault();
            // 房间无门锁接口码时不发卡，窗体留着
            if (room == null || string.IsNullOrWhiteSpace(room.InterfaceCode))
            {
                return;
            }
            DoorLockModel arg = new DoorLockModel
            {
                TrRoom = room,
                CheckInTime = _roomstate.MaxStateModel._check_in_time,
                DueCheckOutTime = Dtp_OutTime.SelectedValue
            };
            // Both uses open the door-lock UI with the same arguments. Only the window title tells
            // them apart.
            DoorLockProcess.ShowDoorLockUI(arg, 0, 0);
            // This closes the dialog. The caller refreshes the room state only when the result is
            // true.
            this.DialogResult = true;
        }

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
