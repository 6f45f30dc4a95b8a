/*
 * Checks the room state log view model. Its first query, made when it is built, covers today only.
 * A filtered query and a later page change both carry the same room number and the last-month
 * range, and the test reads all of them back from the host's recorded queries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.Utils;
using RoomManager.ViewModel;
using TestShared;
using Xunit;

namespace RoomManager.Tests
{
    /// <summary>
    /// 房态房价变更历史：打开即按“今日”查第一页；查询带用户的房号与变更日期，翻页沿用同一组条件
    /// </summary>
    public class RoomLogTests
    {
        /// <summary>房态日志查询在后台任务里到达，宿主在锁内记下：在同一把锁内取一份</summary>
        private static List<(TRRoomStateLog query, PageUtil page)> LogQueries()
        {
            // The copy is taken under the same lock the host writes under, so a query still
            // arriving from a background load cannot be seen half-added.
            lock (RoomHost.LogQueries) return RoomHost.LogQueries.ToList();
        }

        [Fact]
        public void Query_SendsRoomNoAndLastMonth_PageChangeKeepsTheFilters()
        {
            using (new LocalHost())
            {
                RoomHost.Logs.Add(new TRRoomStateLog { RoomNum = "8101", OldState = "VD", NewState = "VC" });
                var vm = new RoomLogViewModel();
                // The constructor's own query runs in the background. Waiting for it here makes
                // sure it is recorded first, ahead of the user's filtered query.
                LocalHostBase.WaitUntil(() => !vm.IsBusyThis);

                vm.RoomNoCondition = "8101";
                vm.SelectedChangeDateItem = "上月";
                vm.QueryCommand.Execute();
                LocalHostBase.WaitUntil(() => !vm.IsBusyThis);
                vm.PageChangedCommand.Execute(3);
                LocalHostBase.WaitUntil(() => !vm.IsBusyThis);

                Assert.Equal(3, LogQueries().Count);
                var today = LogQueries()[0].query;
                // Today's range is half-open, from midnight today to midnight tomorrow, with no
                // room filter.
                Assert.Equal((DateTime.Today, DateTime.Today.AddDays(1), null), (today.ChangeTimeBegin, today.ChangeTimeEnd, today.RoomNum));
                // Whatever today is, "上月" must run from the first day of the previous month up to
                // the first day of this month, with the end excluded.
                var thisMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                foreach (var (query, page) in new[] { LogQueries()[1], LogQueries()[2] })
                {
                    Assert.Equal(("8101", thisMonth.AddMonths(-1), thisMonth), (query.RoomNum, query.ChangeTimeBegin, query.ChangeTimeEnd));
                }
                // The page change sends the page number passed to the command, 3. The filtered
                // query before it went out on page 1.
                Assert.Equal((1, 3), (LogQueries()[1].page.PageIndex, LogQueries()[2].page.PageIndex));
                Assert.Equal("8101", Assert.Single(vm.RoomLogList.List).RoomNum);
            }
        }
    }
}
