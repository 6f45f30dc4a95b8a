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
        public void Wrapper_WorksOutRemainingStockAndValidity()
        {
            var item = Coupon("B1", amount: 10, sent: 4, end: DateTime.Now.AddDays(3));
            var w = new Wrapper(item);

            Assert.Equal(6, item.SurpluAmount);
            Assert.Equal(1, w.Amount);
            Assert.True(w.IsEnabled && w.IsSurplus && w.IsInDate && w.IsValid);
            Assert.Contains(" 至 ", item.EffectiveDate);
        }

        [Fact]
        public void Wrapper_DisabledEmptyOrExpiredCouponIsInvalid()
        {
            var disabled = new Wrapper(Coupon("B1", state: 1));
            Assert.False(disabled.IsEnabled);
            Assert.False(disabled.IsValid);

            var empty = new Wrapper(Coupon("B2", amount: 5, sent: 5));
            Assert.False(empty.IsSurplus);
            Assert.False(empty.IsValid);

            var expired = new Wrapper(Coupon("B3", end: DateTime.Now.Date.AddDays(-1)));
            Assert.False(expired.IsInDate);
            Assert.False(expired.IsValid);

            // 截止日当天整天都算有效
            Assert.True(new Wrapper(Coupon("B4", end: DateTime.Now.Date)).IsInDate);
        }

        [Fact]
        public void Wrapper_RelativeOrOpenEndedCouponIsAlwaysInDate()
        {
            var relative = Coupon("B1", effectiveType: 1, end: DateTime.Now.AddYears(-1));
            relative.SendBeginDays = 1;
            var w = new Wrapper(relative);
            Assert.True(w.IsInDate);
            Assert.Equal("从发券第1天到发券第0天", relative.EffectiveDate);

            var openEnded = Coupon("B2");
            Assert.True(new Wrapper(openEnded).IsInDate);
            Assert.Equal("*** 至 ***", openEnded.EffectiveDate);
        }
    }
}
