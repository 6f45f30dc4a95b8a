/*
 * Saves a new conference room through AddConferenceVm against the conference loopback host. It
 * then checks the room the host received and the message shown.
 */
using System.Collections.Generic;
using System.Linq;
using Common;
using ConferenceManage.ViewModel;
using MELREVIO.Server.Models.Hotel;
using Model;
using Xunit;

namespace ConferenceManage.Tests
{
    /// <summary>新增会议室（AddConferenceView 的保存键经 AddConferenceVm.Save）：所填名称、所选楼栋楼层与发布随新编号送到服务</summary>
    public class AddConferenceTests
    {
        [Fact]
        public void Save_SendsTheNewRoomWithChosenFloorAndSerialCode()
        {
            using (var host = new LocalHost())
            {
                // Sets the logged-in user whose hotel code the save is expected to use.
                User.SetUser(new HUser { UserId = "U0", HotelCode = "H001", HHotels = new List<THHotel>() });
                var vm = new AddConferenceVm(new MELREVIO.Server.Models.Room.TRRoom(), true);
                vm.RoomNo = "二号厅";
                // The floor list comes from the host's fixed building tree, in which F2 sits under
                // B1. Choosing F2 is expected to carry B1 as the building.
                vm.SelectFloorItem = vm.Floorlist.Single(f => f.Code == "F2");
                vm.Publish = true;

                Assert.True(vm.Save());

                var room = ConferenceHost.SavedRooms.Single();
                // The host's GetSerialNo returns the code plus "0001", so "RFJ0001" shows that the
                // view model requested a serial for "RFJ". The type, state and class values are
                // filled in by the view model, not by this test.
                Assert.Equal(("RFJ0001", "二号厅", "B1", "F2", "HYSH001", "VC", (short?)1, (short?)2),
                    (room.RoomCode, room.RoomNo, room.Building, room.Floor, room.RoomTypeCode, room.RoomStateCode, room.Publish, room.ClassCode));
                // host.Messages records the message shown, and the host's "保存成功" reply is expected
                // to be shown unchanged.
                Assert.Equal(new[] { "保存成功" }, host.Messages);
            }
        }
    }
}
