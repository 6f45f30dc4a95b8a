/*
 * Tests ChangeOrderManageVm's searches against the local host. Open sets the current user, seeds
 * one operator and one change order, and waits for the query sent when the view model opens.
 * Search picks a time period by its Date text, runs the search and returns the newest recorded
 * query. Expected ranges are computed from today's date, so a run that crosses midnight would
 * compare against the wrong day.
 */
using System;
using System.Linq;
using Common;
using MELREVIO.Server.Models.Hotel;
using Reception.ViewModel;
using Xunit;

namespace Reception.Tests
{
    /// <summary>
    /// 异动管理（ChangeOrderManageVm）：按用户选的操作员、入住人与时间段查异动单；“全部”操作员不作条件
    /// </summary>
    public class ChangeOrderTests
    {
        private static ChangeOrderManageVm Open()
        {
            // The current user, with a hotel code and an empty hotel list, is set before the view
            // model is built.
            User.SetUser(new Model.HUser { HotelCode = "H001", HHotels = new System.Collections.Generic.List<THHotel>() });
            ReceptionHost.Users.Add(new THUser { Name = "前台乙" });
            ReceptionHost.ChangeOrders.Add(new THChangeOrder { OrderNo = "O2401", CheckName = "赵六" });
            var vm = new ChangeOrderManageVm();
            // Waiting for exactly one query ensures the opening search is recorded before tests
            // read ChangeOrderQueries or add to it.
            TestShared.LocalHostBase.WaitUntil(() => !vm.IsBusy && ReceptionHost.ChangeOrderQueries.Count == 1);
            return vm;
        }

        private static THChangeOrder Search(ChangeOrderManageVm vm, string date)
        {
            // Counting first lets the wait detect the new query even after earlier searches.
            int before = ReceptionHost.ChangeOrderQueries.Count;
            vm.SelectedChangeOrderTime = vm.ChangeOrderTime.First(x => x.Date == date);
            vm.SearchCommand.Execute(null);
            TestShared.LocalHostBase.WaitUntil(() => !vm.IsBusy && ReceptionHost.ChangeOrderQueries.Count == before + 1);
            return ReceptionHost.ChangeOrderQueries.Last();
        }

        [Fact]
        public void SearchSendsTheChosenOperatorNameAndDay()
        {
            using (new LocalHost())
            {
                var vm = Open();
                // The operator list starts with an added 全部 entry, ahead of the users returned by
                // the host.
                Assert.Equal(new[] { "全部", "前台乙" }, vm.UserList.Select(u => u.Name));
                // 打开时查今天、不限操作员
                var first = ReceptionHost.ChangeOrderQueries[0];
                Assert.Null(first.Creater);
                Assert.Equal(DateTime.Now.Date, first.CreateTime1);
                // The opening query covers today, from today's midnight to the next.
                Assert.Equal(DateTime.Now.Date.AddDays(1), first.CreateTime2);
                Assert.Equal("O2401", vm.ChangeOrderList.Single().OrderNo);

                vm.SelectUserItem = vm.UserList[1];
                vm.CheckInName = "赵六";
                var query = Search(vm, Constants.Orderdate2);
                Assert.Equal("前台乙", query.Creater);
                Assert.Equal("赵六", query.CheckName);
                // Orderdate2 gives yesterday, from midnight yesterday to midnight today.
                Assert.Equal(DateTime.Now.Date.AddDays(-1), query.CreateTime1);
                Assert.Equal(DateTime.Now.Date, query.CreateTime2);
            }
        }

        [Fact]
        public void WeeksRunMondayToMondayAndAllDropsTheDates()
        {
            using (new LocalHost())
            {
                var vm = Open();
                var today = DateTime.Now.Date;
                // DayOfWeek counts Sunday as 0, so (d + 6) % 7 is 0 on Monday and 6 on Sunday. On
                // a Wednesday (3) this steps back 2 days.
                var monday = today.AddDays(-(((int)today.DayOfWeek + 6) % 7));

                var week = Search(vm, Constants.Orderdate13);
                Assert.Equal(monday, week.CreateTime1);
                // This week runs from Monday to the following Monday, and last week from the
                // Monday before to this Monday.
                Assert.Equal(monday.AddDays(7), week.CreateTime2);

                var lastWeek = Search(vm, Constants.Orderdate15);
                Assert.Equal(monday.AddDays(-7), lastWeek.CreateTime1);
                Assert.Equal(monday, lastWeek.CreateTime2);

                var all = Search(vm, Constants.Orderdate7);
                // Orderdate7 sends no dates at all.
                Assert.Null(all.CreateTime1);
                Assert.Null(all.CreateTime2);
            }
        }
    }
}
