/*
 * Drives the points-for-room event list view model against a local event host. It checks the page
 * strings and query objects the host records, and the enable flag on each saved row. The host's
 * list is seeded before the view model is created, because its constructor already runs the first
 * query.
 */
using System;
using System.Linq;
using MarketingManagement.ViewModel;
using MELREVIO.Server.NewModel.Hotel;
using Xunit;

namespace MarketingManagement.Tests
{
    /// <summary>047：积分换房活动列表的翻页、按名称查询与启用切换</summary>
    public class EventListTests
    {
        [Fact]
        public void PointEvents_PagesSearchesAndStopTogglesTheEnableFlag()
        {
            using (new LocalHost())
            {
                EventHost.Events.Add(new THEventMain { EventName = "积分换房", EventType = "1" });
                var vm = new PointsExchRoomsEventVM();
                // The first part of the recorded page string is the page number: construction
                // loads page 1, and paging to 2 records "2/20". Queries are filtered by EventType
                // 1.
                Assert.Equal("1/20", EventHost.Queries.Last());
                Assert.Equal("1", EventHost.Asked.Last().EventType);
                Assert.Equal(1, vm.Page.TotalCount);

                vm.PageChangedCommand.Execute(2);
                var row = new CTHEventMain(new THEventMain { EventName = "停用中", IsEnable = 0 });
                // Stop flips the row's flag, here from 0 to 1, saves it, and reloads the current
                // page 2.
                vm.StopCommand.Execute(row);
                Assert.Equal((short)1, EventHost.Saved.Last().IsEnable);
                Assert.Equal("2/20", EventHost.Queries.Last());

                // 按名称查：-1，未填的起止放宽到 SQL Server datetime 的两端，回第一页
                vm.EventName = "换";
                // Search sends Id −1, the typed name and wide date bounds, then returns to page 1.
                vm.SearchCommand.Execute(null);
                var q = EventHost.Asked.Last();
                Assert.Equal(-1, q.Id);
                Assert.Equal(new DateTime(1753, 1, 1), q.StartDate);
                Assert.Equal(new DateTime(9999, 12, 31), q.EndDate);
                Assert.Equal("换", q.EventName);
                Assert.Equal("1/20", EventHost.Queries.Last());

                // 未设启用标志的按启用处理，切成禁用
                vm.StopCommand.Execute(new CTHEventMain(new THEventMain { EventName = "无标志" }));
                Assert.Equal((short)0, EventHost.Saved.Last().IsEnable);
                Assert.Equal("无标志", EventHost.Saved.Last().EventName);
            }
        }
    }
}
