/*
 * Opens the operation-log query view model against a front host that serves two sites, then reads
 * the query conditions the host records. The first query runs in the background when the view
 * model is built, and the second after an explicit refresh. Both are waited for and read under the
 * host's lock. The test checks how the site choice, the log type and "全部" turn into WhereSiteCode,
 * OperationType and LogType.
 */
using System.Collections.Generic;
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.User;
using TestShared;
using Xunit;

namespace FrontManage.Tests
{
    /// <summary>027 操作日志查询（QueryOperationLogVM）：查询条件由营业点、日志类型、操作类型拼成</summary>
    public class QueryOperationLogTests
    {
        /// <summary>
        /// 打开时营业点选“全部”，按用户所属的全部营业点查异动日志的第一种类型；
        /// 改选操作日志、操作类型“全部”、一个营业点后，只查该营业点，操作类型为空串，日志类型随之改变
        /// </summary>
        [Fact]
        public void QueryFollowsSiteAndLogTypeChoice()
        {
            using (new LocalHost())
            {
                FrontHost.Sites = new List<YUSubjectionBusiness>
                {
                    new YUSubjectionBusiness { SiteCode = "S1", SiteName = "大厅" },
                    new YUSubjectionBusiness { SiteCode = "S2", SiteName = "包厢" },
                };
                var vm = new QueryOperationLogVM();
                // The first query is fired by the constructor on another thread, so the test polls
                // for it.
                LocalHostBase.WaitUntil(() => { lock (FrontHost.OperationQueries) return FrontHost.OperationQueries.Count >= 1; });
                YUOperation first, second;
                lock (FrontHost.OperationQueries) first = FrontHost.OperationQueries[0];
                Assert.Equal("全部", vm.BusinessSiteInfoList[0].SiteName);
                Assert.Equal(new List<string> { "S1", "S2" }, vm.SiteCodeList);
                // With "全部" selected, every site the user belongs to is sent as quoted codes
                // separated by commas.
                Assert.Equal("'S1','S2'", first.WhereSiteCode);
                // The first operation type of the default log type is "退菜".
                Assert.Equal("退菜", first.OperationType);

                vm.LogTypeItem = "操作日志";
                vm.OperationType = "全部";
                // Index 0 is the added "全部" entry, so index 2 is S2.
                vm.SelectBusinessSiteInfo = vm.BusinessSiteInfoList[2];
                vm.Refresh(1);
                LocalHostBase.WaitUntil(() => { lock (FrontHost.OperationQueries) return FrontHost.OperationQueries.Count >= 2; });
                lock (FrontHost.OperationQueries) second = FrontHost.OperationQueries[1];
                Assert.Equal("'S2'", second.WhereSiteCode);
                // Choosing "全部" for the operation type sends an empty string, which means no type
                // filter.
                Assert.Equal("", second.OperationType);
                // Switching to "操作日志" changes the LogType that is sent.
                Assert.NotEqual(first.LogType, second.LogType);
            }
        }
    }
}
