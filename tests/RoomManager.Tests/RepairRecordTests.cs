/*
 * Checks the queries that the repair-record view model sends to the local host. The host records
 * one query when the view model is built and one each time Query runs, and the page shown is
 * filled from the host's stored repairs. The test changes the filters between runs and then reads
 * the recorded queries back in order.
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
    /// 维修记录：打开即查维修类的第一页；查询带用户选的状态（显示名换成状态码，“全部”不限状态）、房号与日期（只取日期部分）
    /// </summary>
    public class RepairRecordTests
    {
        /// <summary>维修记录查询在后台任务里到达，宿主在锁内记下：在同一把锁内取一份</summary>
        private static List<(TRRepairPlan query, PageUtil page)> RepairQueries()
        {
            // Copying under the lock gives a stable list while a background load may still be
            // appending. Each call takes a new copy, so indexing into it sees everything recorded
            // up to that moment.
            lock (RoomHost.RepairQueries) return RoomHost.RepairQueries.ToList();
        }

        [Fact]
        public void Query_MapsTheStateNameToItsCode_AllSendsNoState_DatesLoseTheirTime()
        {
            using (new LocalHost())
            {
                // Only one repair is stored, so the final list must hold exactly this row.
                RoomHost.Repairs.Add(new TRRepairPlan { RoomNo = "8101", State = 1, Content = "空调" });
                var vm = new RepairRecordViewModel();

                vm.SelectedRepairState = "已完成";
                vm.RoomNoContion = "8101";
                vm.BeginDate = new DateTime(2024, 5, 1, 15, 30, 0);
                vm.EndDate = new DateTime(2024, 5, 31, 9, 0, 0);
                vm.QueryCommand.Execute();
                // Waiting for IsBusy to clear before changing the state keeps the recorded queries
                // in the order of the calls.
                LocalHostBase.WaitUntil(() => !vm.IsBusy);
                vm.SelectedRepairState = "全部";
                vm.QueryCommand.Execute();
                LocalHostBase.WaitUntil(() => !vm.IsBusy);

                // There are three queries: the one from construction, the "已完成" run and the "全部"
                // run. The times are cut to dates, so 15:30 on the first day becomes midnight.
                Assert.Equal(3, RepairQueries().Count);
                Assert.Equal((short?)1, RepairQueries()[0].query.Type);
                var done = RepairQueries()[1].query;
                Assert.Equal((1, "8101", new DateTime(2024, 5, 1), new DateTime(2024, 5, 31), (short?)1),
                    (done.State.Value, done.RoomNo, done.StartTime.Value, done.EndTime.Value, done.Type));
                Assert.Null(RepairQueries()[2].query.State);
                Assert.Equal(1, RepairQueries()[2].page.PageIndex);
                Assert.Equal("空调", Assert.Single(vm.RepairRecordList.List).Content);
            }
        }
    }
}
