/*
 * Checks the category page's enable/disable command against the local depot host. It seeds three
 * categories and one good in the LB01 category. It expects a disable to be refused while goods
 * remain in the category, a plain disable and a restore to go through, and only the Id and the
 * flipped IsDelete to reach the service.
 */
using DepotManagement.ViewModels;
using MELREVIO.Server.Models.Depot;
using Xunit;

namespace DepotManagement.Tests
{
    /// <summary>
    /// 商品类别页（GoodsCategorySettingViewModel，040 的 ViewPairList 打开的 GoodsCategorySetting 视图用它）：
    /// 类别下还有商品时不许禁用；恢复不查商品；发给服务的只有 Id 与翻转后的 IsDelete
    /// </summary>
    public class GoodsCategoryTests
    {
        [Fact]
        public void DisableOrRestore_RefusesToDisableACategoryThatStillHasGoods()
        {
            using (var host = new LocalHost())
            {
                // Two categories are in use (IsDelete 0) and one is disabled (IsDelete 1), so the
                // command should flip each one the other way.
                var drinks = new TWCommodityCategory { Id = 5, CategoryCode = "LB01", CategoryName = "饮料", IsDelete = 0 };
                var snacks = new TWCommodityCategory { Id = 6, CategoryCode = "LB02", CategoryName = "零食", IsDelete = 0 };
                var old = new TWCommodityCategory { Id = 7, CategoryCode = "LB03", CategoryName = "旧货", IsDelete = 1 };
                DepotHost.Categories.AddRange(new[] { drinks, snacks, old });
                // This good is coded LB01, so the drinks category is the one that still has goods.
                DepotHost.Commodities.Add(new TWCommodity { CommodityName = "可乐", CategoryCode = "LB01" });
                var vm = new GoodsCategorySettingViewModel();
                // The view model loads its list in the background; no command runs until that load
                // is done.
                LocalHost.WaitUntil(() => !vm.IsBusy && vm.CommodityCategoryList != null);

                vm.DeleteOrRecoverCommand.Execute(drinks);
                Assert.Equal(new[] { "该分类下存在设置的商品，不允许禁用" }, host.Messages);
                // The refusal stops before any update, so nothing is recorded.
                Assert.Empty(DepotHost.UpdatedCategories);

                vm.DeleteOrRecoverCommand.Execute(snacks);
                LocalHost.WaitUntil(() => !vm.IsBusy);
                vm.DeleteOrRecoverCommand.Execute(old);
                LocalHost.WaitUntil(() => !vm.IsBusy);
                // Three commands produce two goods lookups: one each for the two disable attempts
                // (drinks, snacks) and none for the restore of old.
                Assert.Equal(2, DepotHost.GoodsQueries.Count);
                // snacks goes from 0 to 1 with a null name, which shows that only the Id and the
                // new state are sent.
                Assert.Equal(((long?)6, (short?)1, null), (DepotHost.UpdatedCategories[0].Id, DepotHost.UpdatedCategories[0].IsDelete, DepotHost.UpdatedCategories[0].CategoryName));
                Assert.Equal(((long?)7, (short?)0), (DepotHost.UpdatedCategories[1].Id, DepotHost.UpdatedCategories[1].IsDelete));
            }
        }
    }
}
