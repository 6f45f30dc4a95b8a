/*
 * Covers the goods-in view model against the depot stub: the row total after choosing goods,
 * opening with no warehouses, and rebinding after dispose and refresh. Each test opens a fresh
 * host so the warehouse fixture starts from the Reset default.
 */
using DepotManagement.ViewModels;
using Model;
using Xunit;

namespace DepotManagement.Tests
{
    /// <summary>
    /// 进货窗体（PutInGoodsViewModel）：在弹出的商品表里确定一件商品，该行金额为数量（未填按 1）乘带入的进价；
    /// 没有仓库时窗体照常打开，不选仓库（保存时提示仓库不能为空）
    /// </summary>
    public class PutInGoodsTests
    {
        [Fact]
        public void SelectWoods_RowTotalIsQuantityTimesTheChosenGoodsPrice()
        {
            using (new LocalHost())
            {
                var vm = new PutInGoodsViewModel();
                // The view model starts with blank rows. The first is made current so that
                // SelectWoods fills it.
                vm.CuttentGoods = vm.ObservableCollection[0];
                vm.CuttentGoods.GoodsNum = 2;

                // Expected total is quantity 2 × price 12.5 = 25, with the price taken from
                // MiniPrice.
                vm.SelectWoods(new WGoods { GoodsTitle = "矿泉水", GoodsCode = "HP1", MiniPrice = 12.5m });

                Assert.Equal(("矿泉水", 12.5m, 25m), (vm.CuttentGoods.GoodsName, vm.CuttentGoods.InPrice, vm.CuttentGoods.TotalMoney));
            }
        }

        [Fact]
        public void NoWarehouses_ScreenOpensWithItsRowsAndNoWarehouseChosen()
        {
            using (new LocalHost())
            {
                // Clears the fixture after Reset, so the warehouse lookup returns no rows.
                DepotHost.Warehouses.Clear();

                var vm = new PutInGoodsViewModel();

                // Five rows are still expected, and WarehouseCode stays null when there is no
                // warehouse to pick.
                Assert.Equal((5, null), (vm.ObservableCollection.Count, vm.GoodsIn.WarehouseCode));
            }
        }

        [Fact]
        public void OnDisposeThenRefresh_BoundGridIsGivenTheNewRows()
        {
            using (new LocalHost())
            {
                var vm = new PutInGoodsViewModel();
                var shown = vm.ObservableCollection;
                // Tracks the collection a grid would show: each change notification for
                // ObservableCollection refreshes the captured reference.
                vm.PropertyChanged += (s, e) => { if (e.PropertyName == "ObservableCollection") shown = vm.ObservableCollection; };

                vm.OnDispose();
                vm.Refresh();

                // The same reference means the view was told about the new collection. Without
                // that notification, shown would still hold the old one.
                Assert.Same(vm.ObservableCollection, shown);
            }
        }
    }
}
