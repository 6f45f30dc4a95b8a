/*
 * Drives the owner editor and the water, electricity and gas reading editor against the local room
 * host, then checks what they save. The reading tests preset a building, a floor under it, one
 * room and one earlier reading. They type new meter totals and expect usage to be the difference
 * from that reading. The expected money equals usage times the last reading's money divided by its
 * usage, for each meter. The second reading test types the totals before the room number, so the
 * room lookup must still produce the same usage.
 */
using System;
using System.Collections.Generic;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.NewModel.User;
using Model;
using RoomManager.ViewModel;
using Xunit;

namespace RoomManager.Tests
{
    /// <summary>
    /// 业主信息管理与水电气费维护的“新增”：业主窗体以 isAdd 为 true 保存，水电气窗体（isAdd 默认）按房号取房间与上次读数后新增一条
    /// </summary>
    public class OwnerAndMeterTests
    {
        [Fact]
        public void AddOwner_SendsTheNewOwnerAsAnAdd_SexAndBirthdayFromTheForm()
        {
            using (var host = new LocalHost())
            {
                var vm = new EditHomeOwnerVm(new TUOwner(), true);
                vm.Owner.Name = "张三";
                vm.Owner.CertNo = "110101198503120011";
                vm.IsFemale = true;

                Assert.True(vm.SaveHomeOwner());

                var (owner, isAdd) = Assert.Single(RoomHost.SavedOwners);
                Assert.True(isAdd);
                // Sex 2 follows IsFemale; the birthday 1985-03-12 matches the date digits
                // (positions 7–14) of the certificate number, which is the only place it appears
                // in the form.
                Assert.Equal(("张三", (short?)2, new DateTime(1985, 3, 12)), (owner.Name, owner.Sex, owner.Birthday.Value));
                // The messages recorded during the test are expected to be just the server's 成功
                // reply.
                Assert.Equal(new[] { "成功" }, host.Messages);
            }
        }

        [Fact]
        public void AddReading_TakesTheRoomByNumber_UsageFromItsLastReading()
        {
            // The current user is set before the host opens; the saved HotelCode and Creater are
            // expected to come from it.
            Common.User.SetUser(new HUser { UserId = "U0", HotelCode = "H001", HHotels = new List<THHotel>() });
            using (new LocalHost())
            {
                RoomHost.Buildings.AddRange(new[]
                {
                    new TRBuilding { Code = "B1", Title = "一号楼", ParentCode = "0" },
                    new TRBuilding { Code = "F2", Title = "二层", ParentCode = "B1" },
                });
                RoomHost.Rooms.Add(new TRRoom { RoomCode = "R201", RoomNo = "201", Building = "B1", Floor = "F2" });
                RoomHost.Readings.Add(new TRWaterElectricGas
                {
                    Id = 1, RoomCode = "R201", CheckTime = DateTime.Today.AddDays(-30),
                    TotalUsageWater = 100m, UsageWater = 10m, MoneyWater = 35m,
                    TotalUsageElectric = 500m, UsageElectric = 50m, MoneyElectric = 50m,
                    TotalUsageGas = 20m, UsageGas = 2m, MoneyGas = 6m,
                });

                var vm = new EditWaterEleGasVM(true);
                vm.RoomNoTxt = "201";
                vm.SelectedTime = DateTime.Today;
                vm.TotalUsageWater = 120m;
                vm.TotalUsageEle = 530m;
                vm.TotalUsageGas = 25m;

                // TipsType.None means the form passed validation.
                Assert.Equal(TipsType.None, vm.CheckData());
                Assert.True(vm.ExcuteSaveCommand(vm));

                var saved = Assert.Single(RoomHost.SavedReadings);
                // The building and floor titles are resolved from the room's B1 and F2 codes
                // through the preset building list.
                Assert.Equal(("H001", "R201", "201", "一号楼", "二层", "U0"),
                    (saved.HotelCode, saved.RoomCode, saved.RoomNo, saved.BuildingTitle, saved.FloorTitle, saved.Creater));
                // A null Id means a new record, not an update of reading 1.
                Assert.Null(saved.Id);
                // Water is 120 − 100 = 20 units at 35 / 10 = 3.5, giving 70.
                Assert.Equal((120m, 20m, 70m), (saved.TotalUsageWater.Value, saved.UsageWater.Value, saved.MoneyWater.Value));
                // Electricity is 530 − 500 = 30 units at 50 / 50 = 1, giving 30; gas is 25 − 20 =
                // 5 units at 6 / 2 = 3, giving 15.
                Assert.Equal((30m, 30m), (saved.UsageElectric.Value, saved.MoneyElectric.Value));
                Assert.Equal((5m, 15m), (saved.UsageGas.Value, saved.MoneyGas.Value));
            }
        }

        [Fact]
        public void AddReading_TotalsTypedBeforeTheRoom_UsageFromItsLastReading_NoGasUsedLastKeepsTheDefaultPrice()
        {
            Common.User.SetUser(new HUser { UserId = "U0", HotelCode = "H001", HHotels = new List<THHotel>() });
            using (new LocalHost())
            {
                RoomHost.Buildings.AddRange(new[]
                {
                    new TRBuilding { Code = "B1", Title = "一号楼", ParentCode = "0" },
                    new TRBuilding { Code = "F2", Title = "二层", ParentCode = "B1" },
                });
                RoomHost.Rooms.Add(new TRRoom { RoomCode = "R201", RoomNo = "201", Building = "B1", Floor = "F2" });
                RoomHost.Readings.Add(new TRWaterElectricGas
                {
                    Id = 1, RoomCode = "R201", CheckTime = DateTime.Today.AddDays(-30),
                    TotalUsageWater = 100m, UsageWater = 10m, MoneyWater = 35m,
                    TotalUsageElectric = 500m, UsageElectric = 50m, MoneyElectric = 50m,
                    TotalUsageGas = 20m, UsageGas = 0m, MoneyGas = 0m,
                });

                var vm = new EditWaterEleGasVM(true);
                vm.SelectedTime = DateTime.Today;
                vm.TotalUsageWater = 120m;
                vm.TotalUsageEle = 530m;
                vm.TotalUsageGas = 25m;
                // The room number is typed last, and its lookup must still compute usage from the
                // room's last reading.
                vm.RoomNoTxt = "201";

                Assert.Equal(TipsType.None, vm.CheckData());
                Assert.True(vm.ExcuteSaveCommand(vm));

                var saved = Assert.Single(RoomHost.SavedReadings);
                Assert.Equal((20m, 70m), (saved.UsageWater.Value, saved.MoneyWater.Value));
                // The last gas usage was 0, so no price can be derived from it; the expected money
                // is 5 for 5 units, that is 1 per unit.
                Assert.Equal((5m, 5m), (saved.UsageGas.Value, saved.MoneyGas.Value));
            }
        }
    }
}
