/*
 * Covers the agency account processing, account query, commission and bill-picker view models,
 * each built with null unity and region as the pages build them. Every query the host receives is
 * appended to CustomerHost.Queries from a background task, so Queries() snapshots the list under
 * its lock. Each test waits for IsBusy to clear, then casts the last recorded query to the type
 * that operation takes (THUnitAccount or Hashtable) and checks its fields, along with the rows the
 * view model built from the host's one-row answer.
 */
using System.Collections;
using System.Linq;
using Common;
using CustomerManagement.ViewModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Xunit;
using static TestShared.LocalHostBase;

namespace CustomerManagement.Tests
{
    /// <summary>
    /// 中介账务处理（IntermediarAccountProcessView）、中介账务查询（IntermediaryAccountQueryView）、
    /// 中介返佣查询（IntermediaryRakeBackView）：各视图模型如页面所建（unity、region 为空），查询条件送到服务，答复显示出来。
    /// 中介信息维护（IntermediaryViewModel）的构造经 Dispatcher.BeginInvoke 刷新，Mono 未实现，不在此测
    /// </summary>
    public class IntermediaryJobsTests
    {
        /// <summary>查询在后台任务里到达，宿主在锁内记下：在同一把锁内取一份</summary>
        private static object[] Queries()
        {
            // ToArray copies the list inside the lock, so later Last() or Single() calls cannot
            // race with the host appending.
            lock (CustomerHost.Queries) return CustomerHost.Queries.ToArray();
        }

        [Fact]
        public void IntermediaryAccounts_ListsAccounts_AndAnOpenedRowQueriesItsUnsettledBills()
        {
            using (new LocalHost())
            {
                var vm = new IntermediarAccountProcessViewModel(null, null);
                WaitUntil(() => !vm.IsBusy);
                var unit = vm._UnitAcccountList.Single();
                // 300 comes from the host's zjgz column in the agency account page.
                Assert.Equal(("M01", 300m), (unit._medi_code, unit._zjgz));

                // Opening the row sends a THUnitAccount query for that agency's unsettled bills,
                // which becomes the last recorded query.
                vm.RefreshItem(unit, 0);
                var q = (THUnitAccount)Queries().Last();
                // IsSettle 0 selects the unsettled bills; BusinessType is the constant the view
                // model uses for agency accounts.
                Assert.Equal(("M01", (short?)0, Constants.YYXM_JS_GZ_ZJ), (q.CustomAcc, q.IsSettle, q.BusinessType));
                // 操作员代码换成姓名
                Assert.Equal((300m, "销售甲"), (unit._UnSettledMediAccountList.Single()._UnitAccount.Money, unit._UnSettledMediAccountList.Single()._UnitAccount.Creater));
            }
        }

        [Fact]
        public void AccountQuery_SendsTheChosenAgencyAndState_AndShowsTheTotals()
        {
            using (new LocalHost())
            {
                var vm = new IntermediaryAccountQueryViewModel(null, null);
                WaitUntil(() => !vm.IsBusy);
                vm._MediItem = vm._MediList.Single(m => m.MediCode == "M01");
                vm._AuditItem = Constants.SettleState2;
                vm._RoomNo = "8101";

                // Refresh sends a Hashtable query; the chosen agency, state and room number arrive
                // under the keys checked below.
                vm.Refresh(Constants.PageIndex, Constants.Pagesize);
                WaitUntil(() => !vm.IsBusy);

                var q = (Hashtable)Queries().Last();
                Assert.Equal(("YW-JS-GZ-ZJ", "0", "M01", "8101"), (q["BusinessType"], q["IsSettle"], q["CustomAcc"], q["RoomNo"]));
                Assert.Equal(120m, vm._UnitAccountList.Single()._UnitAccount.Money);
                // The totals come from GetHUnitAccountAggregated (80 and 120), not from summing
                // the listed rows, which hold a single 120.
                Assert.Equal((80m, 120m), (vm.SumSettle, vm.SumNotSettle));
            }
        }

        [Fact]
        public void RakeBack_AuditSendsTheListedCommissionAsSettled()
        {
            using (var host = new LocalHost())
            {
                var vm = new IntermediaryRakeBackViewModel(null, null);
                WaitUntil(() => !vm.IsBusy);
                // Constructing the view model sends exactly one commission query; no other query
                // has been recorded yet.
                Assert.Equal("YW-DWJS-FY", ((Hashtable)Queries().Single())["BusinessType"]);

                // Auditing sends the listed row back through UpdateorAddHUnitAccount, which the
                // host logs into the same Queries list.
                vm.AuditHandle(vm._MedRakeBackList.Single());

                var sent = (THUnitAccount)Queries().Last();
                // The row the host listed had id 7, M01, 25 and is_settle 0; it goes back with
                // IsSettle set to 1.
                Assert.Equal((7L, "M01", 25m, (short?)1), (sent.Id, sent.CustomAcc, sent.Money, sent.IsSettle));
                Assert.Equal(new[] { Constants.SUCCESS }, host.Messages);
            }
        }

        [Fact]
        public void BillPicker_ListsABillWhoseOrderHasNoRelationRecord()
        {
            using (new LocalHost())
            {
                // 账本的“选择账务”：关联订单查不到订单关系时，这笔挂账照样列出，不因读 MainMark 而整个查询失败
                var vm = new GuaAccountVM("M01", 0);
                // The host's SearchUOrderRela returns an empty list for order O404, and the bill
                // (id 9, 150) is still listed.
                Assert.Equal((9, 150m), (vm.GuaAccountList.Single().Id, vm.GuaAccountList.Single().Money));
            }
        }
    }
}
