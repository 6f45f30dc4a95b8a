/*
 * Runs the unit forward-price search against CustomerHost, which records each THForwardPriceParams
 * under a lock and writes a record count of 41 back through the ref parameter. The search runs in
 * the background, so the test waits until IsBusy clears before it reads the recorded query and the
 * view model's paging and rows.
 */
using System.Linq;
using Common;
using CustomerManagement.ViewModel;
using MELREVIO.Server.NewModel.Hotel;
using Xunit;

namespace CustomerManagement.Tests
{
    /// <summary>
    /// 单位远期价查询（UnitForwardPriceSetting / UnitForwardPriceView）：所选月份的首末日、单位分类与名称（只在“更多”展开时）送到服务，
    /// 每页行数按房型数放大，分页取服务写回的总数
    /// </summary>
    public class ForwardPriceTests
    {
        [Fact]
        public void Search_SendsChosenMonthAndMoreConditions_AndPagesByReturnedCount()
        {
            using (new LocalHost())
            {
                var vm = new UnitForwardPriceSettingVM();
                // The third month in the list is used, so the sent dates are that month's first
                // and last day.
                var month = vm.MonthList[2];
                vm.SelectMonth = month;
                vm.SelectClassify = vm.Classifys.Single(c => c.TypeCode == "DW1");
                vm.UnitName = "甲";

                // The command returns before the search finishes; WaitUntil polls until the view
                // model is no longer busy.
                vm.SearchCommand.Execute();
                TestShared.LocalHostBase.WaitUntil(() => !vm.IsBusy);

                THForwardPriceParams q;
                // The host adds to this list under the same lock from the service thread, so it is
                // read inside the lock.
                lock (CustomerHost.PriceQueries) q = CustomerHost.PriceQueries.Single();
                // Page size is Constants.Pagesize times 2 because the host lists two room types
                // (R01 and R02), one row per room type per unit. Flag 2 is what this search sends.
                Assert.Equal((2, month.FirstDateOfMonth, month.LaseDateOfMonth, "DW1", "甲", Constants.Pagesize * 2),
                    (q.Flag, q.Begindate, q.Enddate, q.ClassifyCode, q.Name, q.PageSize));
                // The total comes from the RecordCount the host wrote back into the ref parameter
                // (41), not from the single row returned.
                Assert.Equal(41, vm.Page.TotalCount);
                // The host keys the price by Begindate formatted yyyy-MM-dd, so the first day of
                // the month looks up 199.
                Assert.Equal("199", vm.ForwardPriceList.Single()[month.FirstDateOfMonth.ToString("yyyy-MM-dd")]);

                // 收起“更多”时名称、分类不作条件
                vm.IsVisible = false;
                vm.SearchCommand.Execute();
                TestShared.LocalHostBase.WaitUntil(() => !vm.IsBusy);
                // Last() is the second query, sent after the conditions were hidden.
                lock (CustomerHost.PriceQueries) Assert.Equal((null, null), (CustomerHost.PriceQueries.Last().ClassifyCode, CustomerHost.PriceQueries.Last().Name));
            }
        }
    }
}
