/*
 * Seeds two discount schemes, a rate list for the second one, and the dishes of order UDDH-9. It
 * then loads the dishes that can be discounted under the selected scheme. It checks the lookup
 * order (order dishes first, then the scheme's rates) and that only discountable dishes come back,
 * each carrying the scheme's rate.
 */
using System.Collections.Generic;
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.User;
using Xunit;

namespace FrontManage.Tests
{
    /// <summary>
    /// 027 部分折扣（点菜窗 → SomeDiscountsWindow：选折扣方案、填原因 → “确定”（先验 bg 的 BindingGroup）→
    /// SomeDiscountsVM.LoadDiscountDish → 订单菜品与所选方案的菜品折扣率；点菜窗按 Flag 读 OrderDishesList）
    /// </summary>
    public class SomeDiscountsTests
    {
        /// <summary>选第二个方案：订单里可打折、未赠送的菜按该方案的折扣率列出</summary>
        [Fact]
        public void ChosenSchemeRatesTheDiscountableDishes()
        {
            using (new LocalHost())
            {
                Session.SignIn();
                FrontHost.Discounts.Add(new DiscountModel { DiscountCode = "ZK01", DiscountName = "午市八折" });
                FrontHost.Discounts.Add(new DiscountModel { DiscountCode = "ZK02", DiscountName = "会员日" });
                // Only ZK02 has rates; selecting ZK01 would make the host's lookup throw.
                FrontHost.DiscountDetails["ZK02"] = new List<DiscountDetailModel> { new DiscountDetailModel { DishCode = "F1", DiscountRate = 85 } };
                FrontHost.OrderDishes["UDDH-9"] = new List<YUOrderDishes>
                {
                    new YUOrderDishes { Id = 1, DishCode = "F1", DishName = "清蒸鲈鱼", SurplusAmount = 1, IsDiscount = 1 },
                    new YUOrderDishes { Id = 2, DishCode = "R1", DishName = "米饭", SurplusAmount = 2, IsDiscount = 0 },
                };
                var vm = new SomeDiscountsVM("UDDH-9");
                // Index 1 is ZK02, in the order the host lists the schemes.
                vm.SelectedDiscount = vm.DiscountList[1];

                vm.LoadDiscountDish();

                // The order's dishes are fetched before the scheme's rates.
                lock (FrontHost.DishQueries) Assert.Equal(new[] { "UDDH-9", "ZK02" }, FrontHost.DishQueries);
                var dish = Assert.Single(vm.OrderDishesList);
                Assert.Equal("F1", dish.DishCode);
                // The rate of 85 comes from ZK02's entry for dish F1.
                Assert.Equal(85, dish.Discount);
            }
        }
    }
}
