/*
 * Drives the marketing view models against MarketingHost on the shared local port and checks what
 * reached the host. Each test opens the host through Open, which resets the static host state
 * first, and disposes it at the end of its using block. The gift delivery log queries from a
 * background task, so its requests are awaited by number through LogQuery; the gift and coupon
 * view models are checked directly after each command. All tests share the stock user set once in
 * the static constructor, whose hotel, site and user codes appear in the expected requests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.MarketingManagement.ViewModel;
using MELREVIO.Shared.UserCommon;
using Xunit;

namespace Marketing.Tests
{
    /// <summary>020 营销管理：礼品发放日志的查询时段与筛选、礼品列表与礼品保存、前台核销时的可用优惠券查询</summary>
    public class MarketingTests
    {
        /// <summary>
        /// Runs once before the first test; H001, S01 and U01 are the values the requests are
        /// expected to carry.
        /// </summary>
        static MarketingTests()
        {
            StockUsers.SetStockUser(new StockUsersInfo { HotelCode = "H001", SiteCode = "S01", UserId = "U01" });
        }

        /// <summary>
        /// Reset comes before the host so that a view model never sees the previous test's replies
        /// or records.
        /// </summary>
        private static LocalHost Open()
        {
            MarketingHost.Reset();
            return new LocalHost(typeof(MarketingHost), MarketingHost.Endpoints);
        }

        /// <summary>等第 n 次发放日志查询到达宿主（查询在后台任务里，宿主在锁内记下，这里也在同一把锁内读）</summary>
        private static YMGiftDeliveryLog LogQuery(int n)
        {
            // Polls until at least n queries are recorded; n is 1-based, so LogQuery(1) returns
            // the constructor's query.
            LocalHost.WaitUntil(() => { lock (MarketingHost.LogQueries) return MarketingHost.LogQueries.Count >= n; });
            lock (MarketingHost.LogQueries) return MarketingHost.LogQueries[n - 1];
        }

        [Fact]
        public void GiftLog_PeriodSetsTheQueryDates()
        {
            using (Open())
            {
                MarketingHost.DeliveryTotal = 7;
                // 构造即按"今天"查询：结束日加一天，只查本酒店；发放总数来自服务
                var vm = new GiftDistributionLogViewModel();
                var q = LogQuery(1);
                Assert.Equal(DateTime.Today, q.BeginTime);
                // The end is exclusive: today's records fall before tomorrow's midnight.
                Assert.Equal(DateTime.Today.AddDays(1), q.EndTime);
                Assert.Equal("H001", q.HotelCode);
                LocalHost.WaitUntil(() => vm.SumNumber == 7);

                // 本周：周一到周日（周日属于上一周）
                vm.SelectedTimeSpan = "本周";
                q = LogQuery(2);
                Assert.Equal(DayOfWeek.Monday, q.BeginTime.Value.DayOfWeek);
                // The range spans seven days from Monday, so on a Sunday today still lies inside a
                // range that began six days earlier.
                Assert.Equal(q.BeginTime.Value.AddDays(7), q.EndTime);
                Assert.InRange(DateTime.Today, q.BeginTime.Value, q.EndTime.Value);

                // 本月：月初到今天；自定义才显示日期选择，按所选起止查
                vm.SelectedTimeSpan = "本月";
                q = LogQuery(3);
                Assert.Equal(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1), q.BeginTime);
                Assert.Equal(DateTime.Today.AddDays(1), q.EndTime);
                Assert.False(vm.ShowTimePicker);
                vm.SelectedTimeSpan = "自定义";
                Assert.True(vm.ShowTimePicker);
                // Switching to the custom period itself sends a fourth query; waiting for it ties
                // query 5 to the Query command.
                LogQuery(4);
                vm.BeginTime = new DateTime(2024, 3, 1);
                vm.EndTime = new DateTime(2024, 3, 31);
                vm.QueryCommand.Execute(null);
                q = LogQuery(5);
                Assert.Equal(new DateTime(2024, 3, 1), q.BeginTime);
                // The chosen end day is sent as the following midnight, as with the preset
                // periods.
                Assert.Equal(new DateTime(2024, 4, 1), q.EndTime);

                // Only the listed period names are accepted; any other text throws
                // ArgumentException.
                Assert.Throws<ArgumentException>(() => vm.SelectedTimeSpan = "昨天");
            }
        }

        [Fact]
        public void GiftLog_FiltersCountOnlyWhileMoreIsShown()
        {
            using (Open())
            {
                var vm = new GiftDistributionLogViewModel();
                LogQuery(1);
                vm.GiftName = "毛巾";
                vm.CardNo = "C9";
                vm.MemberName = "张三";
                vm.SelectedDeliveryMode = "积分兑换";

                // 未展开"更多"时不按这些查
                vm.QueryCommand.Execute(null);
                // The fields are set but ignored: with More collapsed, the query carries null gift
                // name, card number and mode.
                var q = LogQuery(2);
                Assert.Null(q.GiftName);
                Assert.Null(q.CardNo);
                Assert.Null(q.DeliveryMode);

                vm.ToggleIsMoreCommand.Execute(null);
                vm.QueryCommand.Execute(null);
                q = LogQuery(3);
                Assert.Equal("毛巾", q.GiftName);
                Assert.Equal("C9", q.CardNo);
                Assert.Equal("张三", q.MemberName);
                Assert.Equal("积分兑换", q.DeliveryMode);

                // 发放方式"全部"不按方式查
                vm.SelectedDeliveryMode = "全部";
                vm.QueryCommand.Execute(null);
                // Mode "全部" is sent as null, so no mode filter applies.
                Assert.Null(LogQuery(4).DeliveryMode);
            }
        }

        [Fact]
        public void GiftList_AsksForTheHotelsUndeletedGiftsUnpaged()
        {
            using (Open())
            {
                MarketingHost.Gifts.Add(new YMGift { GiftCode = "G1", GiftName = "毛巾" });

                var vm = new GiftManageViewModel();

                var q = MarketingHost.GiftQueries.Single();
                // The list asks for undeleted gifts (IsDelete 0) of the user's hotel with a null
                // page, meaning no paging, and shows whatever the host returns.
                Assert.Equal((short)0, q.model.IsDelete);
                Assert.Equal("H001", q.model.HotelCode);
                Assert.Null(q.page);
                Assert.Equal("毛巾", vm.GiftList.Single().GiftName);
            }
        }

        [Fact]
        public void GiftSave_AddsANewGiftAndUpdatesTheOneLoadedByCode()
        {
            var sent = new List<string>();
            // Messenger.Default is static, so the registration is removed in finally; otherwise
            // later tests would keep adding to this list.
            Messenger.Default.Register<string>(this, sent.Add);
            try
            {
                using (Open())
                {
                    // 新增：不出库、未删除，带本酒店与操作人；服务回"成功"后 Result 为 true 并发 CLOSE 关窗
                    var add = new AddAndEditGiftViewModel(null);
                    // A null code opens an empty gift without querying the host.
                    Assert.Empty(MarketingHost.GiftQueries);
                    add.Gift.GiftName = "毛巾";
                    add.Gift.GiftValue = 1500;
                    add.Gift.TotalAmount = 10;
                    add.SaveCommand.Execute(null);
                    var a = MarketingHost.Added.Single();
                    Assert.Equal("毛巾", a.GiftName);
                    Assert.Equal(1500, a.GiftValue);
                    Assert.Equal(10, a.TotalAmount);
                    Assert.Equal((short)0, a.IsOutwarehouse);
                    Assert.Equal("H001", a.HotelCode);
                    Assert.Equal("U01", a.Creator);
                    Assert.True(add.Result);
                    // CLOSE is the only string message sent while adding.
                    Assert.Equal(new[] { "CLOSE" }, sent);

                    // 编辑：按编码取本酒店未删除的礼品，改过的整条经 UpdateYMGift 送出（出库设置保留），带修改人
                    MarketingHost.Gifts.Add(new YMGift { GiftCode = "G1", GiftName = "毛巾", IsOutwarehouse = 1, WarehouseCode = "W1" });
                    var edit = new AddAndEditGiftViewModel("G1");
                    // Single holds because the add window never queried; only the edit window did,
                    // by its code.
                    var q = MarketingHost.GiftQueries.Single();
                    Assert.Equal("G1", q.model.GiftCode);
                    Assert.Equal((short)0, q.model.IsDelete);
                    Assert.Equal("H001", q.model.HotelCode);
                    edit.Gift.GiftName = "浴巾";
                    edit.SaveCommand.Execute(null);
                    var u = MarketingHost.Updated.Single();
                    Assert.Equal("G1", u.GiftCode);
                    Assert.Equal("浴巾", u.GiftName);
                    // W1 was never edited, so the update sends the whole loaded gift, not just the
                    // changed name.
                    Assert.Equal("W1", u.WarehouseCode);
                    Assert.Equal("U01", u.Modifier);
                    // The add count is unchanged: an edit goes only through UpdateYMGift.
                    Assert.Single(MarketingHost.Added);
                    Assert.True(edit.Result);
                }
            }
            finally
            {
                Messenger.Default.Unregister(this);
            }
        }

        [Fact]
        public void CouponVerification_SearchesOnlyWithAKeyAndShowsTheValidity()
        {
            using (Open())
            {
                MarketingHost.Coupons = new VerificateResponse
                {
                    ResultRemark = "成功",
                    SendLogForList = new List<YMSendLog>
                    {
                        new YMSendLog { CouponNo = "C1", EffectiveEndDate = new DateTime(2030, 1, 31) },
                    }
                };

                // 消费额以分传入，按元（整除 100）查询；打开时没有查询关键字，不发查询
                var vm = new AddCouponVerificateVM(12345, new YUOrder(), new List<YUOrderDishes>(), "");
                // An empty search key sends nothing to the host.
                Assert.Empty(MarketingHost.CouponQueries);

                vm.DishSearchCommand.Execute("13800000000");

                var q = MarketingHost.CouponQueries.Single();
                Assert.Equal("13800000000", q.log.QueryCondition);
                Assert.Null(q.log.CouponBatchNo);
                Assert.Equal("H001", q.log.HotelCode);
                Assert.Equal("S01", q.log.SiteCode);
                // A spend of 12345 cents divides to 123 yuan; the remaining 45 cents are dropped.
                Assert.Equal(123, q.sum);

                var row = vm.SendLogList.Single();
                Assert.Equal("C1", row.CouponNo);
                // Only the end date is formatted into the validity text; the part before it is a
                // fixed prefix.
                Assert.Equal("*** 至 " + new DateTime(2030, 1, 31).ToShortDateString(), row.EffectiveDate);
            }
        }

        [Fact]
        public void CouponVerification_ALargerCouponPaysTheWholeTotalToTheCent()
        {
            using (Open())
            {
                MarketingHost.Coupons = new VerificateResponse
                {
                    ResultRemark = "成功",
                    SendLogForList = new List<YMSendLog> { new YMSendLog { CouponNo = "C1", Money = 200 } }
                };
                var vm = new AddCouponVerificateVM(12345, new YUOrder { OrderNo = "D01" }, new List<YUOrderDishes>(), "");
                vm.DishSearchCommand.Execute("C1");
                // The selected row is the coupon the confirm command verifies.
                vm.SelectSendLogItem = vm.SendLogList.Single();

                // 核销成功后的提示框（NotificationShow 用 WPF 的 MessageBox）在 Mono 下加载不了 PresentationFramework（命令经反射调用，包一层）
                Assert.IsType<FileNotFoundException>(Assert.Throws<TargetInvocationException>(() => vm.ComfirmCommand.Execute(null)).InnerException);

                // 面额 200 元大于消费 123.45 元：券按整单 12345 分入账
                var account = MarketingHost.VoucherAccounts.Single();
                // SaveVoucher ran before the failing message box, so the account is recorded
                // despite the exception, and it carries the order passed to the constructor.
                Assert.Equal("D01", account.OrderNo);
                Assert.Equal(12345, account.Money);
            }
        }
    }
}
