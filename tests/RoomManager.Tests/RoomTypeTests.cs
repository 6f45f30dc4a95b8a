/*
 * Drives the room-type, lease and add-room view models against the RoomManager test host. Each
 * test reads back the host's SavedRoomTypes, SavedRooms, SerialCodes and Messages, and counts
 * NotfityViewEvent or OpenWindowEvent to see whether the screen would be closed or opened. The
 * host is created fresh in each test, so these lists start empty. Tests that need lookups fill the
 * host's Buildings and RoomTypes first.
 */
using System.Linq;
using MELREVIO.Server.Models.Room;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using RoomManager.Bussiness;
using RoomManager.ViewModel;
using Xunit;

namespace RoomManager.Tests
{
    /// <summary>
    /// 房型新增与修改：新增取 RFX 流水号为房型编码，修改按 Id；输入不全或服务端回“已存在”时不通知房型界面关窗刷新；
    /// 未选中房型时“修改”不开窗；租赁物品新增同样先校验输入；另测房间的批量新增
    /// </summary>
    public class RoomTypeTests
    {
        /// <summary>
        /// Builds a view model holding a complete, valid room type with every price above 0; add
        /// chooses between the new and edit paths. Tests change single members afterwards to create
        /// each failure.
        /// </summary>
        private static AddRoomTypeViewModel Filled(bool add)
        {
            return new AddRoomTypeViewModel(null)
            {
                IsAddFlag = add,
                _room_type_title = "豪华大床房",
                _check_in_num = 2,
                _first_deposit = 200m,
                _market_price = 588m,
                _individual_price = 388m,
                _agreement_price = 328m,
                _members_price = 358m,
                _mediation_price = 348m,
                _hours_price = 128m,
                _remark = "含早",
            };
        }

        [Fact]
        public void Save_AddTakesASerialCode_EditSendsTheId_BothTellTheRoomTypeScreen()
        {
            using (var host = new LocalHost())
            {
                int notified = 0;
                var add = Filled(true);
                add.NotfityViewEvent += (s, e) => notified++;
                add.SaveCommand.Execute(null);

                var edit = Filled(false);
                edit._id = 7;
                edit._market_price = 688m;
                edit.NotfityViewEvent += (s, e) => notified++;
                edit.SaveCommand.Execute(null);

                // Only one serial-code request is recorded, so the edit path never asks for a
                // code.
                Assert.Equal(new[] { "RFX" }, RoomHost.SerialCodes);
                var added = RoomHost.SavedRoomTypes[0];
                // The new code is the "RFX" prefix plus the host's fixed "0001"; the new room type
                // has no Id and IsDisable 0.
                Assert.Equal(("RFX0001", null, "豪华大床房", 2, 588m, 388m, 0),
                    (added.RoomTypeCode, added.Id, added.RoomTypeTitle, added.CheckInNum.Value, added.MarketPrice.Value, added.IndividualPrice.Value, added.IsDisable.Value));
                var edited = RoomHost.SavedRoomTypes[1];
                // The edit sends Id 7 with no code and carries the changed market price 688.
                Assert.Equal((7L, null, 688m), (edited.Id.Value, edited.RoomTypeCode, edited.MarketPrice.Value));
                Assert.Equal(2, notified);
                Assert.Equal(new[] { "成功", "成功" }, host.Messages);
            }
        }

        [Fact]
        public void Save_ReportsTheFirstBadField_RefusesTheMeetingRoomName_ServerDuplicateKeepsTheWindowOpen()
        {
            using (var host = new LocalHost())
            {
                int notified = 0;
                var noPrice = Filled(true);
                noPrice._market_price = 0m;
                noPrice._hours_price = null;
                var meeting = Filled(true);
                meeting._room_type_title = "会议室";
                var duplicate = Filled(true);
                foreach (var vm in new[] { noPrice, meeting, duplicate })
                    vm.NotfityViewEvent += (s, e) => notified++;

                // Market price 0 and a null hourly price are both bad, yet only the market-price
                // message is expected, so validation stops at the first bad field.
                noPrice.SaveCommand.Execute(null);
                meeting.SaveCommand.Execute(null);
                // Neither refused save reaches the host.
                Assert.Empty(RoomHost.SavedRoomTypes);
                // Set only now so that the earlier saves would have been answered normally had
                // they got through; the view model shows this reply as its message and sends no
                // notification.
                RoomHost.RoomTypeResult = "已存在";
                duplicate.SaveCommand.Execute(null);

                Assert.Equal(new[] { "挂牌价不能小于或等于0", "房型名称不可用", "已存在" }, host.Messages);
                Assert.Single(RoomHost.SavedRoomTypes);
                Assert.Equal(0, notified);
            }
        }

        [Fact]
        public void Save_SendsTheNextDayDeposit()
        {
            using (new LocalHost())
            {
                var add = Filled(true);
                add._next_deposit = 150m;
                add.SaveCommand.Execute(null);

                Assert.Equal(150m, RoomHost.SavedRoomTypes.Single().NextDeposit);
            }
        }

        [Fact]
        public void Update_LoadsTheNextDayDeposit_SoSavingTheEditKeepsIt()
        {
            using (new LocalHost())
            {
                var unity = new UnityContainer();
                var add = new AddRoomTypeViewModel(null);
                // Registered under this name so that UpdateCommand loads the selected room type
                // into this same instance, which the test then saves.
                unity.RegisterInstance("AddRoomTypeViewModel", add);
                var vm = new RoomTypeViewModel(unity, new RegionManager());
                vm.SelectRoomTypeItem = new TRRoomType
                {
                    Id = 7, RoomTypeTitle = "豪华大床房", CheckInNum = 2, FirstDeposit = 200m, NextDeposit = 150m, MarketPrice = 588m,
                    IndividualPrice = 388m, AgreementPrice = 328m, MembersPrice = 358m, MediationPrice = 348m, HoursPrice = 128m,
                };

                // Update must run before Save: it loads Id 7 and NextDeposit 150, and the save
                // then sends both.
                vm.UpdateCommand.Execute(null);
                add.SaveCommand.Execute(null);

                var saved = RoomHost.SavedRoomTypes.Single();
                Assert.Equal((7L, 150m), (saved.Id.Value, saved.NextDeposit.Value));
            }
        }

        [Fact]
        public void LeaseSave_RefusesAnEmptyLeasePrice()
        {
            using (var host = new LocalHost())
            {
                var lease = new AddLeaseViewModel(null) { IsAddFlag = true, _title = "熨斗", _remark = "前台", _lease_price = null };
                lease.SaveCommand.Execute(null);

                // The empty price is refused with a message, and no serial code is requested, so
                // validation comes before the code request.
                Assert.Equal(new[] { "租赁价格不能小于或等于0" }, host.Messages);
                Assert.Empty(RoomHost.SerialCodes);
            }
        }

        [Fact]
        public void Update_WithNoRoomTypeSelected_OpensNothing()
        {
            using (new LocalHost())
            {
                var vm = new RoomTypeViewModel(new UnityContainer(), new RegionManager());
                int opened = 0;
                vm.OpenWindowEvent += (s, e) => opened++;

                // No room type is selected, so no window-open event is raised.
                vm.UpdateCommand.Execute(null);

                Assert.Equal(0, opened);
            }
        }

        [Fact]
        public void BatchAddRooms_WithoutExtensionOrOutsideLine_SavesEachRoomWithThemLeftEmpty()
        {
            using (var host = new LocalHost())
            {
                // Floor F8 is tied to building B1 through its ParentCode.
                RoomHost.Buildings.AddRange(new[]
                {
                    new TRBuilding { Code = "B1", Title = "一号楼", ParentCode = "0" },
                    new TRBuilding { Code = "F8", Title = "八层", ParentCode = "B1" },
                });
                RoomHost.RoomTypes.Add(new TRRoomType { RoomTypeCode = "RT1", RoomTypeTitle = "标准间" });
                var vm = new AddRoomViewModel(new RoomModel { Room = new TRRoom { Building = "B1", Floor = "F8", RoomTypeCode = "RT1" } });
                vm.IsBatchAdd = true;
                vm.RoomNo = "801";
                vm.RoomNoTo = "803";
                vm.OutsideLine = "";

                // Numbers 801 to 803 are inclusive, so three rooms are saved.
                Assert.True(vm.Save());

                Assert.Equal(new[] { "801", "802", "803" }, RoomHost.SavedRooms.Select(r => r.RoomNo));
                // TelExt was never set and stays null; OutsideLine keeps the empty string that was
                // set.
                Assert.All(RoomHost.SavedRooms, r => Assert.Equal((null, ""), (r.TelExt, r.OutsideLine)));
                Assert.Equal(new[] { "批量保存成功" }, host.Messages);
            }
        }

        [Fact]
        public void BatchAddRooms_EndNotAboveStart_IsRefusedNotReportedSaved()
        {
            using (var host = new LocalHost())
            {
                RoomHost.Buildings.AddRange(new[]
                {
                    new TRBuilding { Code = "B1", Title = "一号楼", ParentCode = "0" },
                    new TRBuilding { Code = "F8", Title = "八层", ParentCode = "B1" },
                });
                RoomHost.RoomTypes.Add(new TRRoomType { RoomTypeCode = "RT1", RoomTypeTitle = "标准间" });
                var vm = new AddRoomViewModel(new RoomModel { Room = new TRRoom { Building = "B1", Floor = "F8", RoomTypeCode = "RT1" } });
                vm.IsBatchAdd = true;
                vm.RoomNo = "803";
                // End number 801 is below start 803, so Save returns false, saves nothing and
                // shows a single format message.
                vm.RoomNoTo = "801";

                Assert.False(vm.Save());

                Assert.Empty(RoomHost.SavedRooms);
                Assert.Equal(new[] { "批量增加房间格式有误" }, host.Messages);
            }
        }
    }
}
