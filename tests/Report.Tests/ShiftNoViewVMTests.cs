/*
 * Hosts fake subjection and shift services on one port and builds the shift picker view model
 * against them. It then checks the shift query the view model sends. ReportHost answers the store
 * lookup with two fixed stores, one of whose codes holds a single quote. It keeps only the last
 * shift query, in a static field. Construction starts an asynchronous load, so every check first
 * waits for IsBusy to clear.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;
using Report.ReportModels;
using Xunit;

// 各测试共用同一端口的宿主与静态的查询记录，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Report.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:18781 开宿主，ReportHost 承担两个契约</summary>
    internal sealed class LocalHost : TestShared.LocalHostBase
    {
        public LocalHost() : base(typeof(ReportHost), 18781,
            (typeof(ISubjectionHost), "IUSubjectionBusinessService"),
            (typeof(IShiftHost), "IYUShiftService"))
        {
        }
    }

    /// <summary>本机宿主上的 IUSubjectionBusinessService（契约名同客户端契约），只实现查用户隶属的门店</summary>
    [ServiceContract(Name = "IUSubjectionBusinessService")]
    public interface ISubjectionHost
    {
        [OperationContract]
        List<YUSubjectionBusiness> SearchYUSubjectionBusinessForList(YUSubjectionBusiness business);
    }

    /// <summary>本机宿主上的 IYUShiftService，只实现班次分页查询</summary>
    [ServiceContract(Name = "IYUShiftService")]
    public interface IShiftHost
    {
        [OperationContract]
        Page<YUShift> SearchShiftForList(YUShift shift, PageUtil pageUtil);
    }

    /// <summary>两个契约开在同一宿主上（同一端口只能有一个监听），记下收到的班次查询条件</summary>
    public class ReportHost : ISubjectionHost, IShiftHost
    {
        /// <summary>
        /// Overwritten by each shift search and never cleared, so a test must wait for its own
        /// query before reading it.
        /// </summary>
        public static YUShift LastQuery;

        public List<YUSubjectionBusiness> SearchYUSubjectionBusinessForList(YUSubjectionBusiness business)
        {
            // The second code, B'2, contains a quote so the escaping of the site filter can be
            // checked.
            return new List<YUSubjectionBusiness>
            {
                new YUSubjectionBusiness { SiteCode = "A01", SiteName = "一店" },
                new YUSubjectionBusiness { SiteCode = "B'2", SiteName = "二店" }
            };
        }

        public Page<YUShift> SearchShiftForList(YUShift shift, PageUtil pageUtil)
        {
            LastQuery = shift;
            // Every search returns the same single shift, S1, with the caller's pageUtil handed
            // back.
            return new Page<YUShift> { List = new List<YUShift> { new YUShift { ShiftNo = "S1" } }, pageUtil = pageUtil };
        }
    }

    /// <summary>ShiftNoViewVM：收银汇总/明细按班次查询时选班次的视图模型，门店取自服务，班次按门店条件查</summary>
    public class ShiftNoViewVMTests
    {
        /// <summary>
        /// Polls every 20 ms for at most 20 s, then fails the test if the view model is still busy.
        /// </summary>
        private static void WaitLoaded(ShiftNoViewVM vm)
        {
            var watch = Stopwatch.StartNew();
            while (vm.IsBusy && watch.Elapsed < TimeSpan.FromSeconds(20))
            {
                Thread.Sleep(20);
            }
            Assert.False(vm.IsBusy);
        }

        [Fact]
        public void AllStores_QueriesEveryStoreOfTheUserWithQuotesEscaped()
        {
            using (new LocalHost())
            {
                var vm = new ShiftNoViewVM(false);
                WaitLoaded(vm);

                // 门店列表前插“全部”（编码为空）并默认选它；查询条件是用户的全部门店，单引号成对
                Assert.Equal(new[] { "全部", "一店", "二店" }, vm.BusinessSiteInfoList.Select(x => x.SiteName));
                // The inserted 全部 entry has a null code and is the default selection, so the query
                // covers every store.
                Assert.Null(vm.SelectBusinessSiteInfo.SiteCode);
                Assert.Equal("'A01','B''2'", ReportHost.LastQuery.WhereSiteCode);
                Assert.Equal((short)1, ReportHost.LastQuery.IsShift);
                Assert.Equal("S1", vm.YUShiftList.Single().ShiftNo);
            }
        }

        [Fact]
        public void OneStore_AllShiftTypes_QueriesThatStoreWithoutShiftFilter()
        {
            using (new LocalHost())
            {
                var vm = new ShiftNoViewVM(true);
                WaitLoaded(vm);
                // With true the query carries no IsShift filter, whereas false sends 1.
                Assert.Null(ReportHost.LastQuery.IsShift);

                // Index 2 is 二店, after 全部 and 一店, so its escaped code becomes the only filter
                // value.
                vm.SelectBusinessSiteInfo = vm.BusinessSiteInfoList[2];
                vm.SearchShiftNo = "S";
                vm.SearchComm.Execute(null);
                WaitLoaded(vm);

                Assert.Equal("'B''2'", ReportHost.LastQuery.WhereSiteCode);
                Assert.Equal("S", ReportHost.LastQuery.ShiftNo);
            }
        }
    }
}
