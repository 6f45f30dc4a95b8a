/*
 * Checks the gift window's warehouse release. AddAndEditGiftViewModel loads warehouses, goods and
 * units from the host, queries stock once a warehouse and goods are chosen, and saves the release
 * settings with the gift. This assembly's LocalHost only opens the given service type and
 * endpoints. The test therefore sets the stock user and resets MarketingHost itself before opening
 * it.
 */
using System.Linq;
using MELREVIO.MarketingManagement.ViewModel;
using MELREVIO.Shared.UserCommon;
using StockModels.ModelSet;
using Xunit;

namespace Marketing.Tests
{
    /// <summary>020 礼品窗体的出库：仓库、商品、单位取自库存的查询，所选商品在所选仓库的库存随选随查，出库设置随礼品保存</summary>
    public class GiftReleaseTests
    {
        [Fact]
        public void GiftSave_WithWarehouseRelease_SendsTheChosenWarehouseGoodsUnitAndAmount()
        {
            StockUsers.SetStockUser(new StockUsersInfo { HotelCode = "H001", SiteCode = "S01", UserId = "U01" });
            MarketingHost.Reset();
            // MarketingHost.Endpoints supplies the contract/path pairs for this host class on the
            // port the SMS tests also use.
            using (new LocalHost(typeof(MarketingHost), MarketingHost.Endpoints))
            {
                MarketingHost.Warehouses.Add(new WarehouseModel { WarehouseCode = "W1", WarehouseName = "主仓", HotelCode = "H001" });
                MarketingHost.Goods.Add(new GoodsModel { GoodsCode = "G7", GoodsName = "毛巾", HotelCode = "H001" });
                MarketingHost.Units.Add(new GoodsUnitModel { UnitName = "条" });
                MarketingHost.Stores.Add(new StoreModel { WarehouseCode = "W1", GoodsCode = "G7", StockNum = 12 });

                // Built with null; the warehouse and goods lists are already loaded when the
                // constructor returns.
                var vm = new AddAndEditGiftViewModel(null);
                Assert.Equal("主仓", vm.Warehouses.Single().WarehouseName);
                Assert.Equal("毛巾", vm.GoodsList.Single().GoodsName);
                vm.Gift.GiftName = "毛巾礼";
                vm.OutWarehouse = true;
                vm.WarehouseCode = "W1";
                vm.GoodsCode = "G7";
                // With both codes set, the stock query has run using the stock user's hotel H001,
                // and the matching store row gives 12.
                Assert.Equal(12, vm.StockNum);
                Assert.Equal("H001", MarketingHost.StoreQueries.Last().HotelCode);
                vm.Gift.GoodsUnit = vm.Units.Single().UnitName;
                vm.Gift.Amount = 2;
                // Because OutWarehouse was set, the saved gift has IsOutwarehouse 1 along with the
                // chosen warehouse, goods, unit and amount.
                vm.SaveCommand.Execute(null);

                var g = MarketingHost.Added.Single();
                Assert.Equal((short)1, g.IsOutwarehouse);
                Assert.Equal(new[] { "W1", "G7", "条" }, new[] { g.WarehouseCode, g.GoodsCode, g.GoodsUnit });
                Assert.Equal(2, g.Amount);
                Assert.True(vm.Result);
            }
        }
    }
}
