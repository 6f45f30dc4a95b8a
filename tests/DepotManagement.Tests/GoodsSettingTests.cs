/*
 * Drives the goods-setting view model against the local depot host. Each new view model, and each
 * Refresh, issues one paged query, which the host records under a lock from a background task. The
 * tests wait for each query before reading it. They check that the business-point list follows the
 * FrontDeskSale switch and that the query picks up the filters and the show-all box. They also
 * check that batch and per-row shelf changes send only the chosen goods, each with its flipped
 * state.
 */
using System.Collections.Generic;
using System.Linq;
using DepotManagement.ViewModels;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Server.Models.Hotel;
using Xunit;

namespace DepotManagement.Tests
{
    /// <summary>
    /// 商品设置页（GoodsSettingViewModel，040 的 ViewPairList 打开的 GoodsSetting 视图用它）：营业点随“前厅销售”开关，
    /// 查询条件随筛选与“显示全部商品”，批量上下架只发勾选的商品，行里的上下架翻转该件的状态
    /// </summary>
    public class GoodsSettingTests
    {
        /// <summary>分页查询在后台任务里到达，宿主在锁内记下：在同一把锁内取一份</summary>
        private static List<TWCommodity> PageQueries()
        {
            // Copies the list inside the lock, so the assertions never read it while the host is
            // still adding to it.
            lock (DepotHost.PageQueries) return DepotHost.PageQueries.ToList();
        }

        [Fact]
        public void Filters_FollowTheFrontDeskSwitchAndTheShowAllBox()
        {
            using (new LocalHost())
            {
                // With the switch at "0" only "全部" and "客房" are offered. With "1", "客房及前厅" and
                // "前厅" are added as well.
                DepotHost.FrontDeskSale = "0";
                var vm = new GoodsSettingViewModel();
                Assert.Equal(new[] { "全部", "客房" }, vm.BusinessPointList.Select(p => p.name));
                // The first view model's load is query number 1; the next view model must raise
                // the count to 2.
                LocalHost.WaitUntil(() => !vm.IsBusy && PageQueries().Count == 1);

                DepotHost.FrontDeskSale = "1";
                vm = new GoodsSettingViewModel();
                Assert.Equal(new[] { "全部", "客房", "客房及前厅", "前厅" }, vm.BusinessPointList.Select(p => p.name));
                Assert.Equal("全部", vm.CommodityCategoryList[0].CategoryName);
                LocalHost.WaitUntil(() => !vm.IsBusy && PageQueries().Count == 2);

                // 默认只查上架的、前厅未设置的商品；“全部”的类别不作条件
                var query = PageQueries()[1];
                // Defaults: on-shelf only (1), IsPreviousSet 0, and an empty category code because
                // "全部" is selected.
                Assert.Equal(((short?)1, (int?)0, ""), (query.IsHitShelve, query.IsPreviousSet, query.CategoryCode));

                // 选了营业点并勾“显示全部商品”：带营业点编码，不论上下架
                vm.SelectBusinessPoint = vm.BusinessPointList[3];
                vm.ChkChecked = 1;
                // The filters are only read when a query is issued, so this explicit refresh
                // produces query 3.
                vm.Refresh(1, 20);
                LocalHost.WaitUntil(() => !vm.IsBusy && PageQueries().Count == 3);
                query = PageQueries()[2];
                // Once the show-all box is ticked, IsHitShelve is null, so no shelf filter is
                // applied.
                Assert.Equal(("YYD171220000000010003", (short?)null), (query.BusinessPointCode, query.IsHitShelve));
            }
        }

        [Fact]
        public void ShelfChanges_SendOnlyTheCheckedOrClickedGoods()
        {
            using (var host = new LocalHost())
            {
                // Both goods start on shelf and unchecked, so a batch with nothing checked has
                // nothing to send.
                DepotHost.Commodities.Add(new TWCommodity { Id = 1, CommodityName = "可乐", IsHitShelve = 1, IsChecked = false });
                DepotHost.Commodities.Add(new TWCommodity { Id = 2, CommodityName = "雪碧", IsHitShelve = 1, IsChecked = false });
                var vm = new GoodsSettingViewModel();
                LocalHost.WaitUntil(() => !vm.IsBusy && vm.CommodityList != null);

                // An argument of 0 asks for goods to be taken off the shelf. With nothing checked,
                // the user gets "请选择商品" and no batch is sent.
                vm.UpdateBatchSetting(0);
                Assert.Equal(new[] { "请选择商品" }, host.Messages);
                Assert.Empty(DepotHost.UpdatedBatches);

                vm.CommodityList[1].IsChecked = true;
                vm.UpdateBatchSetting(0);
                var sent = Assert.Single(Assert.Single(DepotHost.UpdatedBatches));
                // Only the checked good (Id 2) is sent, carrying the target state 0 and no name.
                Assert.Equal(((long?)2, (short?)0, null), (sent.Id, sent.IsHitShelve, sent.CommodityName));
                Assert.Equal("成功", host.Messages.Last());
                // A successful batch triggers a reload, which is query number 2.
                LocalHost.WaitUntil(() => !vm.IsBusy && PageQueries().Count == 2);

                // 行里的“上架/下架”：只发这一件，上架的下架、下架的上架
                vm.PutOnOffCommand.Execute(vm.CommodityList[0]);
                LocalHost.WaitUntil(() => !vm.IsBusy && PageQueries().Count == 3);
                // This good is not in the loaded list. The row command works from the item it is
                // given, whatever the list holds.
                vm.PutOnOffCommand.Execute(new TWCommodity { Id = 3, IsHitShelve = 0 });
                LocalHost.WaitUntil(() => !vm.IsBusy && PageQueries().Count == 4);
                // Each row action sends one good with its state flipped: 1 becomes 0 and 0 becomes
                // 1.
                Assert.Equal(new[] { ((long?)1, (short?)0), ((long?)3, (short?)1) }, DepotHost.UpdatedGoods.Select(g => (g.Id, g.IsHitShelve)));
            }
        }
    }
}
