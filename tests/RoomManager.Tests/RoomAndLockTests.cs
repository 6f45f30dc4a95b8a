using System.Collections.Generic;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model;
using RoomManager.Bussiness;
using RoomManager.ViewModel;
using Xunit;

namespace RoomManager.Tests
{
    /// <summary>
    /// 房间|门锁维护的“保存门锁”：门锁各项照房间上的值送出，反开为 0 的仍存 0
    /// </summary>
    public class RoomAndLockTests
    {
        [Fact]
        public void SaveLock_ReverseOpenOff_IsSavedOff()
        {
            Common.User.SetUser(new HUser { UserId = "U0", HotelCode = "H001", HHotels = new List<THHotel>() });
            using (var host = new LocalHost())
            {
                var vm = new RoomAndLockViewModel(new UnityContainer(), new RegionManager());

                // A ReverseOpen of 0 must reach the host as 0, not null.
                vm.SaveLockHandle(new RoomModel { Room = new TRRoom { Id = 5, RoomNo = "201", DoorLockNum = "0201", ReverseOpen = 0 } });

                var saved = Assert.Single(RoomHost.SavedRooms);
                Assert.Equal((5L, "0201", (short?)0), (saved.Id.Value, saved.DoorLockNum, saved.ReverseOpen));
                Assert.Equal(new[] { "保存成功" }, host.Messages);
            }
        }
    }
}
