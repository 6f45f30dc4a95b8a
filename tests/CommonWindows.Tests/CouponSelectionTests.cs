using System;
using ALMERO.SvcModel.Marketing;
using Xunit;
using Wrapper = MELREVIO.CommonWindows.ViewModel.SelectCouponsDialogViewModel.YMCouponManagementWrapper;

namespace CommonWindows.Tests
{
    /// <summary>
    /// MELREVIO.CommonWindows：优惠券选择时每张券的剩余数量与有效性判断。
    /// （选择器的过滤委托嵌套在 WPF 控件类型里，Mono 下加载不了，故不在此测）
    /// </summary>
    public class CouponSelectionTests
    {
        static YMCouponManagement Coupon(string batchNo, string name = "券", short state = 0, int amount = 10, int sent = 0,
            DateTime? end = null, short effectiveType = 0)
        {
            return new YMCouponManagement
            {
                CouponBatchNo = batchNo,
                CouponName = name,
                DiscountState = state,
                Amount = amount,
                SendAmount = sent,
                EffectiveType = effectiveType,
                EffectiveEndDate = end,
            };
        }

        [Fact]
        public void Wrapper_ValidOnlyWhenEnabledInStockAndInDate()
        {
            var item = Coupon("B1", amount: 10, sent: 4, end: DateTime.Now.AddDays(3));
            var w = new Wrapper(item);
            Assert.Equal(6, item.SurpluAmount);
            Assert.True(w.IsEnabled && w.IsSurplus && w.IsInDate && w.IsValid);

            Assert.False(new Wrapper(Coupon("B2", state: 1)).IsValid);
            Assert.False(new Wrapper(Coupon("B3", amount: 5, sent: 5)).IsValid);
            Assert.False(new Wrapper(Coupon("B4", end: DateTime.Now.Date.AddDays(-1))).IsValid);
            // 截止日当天整天都算有效；按发券天数算的券与不设截止日的券总在有效期内
            Assert.True(new Wrapper(Coupon("B5", end: DateTime.Now.Date)).IsInDate);
            Assert.True(new Wrapper(Coupon("B6", effectiveType: 1, end: DateTime.Now.AddYears(-1))).IsInDate);
            Assert.True(new Wrapper(Coupon("B7")).IsInDate);
        }
    }
}
