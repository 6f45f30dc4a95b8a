using System;
using System.Collections;
using System.Linq;
using System.Windows.Input;
using MarketingManagement.ViewModel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.NewModel.Hotel;
using Xunit;

namespace MarketingManagement.Tests
{
    /// <summary>047：房价活动、积分换房活动两张列表的查询条件与启用切换，营销首页的出租率与渠道预订</summary>
    public class EventListTests
    {
        [Fact]
        public void RoomPriceEvents_StateEnableSearchAndPageFiltersReachTheService()
        {
            using (new LocalHost())
            {
                EventHost.Events.Add(new THEventMain { EventName = "春季特惠", EventType = "2" });

                // 构造即按"当前生效"查第一页：-4，起止都为今天，只查房价活动
                var vm = new RoomPriceEventVM();
                var q = EventHost.Asked.Last();
                Assert.Equal("price:1/20", EventHost.Queries.Last());
                Assert.Equal(-4, q.Id);
                Assert.Equal(DateTime.Today, q.StartDate);
                Assert.Equal(DateTime.Today, q.EndDate);
                Assert.Equal("2", q.EventType);
                Assert.Null(q.IsEnable);
                Assert.Equal("春季特惠", vm.EventList.Single().EventMain.EventName);
                Assert.Equal(1, vm.Page.TotalCount);

                // 已过期只改结束日；禁用带着已选的状态
                vm.SelectedEventState = "已过期";
                vm.SelectedEventStateCommand.Execute();
                vm.SelectedEventEnable = "禁用";
                vm.SelectedEventEnableCommand.Execute();
                q = EventHost.Asked.Last();
                Assert.Equal(-3, q.Id);
                Assert.Equal(DateTime.Today, q.EndDate);
                Assert.Equal((short)0, q.IsEnable);

                // 按名称查：-1，未填的起止放宽到 SQL Server datetime 的两端
                vm.EventName = "春";
                vm.SearchCommand.Execute(null);
                q = EventHost.Asked.Last();
                Assert.Equal(-1, q.Id);
                Assert.Equal(new DateTime(1753, 1, 1), q.StartDate);
                Assert.Equal(new DateTime(9999, 12, 31), q.EndDate);
                Assert.Equal("春", q.EventName);

                vm.PageChangedCommand.Execute(3);
                Assert.Equal("price:3/20", EventHost.Queries.Last());

                // 全部：不按日期筛
                vm.SelectedEventState = "全部";
                vm.SelectedEventStateCommand.Execute();
                q = EventHost.Asked.Last();
                Assert.Null(q.Id);
                Assert.Null(q.StartDate);
                Assert.Null(q.EndDate);
            }
        }

        [Fact]
        public void PointEvents_StopTogglesTheEnableFlagSavesAndReloadsTheSamePage()
        {
            using (new LocalHost())
            {
                EventHost.Events.Add(new THEventMain { EventName = "积分换房", EventType = "1" });
                var vm = new PointsExchRoomsEventVM();
                Assert.Equal("point:1/20", EventHost.Queries.Last());
                Assert.Equal("1", EventHost.Asked.Last().EventType);

                vm.PageChangedCommand.Execute(2);
                var row = new CTHEventMain(new THEventMain { EventName = "停用中", IsEnable = 0 });
                vm.StopCommand.Execute(row);
                Assert.Equal((short)1, EventHost.Saved.Last().IsEnable);
                Assert.Equal("point:2/20", EventHost.Queries.Last());

                // 未设启用标志的按启用处理，切成禁用
                vm.StopCommand.Execute(new CTHEventMain(new THEventMain { EventName = "无标志" }));
                Assert.Equal((short)0, EventHost.Saved.Last().IsEnable);
                Assert.Equal("无标志", EventHost.Saved.Last().EventName);
            }
        }
    }
}
