/*
 * Covers two parts of the team manager view model. The first is the paged team query it sends to
 * the local host, checked against the host's recorded queries. The second is the static
 * bill-balance calculation, which is fed account lists directly and needs no host. The query test
 * picks its filters from the view model's own lists, runs the query once with "more" closed and
 * once with it open, and compares the two recorded queries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Model.HotelModels;
using RoomManager.ViewModel;
using TestShared;
using Xunit;

namespace RoomManager.Tests
{
    /// <summary>
    /// 团队管理：按状态、入住时间与（展开“更多”时的）团队名、客户查询一页团队；团队账单的合计规则
    /// </summary>
    public class TeamTests
    {
        /// <summary>
        /// Refresh loads in the background. Waiting for IsBusy to clear makes each call finish
        /// before the next one, so the recorded queries keep call order.
        /// </summary>
        private static void Query(TeamManagerViewModel vm)
        {
            vm.Refresh(1, 20);
            LocalHostBase.WaitUntil(() => !vm.IsBusy);
        }

        /// <summary>团队查询在后台任务里到达，宿主在锁内记下：在同一把锁内取一份</summary>
        private static List<(TUTeam query, PageUtil page)> TeamQueries()
        {
            // The list is copied under the lock the host appends under, since queries arrive on
            // background threads.
            lock (RoomHost.TeamQueries) return RoomHost.TeamQueries.ToList();
        }

        [Fact]
        public void Query_SendsTheChosenStateAndArrivalRange_NameAndCustomerOnlyWhenMoreIsOpen()
        {
            using (new LocalHost())
            {
                RoomHost.Teams.Add(new TUTeam { TeamName = "春游团", RelaCode = "GX01", RoomNum = 3, ZXF = 880m, InState = "4" });
                var vm = new TeamManagerViewModel(null, null);
                // 列表的取值会把选中项重置为第一项，故先取列表再选
                var states = vm.TeamStateList;
                var inTimes = vm.InTimeList;
                var outTimes = vm.OutTimeList;
                // "已结" must go out as the state code "4".
                vm.TeamStateItem = states.Single(s => s.Name == "已结");
                // This arrival item must send today's midnight to tomorrow's midnight. The first
                // departure item must leave the departure start empty.
                vm.SelectInTime = inTimes[1];
                vm.SelectOutTime = outTimes[0];
                vm.TeamName = "春游团";
                vm.CustomerName = "星光公司";

                // The first run has "more" closed, so the typed team name and customer are held
                // back. The run after IsInquiry is set sends both of them.
                Query(vm);
                vm.IsInquiry = true;
                Query(vm);

                var closed = TeamQueries()[0].query;
                Assert.Equal(("4", DateTime.Today, DateTime.Today.AddDays(1)), (closed.InState, closed.StartInTime, closed.EndInTime));
                Assert.Null(closed.StartOutTime);
                Assert.Equal((null, null), (closed.TeamName, closed.Customer));
                var open = TeamQueries()[1];
                Assert.Equal(("春游团", "星光公司"), (open.query.TeamName, open.query.Customer));
                // Refresh(1, 20) passes straight through as page index 1 and page size 20.
                Assert.Equal((1, 20), (open.page.PageIndex, open.page.Pagesize));

                var team = Assert.Single(vm.TeamList);
                // Each row wraps the returned team in _uTeam.
                Assert.Equal(("春游团", 880m), (team._uTeam.TeamName, team._uTeam.ZXF));
            }
        }

        [Fact]
        public void BillBalance_RestaurantIsGoods_RefundsSubtract_DepositsAreReceipts_CreditNotesOweTheBalance()
        {
            // Each entry only needs a business type, which picks the total it feeds, and an
            // amount.
            Accounts A(string type, decimal money) => new Accounts { BusinessType = type, Money = money };
            var res = TeamManagerViewModel.GetSelectedAccoutsBalance(new List<Accounts>
            {
                A("YW-SR-FF-QRZ", 300m),   // 房费
                A("YW-SR-XF-KFB", 50.5m),  // 客房部商品
                A("YW-SR-XF-CY", 20m),     // 餐饮：记入商品
                A("YW-JS-YJ-XJ", 500m),    // 现金押金：既是已存押金也是收款
                A("YW-JS-TK-XJ", 100m),    // 现金退款：从现金收款中减去
                A("YW-JS-GZ-DW", 30m),     // 单位挂账
                A("YW-JS-GZ-GRC", 10m),    // 个人签单冲减：其他应收，不算收款
            });
            // Goods are 50.5 plus 20, which is 70.5. Consumption is 300 plus 70.5, which is 370.5.
            // Receipts are the 500 deposit minus the 100 refund, which is 430, while the 30 on
            // account is kept apart as Unit.
            Assert.Equal((300m, 70.5m, 370.5m), (res.Ff.Value, res.Sp.Value, res.Zxf.Value));
            Assert.Equal((430m, 500m, 30m, 10m), (res.Zsk.Value, res.ExistDeposit.Value, res.Unit.Value, res.OtherReceivables.Value));
            // 余额取负：收款 430 减消费 370.5 减其他应收 10 为 49.5，Ye 为 -49.5
            Assert.Equal(-49.5m, res.Ye.Value);
        }

        [Fact]
        public void BillBalance_AnEntryWithoutMoney_CountsAsZero_KeepsTheTotalsSoFar()
        {
            var res = TeamManagerViewModel.GetSelectedAccoutsBalance(new List<Accounts>
            {
                new Accounts { BusinessType = "YW-SR-FF-QRZ", Money = 300m },
                new Accounts { BusinessType = "YW-SR-FF-QRZ", Money = null },
                new Accounts { BusinessType = "YW-JS-YJ-XJ", Money = 500m },
                new Accounts { BusinessType = "YW-JS-YJ-XJ", Money = null },
            });
            // The null amounts add nothing. The room fee stays 300, and the receipts and existing
            // deposit stay 500.
            Assert.Equal((300m, 500m, 500m), (res.Ff.Value, res.Zsk.Value, res.ExistDeposit.Value));
        }
    }
}
