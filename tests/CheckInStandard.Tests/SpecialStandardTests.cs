/*
 * Exercises the special-room standard screens against the local host. One path adds a plan through
 * AddSpecialVm, opened from SpecialStandardVm via its Unity container; the other sets a plan's
 * per-room-type prices through SpecialSettingVm. Each test checks the payloads the host received,
 * the messages shown and the open, close or notify events raised. Tests that build times from hour
 * strings switch the thread culture to zh-CN and restore it in finally, so later tests keep the
 * original culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using CheckInStandard.ViewModel;
using Common;
using MELREVIO.Server.Models.Room;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Xunit;

namespace CheckInStandard.Tests
{
    /// <summary>
    /// 特殊房标准（SpecialStandardVm）：新增一条特殊房标准（AddSpecialVm 的载入、校验、保存），
    /// 价格应用（SpecialSettingVm 按所选方案载入各房型价格、保存后通知视图关窗）
    /// </summary>
    public class SpecialStandardTests
    {
        [Fact]
        public void AddSpecial_SavesTheNamedPlanUnderANewCodeThenItsPrices()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // 时段以“yy-MM-dd 时:分:00”按当前区域解析：程序在中文系统上运行（年月日次序）
            Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-CN");
            try
            {
                using (var host = new LocalHost())
                {
                    var unity = new UnityContainer();
                    // Registered as a named container-controlled singleton, so the instance
                    // resolved below is the one the parent opened and not a new one.
                    unity.RegisterType<AddSpecialVm, AddSpecialVm>("AddSpecialVm", new ContainerControlledLifetimeManager());
                    var vm = new SpecialStandardVm(unity, new RegionManager());
                    var opened = new List<string>();
                    var closed = new List<string>();
                    vm.OpenWindowEvent += (s, e) => opened.Add(e.DisPlayName);
                    vm.CloseWindowEvent += (s, e) => closed.Add(e.DisPlayName);
                    vm.AddSpecialCommand.Execute(null);
                    Assert.Equal(new[] { "special" }, opened);

                    // 名称、半日价与全日价时间、超出时长填齐之前不能保存
                    var add = unity.Resolve<AddSpecialVm>("AddSpecialVm");
                    var room = add.TrSpecialRoom;
                    room.HalfPriceTime = 2;
                    room.FullPriceTime = 6;
                    room.OreThanIn = 1;
                    // Half-price time, full-price time and over-time are set, but without a plan
                    // name saving stays disabled; setting the name alone enables it.
                    Assert.False(add.SaveCommand.CanExecute(null));
                    room.Planname = "夜宵房";
                    Assert.True(add.SaveCommand.CanExecute(null));

                    // The end hour 06 is earlier than the start hour 22; the save still goes
                    // through with both times.
                    add.LimitGo = 1;
                    add.CurStartHour = "22";
                    add.CurEndHour = "06";
                    add.CurOutHour = "12";
                    // BillingType is picked from the view model's own list by its BillType code,
                    // and that code is what is sent as ChargeWay.
                    add.BillingType = add.BillingTypeList.Single(b => b.BillType == "1");
                    add.IsAddFeeTop = false;
                    // The new plan goes into the host's list before saving because the parent's
                    // list after the save comes from that search.
                    StandardHost.SpecialRooms.Add(new TRSpecialRoom { PlanCode = "HTSF0001", Planname = "夜宵房" });
                    add.SaveCommand.Execute(null);

                    // 限时：带起止时间；按小时计费不封顶；新编码取自流水号，两种房型的价格随后以新编码、无 Id 整批保存
                    var sent = (TRSpecialRoom)StandardHost.Received[0];
                    // IsAddFeeTop false is sent as IsTopFlag 0.
                    Assert.Equal(new object[] { "HTSF0001", "夜宵房", "1", "1", 0 },
                        new object[] { sent.PlanCode, sent.Planname, sent.LimitLogo, sent.ChargeWay, sent.IsTopFlag });
                    Assert.Equal(new[] { "22:00", "06:00", "12:00" },
                        new[] { sent.StartTime, sent.EndTime, sent.OutTime }.Select(t => t.Value.ToString("HH:mm")));
                    var prices = (List<TRSpecialRoomPrice>)StandardHost.Received[1];
                    Assert.Equal(new[] { "BZJ", "DCF" }, prices.Select(p => p.RoomCode));
                    Assert.All(prices, p => { Assert.Equal("HTSF0001", p.PlanCode); Assert.Null(p.Id); });
                    Assert.Equal(new[] { Constants.SUCCESS }, host.Messages);
                    Assert.Equal(new[] { "special" }, closed);
                    Assert.Equal("夜宵房", Assert.Single(vm.SpecialColl).Planname);
                }
            }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }

        [Fact]
        public void AddSpecial_SameStartAndEndIsRejectedBeforeAnySave()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-CN");
            try
            {
                using (var host = new LocalHost())
                {
                    // Built directly, without the parent window, so Refresh is called by hand
                    // before the times are set.
                    var add = new AddSpecialVm { TrSpecialRoom = new TRSpecialRoom { Planname = "夜宵房", HalfPriceTime = 2, FullPriceTime = 6, OreThanIn = 1 } };
                    add.Refresh();
                    add.LimitGo = 1;
                    // Equal start and end hours fail validation with the STARTENDTIME message, and
                    // the host never logs a SaveRSpecialRoom call.
                    add.CurStartHour = add.CurEndHour = "08";
                    add.SaveCommand.Execute(null);
                    Assert.Equal(new[] { Constants.STARTENDTIME }, host.Messages);
                    Assert.DoesNotContain("SaveRSpecialRoom", StandardHost.Calls);
                }
            }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }

        [Fact]
        public void SpecialRoomSet_WithNoRowSelectedOpensNothing()
        {
            using (var host = new LocalHost())
            {
                var vm = new SpecialStandardVm(new UnityContainer(), new RegionManager());
                var opened = new List<string>();
                vm.OpenWindowEvent += (s, e) => opened.Add(e.DisPlayName);
                // With no plan selected in the list, the command raises no OpenWindowEvent.
                vm.UpdateSpecialSetCommand.Execute(null);
                Assert.Empty(opened);
            }
        }

        [Fact]
        public void SpecialSetting_DefaultsEachRoomTypeUnderThePlanAndSaveSendsThemAll()
        {
            using (var host = new LocalHost())
            {
                // TS01 is the plan whose prices are asked for; the host returns none, so every row
                // starts from room-type values.
                var set = new SpecialSettingVm { SelectZCode = "TS01" };
                var notified = new List<string>();
                set.NotfityViewEvent += (s, e) => notified.Add(e.DisPlayName);
                set.Refresh();
                Assert.Contains("SearchRSpecialRoomPrice:TS01", StandardHost.Calls);
                var dcf = set.SpecialRoomPriceModelList.Single(r => r.RoomTypeCode == "DCF");
                // For DCF, priced 300 with an hourly price of 40, the expected row is FullPrice
                // 300, StartPrice 150 (half of 300), AddUnitTimePrice 40, AddTopMoney 300 and
                // AdvanceRoomFee 400.
                Assert.Equal(new object[] { "TS01", 300m, 150m, 40m, 300m, 400m }, new object[] { dcf.Code, dcf.FullPrice, dcf.StartPrice, dcf.AddUnitTimePrice, dcf.AddTopMoney, dcf.AdvanceRoomFee });

                set.SaveCommand.Execute(null);

                // A single save carries both room types under TS01, then success is shown and the
                // view is notified with specialSetting.
                var sent = (List<TRSpecialRoomPrice>)StandardHost.Received.Single();
                Assert.Equal(new[] { "BZJ", "DCF" }, sent.Select(p => p.RoomCode));
                Assert.All(sent, p => Assert.Equal("TS01", p.PlanCode));
                Assert.Equal(new[] { Constants.SUCCESS }, host.Messages);
                Assert.Equal(new[] { "specialSetting" }, notified);
            }
        }
    }
}
