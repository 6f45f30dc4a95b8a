using System;
using System.Collections.Generic;
using System.Linq;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.User;
using MELREVIO.MarketingManagement.ViewModel;
using MELREVIO.Shared.UserCommon;
using Xunit;

namespace Marketing.Tests
{
    /// <summary>020 营销管理：礼品发放日志的查询时段、礼品列表、前台核销时的可用优惠券查询</summary>
    public class MarketingTests
    {
        static MarketingTests()
        {
            StockUsers.SetStockUser(new StockUsersInfo { HotelCode = "H001", SiteCode = "S01" });
        }

        [Fact]
        public void GiftLog_PeriodSetsTheQueryDates()
        {
            // 构造时即按"今天"查询；无礼品日志服务时查询任务失败，不影响时段
            var vm = new GiftDistributionLogViewModel();
            Assert.Equal(DateTime.Today, vm.BeginTime);
            Assert.Equal(DateTime.Today, vm.EndTime);

            // 本周：周一到周日（周日属于上一周）
            vm.SelectedTimeSpan = "本周";
            Assert.Equal(DayOfWeek.Monday, vm.BeginTime.DayOfWeek);
            Assert.Equal(vm.BeginTime.AddDays(6), vm.EndTime);
            Assert.InRange(DateTime.Today, vm.BeginTime, vm.EndTime);

            // 本月：月初到今天；自定义才显示日期选择
            vm.SelectedTimeSpan = "本月";
            Assert.Equal(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1), vm.BeginTime);
            Assert.Equal(DateTime.Today, vm.EndTime);
            Assert.False(vm.ShowTimePicker);
            vm.SelectedTimeSpan = "自定义";
            Assert.True(vm.ShowTimePicker);

            Assert.Throws<ArgumentException>(() => vm.SelectedTimeSpan = "昨天");
        }

        [Fact]
        public void GiftList_AsksForTheHotelsUndeletedGiftsUnpaged()
        {
            var host = LocalHost.Open(typeof(MGiftServiceHost), typeof(IMGiftServiceHost), "IMGiftService");
            try
            {
                MGiftServiceHost.Received.Clear();
                MGiftServiceHost.Reply = new List<YMGift> { new YMGift { GiftCode = "G1", GiftName = "毛巾" } };

                var vm = new GiftManageViewModel();

                var q = MGiftServiceHost.Received.Single();
                Assert.Equal((short)0, q.Item1.IsDelete);
                Assert.Equal("H001", q.Item1.HotelCode);
                Assert.Null(q.Item2);
                Assert.Equal("毛巾", vm.GiftList.Single().GiftName);
            }
            finally
            {
                host.Close();
            }
        }

        [Fact]
        public void CouponVerification_SearchesOnlyWithAKeyAndShowsTheValidity()
        {
            var host = LocalHost.Open(typeof(MSendLogServiceHost), typeof(IMSendLogServiceHost), "IMSendLogService");
            try
            {
                MSendLogServiceHost.Received.Clear();
                MSendLogServiceHost.Reply = new VerificateResponse
                {
                    ResultRemark = "成功",
                    SendLogForList = new List<YMSendLog>
                    {
                        new YMSendLog { CouponNo = "C1", EffectiveEndDate = new DateTime(2030, 1, 31) },
                    }
                };

                // 消费额以分传入，按元（整除 100）查询；打开时没有查询关键字，不发查询
                var vm = new AddCouponVerificateVM(12345, new YUOrder(), new List<YUOrderDishes>(), "");
                Assert.Empty(MSendLogServiceHost.Received);

                vm.DishSearchCom("13800000000");

                var q = MSendLogServiceHost.Received.Single();
                Assert.Equal("13800000000", q.Item1.QueryCondition);
                Assert.Null(q.Item1.CouponBatchNo);
                Assert.Equal("H001", q.Item1.HotelCode);
                Assert.Equal("S01", q.Item1.SiteCode);
                Assert.Equal(123, q.Item2);

                var row = vm.SendLogList.Single();
                Assert.Equal("C1", row.CouponNo);
                Assert.Equal("*** 至 " + new DateTime(2030, 1, 31).ToShortDateString(), row.EffectiveDate);
            }
            finally
            {
                host.Close();
            }
        }
    }
}
