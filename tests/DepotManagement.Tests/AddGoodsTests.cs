/*
 * Saves and edits goods through AddGoodsViewModel against DepotHost, seeded per test with
 * categories and sale points. The selected category, business point and sale point go out as
 * codes; an employee price sets IsEmployeePrice. A new item is recorded in SavedGoods and an edit
 * in UpdatedGoods. The host's GoodsReply decides success, and messages show its result.
 */
using System.Linq;
using DepotManagement.ViewModels;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Server.Models.Hotel;
using Xunit;

namespace DepotManagement.Tests
{
    /// <summary>
    /// 商品设置页“添加商品”“修改”打开的 AddGoods 窗体（AddGoodsViewModel.Save）：下拉选中的类别、营业点、销售点换成编码随商品发出；
    /// 有员工价则标为员工价商品；新增走 SaveWCommodity，修改走 UpdateWCommodity 并带着原有的出库货品；服务答失败时不关窗
    /// </summary>
    public class AddGoodsTests
    {
        [Fact]
        public void Save_SendsTheEnteredGoodsAndFollowsTheServerAnswer()
        {
            using (var host = new LocalHost())
            {
                // Seeded before the view model is built, so they appear in its drop-down lists.
                DepotHost.Categories.Add(new TWCommodityCategory { CategoryName = "饮料", CategoryCode = "LB01" });
                DepotHost.SalePoints.Add(new THSettlement { Name = "小商品", Code = "XSP" });

                var vm = new AddGoodsViewModel();
                var setting = vm.CommoditySetting;
                setting.Commodity.CommodityName = "可乐";
                setting.SelectedCommodityCategory = setting.CommodityCategoryList.Single(c => c.CategoryName == "饮料");
                setting.SelectBusinessPoint = setting.BusinessPointList.Single(p => p.name == "客房");
                setting.SelectSalePoint = setting.SalePointList.Single(p => p.Name == "小商品");
                setting.Commodity.SalePrice = 3.5m;
                setting.Commodity.EmployeePrice = 3m;
                // With the host's default reply the save succeeds and 成功 is shown.
                Assert.True(vm.Save());

                var sent = Assert.Single(DepotHost.SavedGoods);
                // Names are replaced by codes (LB01, XSP and the business point's code); an
                // employee price of 3 gives IsEmployeePrice 1.
                Assert.Equal(("可乐", "LB01", "YYD171220000000010002", "XSP", 3.5m, (short?)1),
                    (sent.CommodityName, sent.CategoryCode, sent.BusinessPointCode, sent.SalePointCode, sent.SalePrice.Value, sent.IsEmployeePrice));
                Assert.Equal(new[] { "成功" }, host.Messages);

                // 修改：改的是副本，出库货品照原样发回；没有员工价即不是员工价商品
                var old = new TWCommodity { Id = 9, CommodityName = "雪碧", CategoryCode = "LB01", BusinessPointCode = "YYD171220000000010002", SalePointCode = "XSP",
                    SalePrice = 3m, EmployeePrice = 2m, IsEmployeePrice = 1, GoodsCode = "HP1", GoodsUnitCode = "DW1", CommodityUnitName = "瓶", OutWarehouseCode = "CK1" };
                // isEdit sends the save down the update path with the edited copy.
                vm = new AddGoodsViewModel(old) { isEdit = true };
                vm.CommoditySetting.Commodity.EmployeePrice = null;
                // The update is refused, so Save returns false and the dialog stays open.
                DepotHost.GoodsReply = false;
                Assert.False(vm.Save());
                var updated = Assert.Single(DepotHost.UpdatedGoods);
                // Id, goods code, unit and warehouse carry over from the original; with no
                // employee price the flag is sent as 0.
                Assert.Equal(((long?)9, "HP1", "DW1", "CK1", (short?)0), (updated.Id, updated.GoodsCode, updated.GoodsUnitCode, updated.OutWarehouseCode, updated.IsEmployeePrice));
                // The original object is untouched, because the view model edits a copy.
                Assert.Equal((short?)1, old.IsEmployeePrice);
                Assert.Equal("失败", host.Messages.Last());
            }
        }
    }
}
