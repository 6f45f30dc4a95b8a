/*
 * Checks that confirming rooms in the owner room-selection view model adds them to the owner's
 * list, with the logged-in user stamped as creator. A local service stub answers the building and
 * owner-room contracts with empty lists, so the only room present is the one the test puts in by
 * hand. The user is set first, then the host is opened and the view model built and used inside
 * it. The host is closed before the assertion.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using Common.CommonViewModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using Model;
using Xunit;

namespace Common.Tests
{
    /// <summary>本机宿主上的楼层与业主房间契约：没有楼层与房间</summary>
    [ServiceContract(Name = "IRBuildingService")]
    public interface IBuildingServiceHost
    {
        [OperationContract]
        List<TRBuilding> SearchRBuilding(TRBuilding rBuilding);
    }

    [ServiceContract(Name = "IROwnerRelatedRoomService")]
    public interface IOwnerRoomServiceHost
    {
        [OperationContract]
        List<TROwnerRelatedRoom> SearchRoomForOwnerSelect(TROwnerRelatedRoom orr);
    }

    /// <summary>
    /// Both operations return a new empty list on every call, so nothing from the host adds to the
    /// rooms under test.
    /// </summary>
    public class RoomServiceHost : IBuildingServiceHost, IOwnerRoomServiceHost
    {
        public List<TRBuilding> SearchRBuilding(TRBuilding rBuilding) => new List<TRBuilding>();

        public List<TROwnerRelatedRoom> SearchRoomForOwnerSelect(TROwnerRelatedRoom orr) => new List<TROwnerRelatedRoom>();
    }

    /// <summary>按 App.config 的客户端地址在 127.0.0.1:19130 开宿主</summary>
    internal sealed class RoomHost : TestShared.LocalHostBase
    {
        /// <summary>
        /// Registers RoomServiceHost under both contracts. Each name string repeats the matching
        /// ServiceContract Name value.
        /// </summary>
        public RoomHost() : base(typeof(RoomServiceHost), 19130, (typeof(IBuildingServiceHost), "IRBuildingService"), (typeof(IOwnerRoomServiceHost), "IROwnerRelatedRoomService"))
        {
        }
    }

    /// <summary>业主房间选择窗口（053 编辑业主打开的 SelectRoomWindow）的视图模型：确认时勾选的房间并入业主的房间列表</summary>
    public class SelectRoomTests
    {
        [Fact]
        public void ConfirmedRoomsCarryTheCurrentUserAsCreater()
        {
            // The login must be in place before the view model runs, because the assertion expects
            // Creater to be U01, taken from this user.
            User.SetUser(new HUser { UserId = "U01", HotelCode = "H001", HHotels = new List<THHotel>() });
            var owned = new ObservableCollection<TROwnerRelatedRoom>();
            using (new RoomHost())
            {
                var vm = new SelectRoomWinVm(owned);
                // 勾选经 Copy 复制行，Mono 下载入不了 WPF 程序集，这里直接放入勾选所得的楼层
                vm.AddList.Add(new RoomLayerModel { RoomList = new ObservableCollection<RoomClient> { new RoomClient { Room = new TROwnerRelatedRoom { RoomCode = "R101" } } } });
                // AddNew2Old is expected to merge every room of every layer in AddList into owned.
                // With one layer holding R101, the list should end with exactly one entry.
                vm.AddNew2Old();
            }

            // Assert.Single fails both when nothing was merged and when the room was added more
            // than once.
            Assert.Equal("U01", Assert.Single(owned).Creater);
        }
    }
}
