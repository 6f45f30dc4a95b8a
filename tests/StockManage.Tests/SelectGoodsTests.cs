/*
 * Tests the goods picker view model in its two modes. In catalogue mode (false, 1) it queries the
 * host's goods list and never its stores. In stock mode (true, 0) it queries stores for the listed
 * warehouses and never the catalogue. Building the view model reads the W-EJCK parameter, sends a
 * first search, and fills the category or warehouse lists. The tests then change the filters and
 * check the last recorded query.
 */
using System.Linq;
using ALMERO.StockManage.ViewModel;
using StockModels.ModelSet;
using Xunit;

namespace StockManage.Tests
{
    /// <summary>
    /// 单据的选货（SelectGoodsView → SelectGoodsVM）：入库单（AddEnterWarehouseVM 的添加货品）查货品目录，
    /// 出库类单据查所选仓库的库存；二级出库参数 W-EJCK 为 1 时非 admin 用户只见所管仓库
    /// </summary>
    public class SelectGoodsTests
    {
        /// <summary>
        /// Two warehouses to list. The warehouse list uses their order, after "请选择".
        /// </summary>
        private static void Warehouses()
        {
            StockHost.Warehouses.Add(new WarehouseModel { WarehouseCode = "W1", WarehouseName = "主库" });
            StockHost.Warehouses.Add(new WarehouseModel { WarehouseCode = "W2", WarehouseName = "冷库" });
        }

        /// <summary>入库单的选货（无仓库、采购单类型 1）：打开即按“全部”类别查在用货品，查询带上选的类别与输入的名称</summary>
        [Fact]
        public void EnterWarehousePickSearchesTheCatalogueWithTheUsersFilter()
        {
            using (new LocalHost())
            {
                Session.SignIn();
                Warehouses();
                StockHost.Goods.Add(new GoodsCategoryInfoUnitModel { GoodsCode = "G01", GoodsName = "黑木耳", UnitName = "斤" });

                // Building the view model alone sends the first catalogue query and the W-EJCK
                // parameter query.
                var vm = new SelectGoodsVM(null, false, 1);
                var opened = Assert.Single(StockHost.GoodsQueries);
                Assert.Null(opened.CategoryCode);
                Assert.Equal((short)1, opened.GoodsState);
                Assert.Equal("H01", opened.HotelCode);
                // "全部" comes before the host's two categories.
                Assert.Equal(new[] { "全部", "肉类", "干货" }, vm.YWGoodsCategoryList.Select(x => x.CategoryName));
                Assert.Equal("W-EJCK", Assert.Single(StockHost.ParaQueries).Code);

                // Index 2 is "干货", whose code C02 must be sent.
                vm.YWGoodsCategoryItem = vm.YWGoodsCategoryList[2];
                vm.GoodsNameInfo = "木耳";
                vm.SearchCommand.Execute(null);

                var query = StockHost.GoodsQueries.Last();
                Assert.Equal("C02", query.CategoryCode);
                Assert.Equal("木耳", query.GoodsName);
                Assert.Equal("H01", query.HotelCode);
                Assert.Equal("黑木耳", Assert.Single(vm.TuGoodsInfoUnitList).GoodsName);
                // Catalogue mode never asks for stock.
                Assert.Empty(StockHost.StoreQueries);
            }
        }

        /// <summary>
        /// 出库类单据的选货：W-EJCK 为 1 时非 admin 只列所管仓库并只查其库存，admin 列全部（仓库编码以引号列出）；
        /// 销售出库选了仓库后按该仓库与名称查库存，库存行带出数量与单位
        /// </summary>
        [Fact]
        public void StockPickFollowsManagedWarehousesAndTheChosenOne()
        {
            using (new LocalHost())
            {
                Warehouses();
                // With Ejck at "1", the managed-warehouse rule applies, and only U02 manages W2.
                StockHost.Ejck = "1";
                StockHost.Managers.Add(new WarehouseManagerModel { WarehouseCode = "W2", UserId = "U02" });

                // The admin user sees both warehouses. The stock query names all of their codes,
                // each quoted and joined by commas.
                Session.SignIn("Admin");
                var admin = new SelectGoodsVM(null, true, 0);
                Assert.Equal(new[] { "请选择", "主库", "冷库" }, admin.WarehouseList.Select(x => x.WarehouseName));
                Assert.Equal("'W1','W2'", StockHost.StoreQueries.Last().WarehouseCodeList);

                Session.SignIn("U02");
                // This stock row is added after the admin picker was built, so it is returned only
                // to queries made from here on.
                StockHost.Stores.Add(new StoreModel { GoodsCode = "G09", GoodsName = "大米", UnitName = "袋", StockNum = 12m, StockMoney = 600m });
                var vm = new SelectGoodsVM(null, true, 0);
                // U02 sees only W2, the warehouse it manages, and the first stock query is
                // narrowed to it.
                Assert.Equal(new[] { "请选择", "冷库" }, vm.WarehouseList.Select(x => x.WarehouseName));
                Assert.Equal("'W2'", StockHost.StoreQueries.Last().WarehouseCodeList);

                // Index 1 is the only managed warehouse, W2.
                vm.SelectWarehouseItem = vm.WarehouseList[1];
                vm.GoodsNameInfo = "米";
                vm.SearchCommand.Execute(null);

                var query = StockHost.StoreQueries.Last();
                Assert.Equal("'W2'", query.WarehouseCodeList);
                Assert.Equal("米", query.GoodsName);
                // Stock queries also ask only for goods in use.
                Assert.Equal((short)1, query.GoodsState);
                var row = Assert.Single(vm.TuGoodsInfoUnitList);
                Assert.Equal("G09", row.GoodsCode);
                Assert.Equal(12m, row.StockNum);
                Assert.Equal("袋", row.UnitName);
                Assert.Empty(StockHost.GoodsQueries);
            }
        }
    }
}
