/*
 * Runs the shift date query and the shift summary view models against the local host, whose
 * ReceptionHost lists record each shift query and each page in arrival order. The date query view
 * model loads asynchronously, so the test polls IsBusy before reading anything. The summary view
 * model is read straight after construction. The summary tests feed fixed amounts and check the
 * totals, deductions and settlement text derived from them.
 */
using System;
using System.Linq;
using Common;
using MELREVIO.Server.Models.Hotel;
using Reception.ViewModel;
using Xunit;

namespace Reception.Tests
{
    /// <summary>
    /// 交班：交班数据查询（ShiftDateQueryVm）按用户选的起止日期查已交班次，班次汇总（ShiftSumVM）按班次号取该班并算出权责、收付的合计与扣减
    /// </summary>
    public class ShiftTests
    {
        [Fact]
        public void ShiftDateQueryAsksForHandedOverShiftsInTheChosenDays()
        {
            using (new LocalHost())
            {
                ReceptionHost.Shifts.Add(new THShift { No = "B0012", Creator = "前台甲", Whether = 1 });
                var vm = new ShiftDateQueryVm(null, null);
                // Loading is asynchronous; WaitUntil polls until IsBusy clears before the opening
                // query is read at index 0.
                TestShared.LocalHostBase.WaitUntil(() => !vm.IsBusy);
                // 打开时不限日期，取第一页
                Assert.Null(ReceptionHost.ShiftQueries[0].WhereBeginTime);
                Assert.Equal(1, ReceptionHost.ShiftPages[0].PageIndex);
                Assert.Equal("B0012", vm.ShiftList.Single().No);

                vm.BeginDateTime = new DateTime(2024, 5, 1);
                vm.EndDateTime = new DateTime(2024, 5, 3);
                vm.QueryCommand.Execute(null);
                // The test waits for a second recorded query as well as for idle, so the checks
                // below read the query the command sent, at index 1.
                TestShared.LocalHostBase.WaitUntil(() => !vm.IsBusy && ReceptionHost.ShiftQueries.Count == 2);

                var query = ReceptionHost.ShiftQueries[1];
                Assert.Equal((short)1, query.Whether);
                Assert.Equal(new DateTime(2024, 5, 1), query.WhereBeginTime);
                // 止日含当天：送次日零点
                Assert.Equal(new DateTime(2024, 5, 4), query.WhereEndTime);
                Assert.Equal(Constants.Pagesize, ReceptionHost.ShiftPages[1].Pagesize);
            }
        }

        [Fact]
        public void ShiftSummaryAddsUpTotalsAndCountsChecksUnderOther()
        {
            using (new LocalHost())
            {
                ReceptionHost.Shifts.Add(new THShift
                {
                    No = "B0013",
                    AccRoomSum = 500m, AccShopSum = 100m, AccThirdParty = null,
                    AccMember = 50m, AccCheck = 20m, AccOther = 10m, AccWxinPay = 5m,
                    CashRoomSum = 300m, CashThirdParty = 40m, CashCheck = 7m
                });
                var vm = new ShiftSumVM("B0013");

                Assert.Equal("B0013", ReceptionHost.ShiftQueries.Single().No);
                // 第三方应收为空按 0 计，合计不因此为空
                Assert.Equal(600m, vm.Shift.YShiftTotal);
                // YShiftDeduction 85 = AccMember 50 + AccCheck 20 + AccOther 10 + AccWxinPay 5.
                Assert.Equal(85m, vm.Shift.YShiftDeduction);
                // SShiftTotal 340 = CashRoomSum 300 + CashThirdParty 40; SShiftDeduction is
                // CashCheck 7 alone.
                Assert.Equal(340m, vm.Shift.SShiftTotal);
                Assert.Equal(7m, vm.Shift.SShiftDeduction);
                // 支票并入其他
                Assert.Equal(30m, vm.Shift.AccOther);
                Assert.Equal(7m, vm.Shift.CashOther);
            }
        }

        [Fact]
        public void ShiftSummarySettlementCountsTheCheckOnce()
        {
            using (new LocalHost())
            {
                ReceptionHost.Shifts.Add(new THShift
                {
                    No = "B0014",
                    AccCashSum = 100m, AccCheck = 20m, AccOther = 10m,
                    CashCashSum = 60m, CashCheck = 7m, CashOther = 3m
                });
                var vm = new ShiftSumVM("B0014");

                // 支票已并入其他，结算里只算一次：权责 100 + 30，收付 60 + 10
                Assert.Equal("130", vm.AccSum.Split('：')[1].Split('(')[0].Trim());
                Assert.Equal("70", vm.CashSum.Split('：')[1].Split('(')[0].Trim());
            }
        }
    }
}
