/*
 * Tests the hourly-room standard screens. HourStandardVm opens AddHourVm to create a standard with
 * per-room-type prices, and HourSettingVm to edit the prices of a selected standard. Screen
 * registers both dialog view models as named singletons in the shared UnityContainer, so a test
 * resolves the same instance the screen opened. Open and close events are recorded by display
 * name. Run swaps CustomShowMessage.ShowMessage for a recorder, so prompts become strings the test
 * can check. StandardHost is read for recorded calls and sent objects, and fed queued save
 * replies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CheckInStandard.ViewModel;
using Common;
using Common.Event;
using MELREVIO.Server.Models.Room;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Xunit;

namespace CheckInStandard.Tests
{
    /// <summary>
    /// 钟点房标准（HourStandardVm）：新增一条钟点房标准（AddHourVm 的载入、校验、保存），
    /// 价格应用（HourSettingVm 按所选标准载入各房型价格、保存）；弹窗的开关经视图模型的事件
    /// </summary>
    public class HourStandardTests
    {
        private readonly List<string> opened = new List<string>();
        private readonly List<string> closed = new List<string>();
        private readonly List<string> messages = new List<string>();
        private readonly UnityContainer unity = new UnityContainer();

        /// <summary>如主程序：弹窗的视图模型按名登记为单例，视图挂上开窗、关窗事件</summary>
        private HourStandardVm Screen()
        {
            // ContainerControlledLifetimeManager gives out one instance per name. That is what
            // lets a later Resolve see the state of the dialog the screen opened.
            unity.RegisterType<AddHourVm, AddHourVm>("AddHourVm", new ContainerControlledLifetimeManager());
            unity.RegisterType<HourSettingVm, HourSettingVm>("HourSettingVm", new ContainerControlledLifetimeManager());
            var vm = new HourStandardVm(unity, new RegionManager());
            vm.OpenWindowEvent += (s, e) => opened.Add(e.DisPlayName);
            vm.CloseWindowEvent += (s, e) => closed.Add(e.DisPlayName);
            return vm;
        }

        private void Run(Action action)
        {
            // The old handler is put back in finally, so a failing action does not leave later
            // code reporting into this test's list.
            var old = CustomShowMessage.ShowMessage;
            CustomShowMessage.ShowMessage = (s, e) => messages.Add(e.Message);
            try { action(); }
            finally { CustomShowMessage.ShowMessage = old; }
        }

        [Fact]
        public void AddHour_SavesThePlanThenItsPricesUnderTheNewCode()
        {
            using (var host = new LocalHost())
            {
                var vm = Screen();
                vm.AddHourCommand.Execute(null);
                Assert.Equal(new[] { "hour" }, opened);

                // 未设过价的房型按房型价取默认：起步价为全天价一半，加收上限为全天价，预付按首位进一
                var add = unity.Resolve<AddHourVm>("AddHourVm");
                // BZJ has a room-type price of 200. That gives a start price of 100, a cap of 200,
                // and an advance of 300: the first digit 2 goes up to 3 and the rest become zero.
                // A null Id means no stored price row.
                var bzj = add.HourRoomPriceModelList.Single(r => r.RoomTypeCode == "BZJ");
                Assert.Equal(new object[] { 200m, 100m, 30m, 200m, 300m, null },
                    new object[] { bzj.FullPrice, bzj.StartPrice, bzj.AddUnitTimePrice, bzj.AddTopMoney, bzj.AdvanceRoomFee, bzj.Id });

                var room = add.TrHourRoom;
                room.ZName = "午休房";
                room.TimeLength = 4;
                room.HalfPriceTime = 2;
                room.FullPriceTime = 4;
                room.MoreThan = 1;
                room.MoreThanNormal = 2;
                // This standard is added to the host before saving, so the list reloaded after a
                // successful save holds exactly this one row.
                StandardHost.HourRooms.Add(new TRHourRoom { ZCode = "HZDF0001", ZName = "午休房" });
                Run(() => add.SaveCommand.Execute(null));

                // 不限时：不带起止时间；新编码取自流水号，两种房型的价格随后以新编码、无 Id 整批保存
                var sentRoom = (TRHourRoom)StandardHost.Received[0];
                // LimitGo was never set, so LimitLogo is "0" and no start or end time is sent.
                Assert.Equal(new object[] { "HZDF0001", "0", null, null }, new object[] { sentRoom.ZCode, sentRoom.LimitLogo, sentRoom.StartTime, sentRoom.EndTime });
                var sentPrices = (List<TRHourRoomPrice>)StandardHost.Received[1];
                Assert.Equal(new[] { "BZJ", "DCF" }, sentPrices.Select(p => p.RoomCode));
                Assert.All(sentPrices, p => { Assert.Equal("HZDF0001", p.ZCode); Assert.Null(p.Id); });
                // There are two success prompts, one for the standard and one for the price batch,
                // and only then does the dialog close.
                Assert.Equal(new[] { Constants.SUCCESS, Constants.SUCCESS }, messages);
                Assert.Equal(new[] { "hour" }, closed);
                Assert.Single(vm.HourRoomsColl);
            }
        }

        [Fact]
        public void AddHour_AFailedPriceSaveIsReportedAndTheFormStaysOpen()
        {
            using (var host = new LocalHost())
            {
                var vm = Screen();
                vm.AddHourCommand.Execute(null);
                var add = unity.Resolve<AddHourVm>("AddHourVm");
                var room = add.TrHourRoom;
                room.ZName = "午休房";
                room.TimeLength = 4;
                room.HalfPriceTime = 2;
                room.FullPriceTime = 4;
                room.MoreThan = 1;
                room.MoreThanNormal = 2;
                // The first reply, "1", lets the standard save go through; the second, ERROR0,
                // fails the price save.
                StandardHost.Replies.Enqueue("1");
                StandardHost.Replies.Enqueue(Constants.ERROR0);
                Run(() => add.SaveCommand.Execute(null));

                // Both saves were called, in this order, so the failure lies in the second step.
                Assert.Equal(new[] { "SaveRHourRoom", "SaveRHourRoomPrice" }, StandardHost.Calls.Where(c => c.StartsWith("Save")));
                Assert.Equal(Constants.ERROR0, messages.First());
                Assert.DoesNotContain(Constants.SUCCESS, messages);
                // With no close event, the dialog stays open so the user can retry.
                Assert.Empty(closed);
            }
        }

        [Fact]
        public void HourRoomSet_WithNoRowSelectedOpensNothing()
        {
            using (var host = new LocalHost())
            {
                var vm = Screen();
                // HourThStandard is still null here, so the command opens no window.
                vm.HourRoomSetCommand.Execute(null);
                Assert.Empty(opened);
            }
        }

        [Fact]
        public void AddHour_BadInputIsRejectedBeforeAnySave()
        {
            // 没有宿主：若去调服务，提示会是 EXCEPTION
            Func<AddHourVm> filled = () =>
            {
                var add = new AddHourVm();
                add.TrHourRoom = new TRHourRoom { ZName = "午休房", TimeLength = 4, HalfPriceTime = 2, FullPriceTime = 4 };
                return add;
            };
            var blank = filled();
            blank.TrHourRoom.ZName = " ";
            var sameTimes = filled();
            sameTimes.LimitGo = 1;
            sameTimes.CurStartMin = sameTimes.CurEndMin = "30";
            sameTimes.CurStartHour = sameTimes.CurEndHour = "08";
            var halfOverFull = filled();
            halfOverFull.TrHourRoom.HalfPriceTime = 5;

            // 起止时间以“yy-MM-dd 时:分:00”按当前区域解析：程序在中文系统上运行（年月日次序）
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Start and end times are parsed with the current culture, so zh-CN is fixed here and
            // the caller's culture is put back afterwards.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("zh-CN");
            try
            {
                Run(() =>
                {
                    foreach (var add in new[] { blank, sameTimes, halfOverFull }) add.SaveCommand.Execute(null);
                });
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
            // Each form gives one prompt, in order, and none of them is EXCEPTION, so no service
            // call was attempted.
            Assert.Equal(new[] { Constants.NAMENOTNULL, Constants.STARTENDTIME, Constants.TIMECOMPARE }, messages);
            // The rejected form was never given a new code.
            Assert.Null(halfOverFull.TrHourRoom.ZCode);
        }

        [Fact]
        public void AddHour_SaveStaysOffUntilTheHalfPriceTimeIsFilled()
        {
            var add = new AddHourVm();
            add.TrHourRoom = new TRHourRoom { ZName = "午休房", TimeLength = 4, FullPriceTime = 4, MoreThan = 1, MoreThanNormal = 2 };
            // CanExecute re-reads the form each time it is asked: it is false while HalfPriceTime
            // is unset and true once it is filled.
            Assert.False(add.SaveCommand.CanExecute(null));
            add.TrHourRoom.HalfPriceTime = 2;
            Assert.True(add.SaveCommand.CanExecute(null));
        }

        [Fact]
        public void HourRoomSet_LoadsPricesOfTheSelectedPlanAndClosesOnlyWhenSaved()
        {
            using (var host = new LocalHost())
            {
                StandardHost.HourPrices.Add(new TRHourRoomPrice
                {
                    Id = 7, ZCode = "HZDF0009", RoomCode = "BZJ", Price = 180, StartPrice = 90, AddUnitTimePrice = 25,
                    AddTopMoney = 180, Deposit = 200, HotelCode = "H1", LastModTime = new DateTime(2024, 1, 2)
                });
                var vm = Screen();
                // Selecting a standard that carries only its code is enough for the settings
                // dialog to load its prices.
                vm.HourThStandard = new TRHourRoom { ZCode = "HZDF0009" };
                vm.HourRoomSetCommand.Execute(null);
                Assert.Equal(new[] { "hourSetting" }, opened);

                // 设过价的房型取所存价格与 Id，未设过的按房型价取默认，都挂在所选标准的编码下
                var set = unity.Resolve<HourSettingVm>("HourSettingVm");
                var rows = set.HourRoomPriceModelList;
                // BZJ has a stored row, so its own values and Id 7 are used. DCF has none, so it
                // gets defaults from its room-type price of 300: a start price of 150 and an
                // advance of 400 (first digit 3 goes up to 4).
                Assert.Equal(new object[] { "HZDF0009", 180m, 90m, 200m, 7L }, new object[] { rows[0].Code, rows[0].FullPrice, rows[0].StartPrice, rows[0].AdvanceRoomFee, rows[0].Id });
                Assert.Equal(new object[] { "HZDF0009", 300m, 150m, 400m, null }, new object[] { rows[1].Code, rows[1].FullPrice, rows[1].StartPrice, rows[1].AdvanceRoomFee, rows[1].Id });

                // Only one reply is queued. The first save gets ERROR0 and keeps the dialog open;
                // the second save has no queued reply and reports success.
                StandardHost.Replies.Enqueue(Constants.ERROR0);
                Run(() => set.SaveCommand.Execute(null));
                Assert.Empty(closed);
                Run(() => set.SaveCommand.Execute(null));
                Assert.Equal(new[] { Constants.ERROR0, Constants.SUCCESS }, messages);
                Assert.Equal(new[] { "hourSetting" }, closed);
                // The batch read here keeps the stored Id 7 for BZJ and null for the new DCF row,
                // with both under the selected standard's code.
                var sent = (List<TRHourRoomPrice>)StandardHost.Received[1];
                Assert.Equal(new long?[] { 7, null }, sent.Select(p => p.Id));
                Assert.All(sent, p => Assert.Equal("HZDF0009", p.ZCode));
            }
        }
    }
}
