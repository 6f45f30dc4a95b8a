/*
 * Tests SelectHotelVm against a loopback hotel service on port 19130. HotelServiceHost records the
 * name and page index of every paged query in static lists, sets the total count to 45 through the
 * ref page parameter, and returns one hotel whose code carries the page number. The test builds
 * the view model, searches by name, then changes page, and checks the recorded calls in order and
 * the final list and pager state.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Common.CommonViewModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;
using Xunit;

// 宿主与电话费测试都首次读取配置，Mono 的配置不能同时首次加载，各测试按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Common.Tests
{
    /// <summary>本机宿主上的 IHotelService（契约名同客户端契约），只实现酒店的分页查询：记下条件，把总数写回分页参数</summary>
    [ServiceContract(Name = "IHotelService")]
    public interface IHotelServiceHost
    {
        [OperationContract]
        IList<THHotel> SearchHHotelPage(THHotel hHotel, ref PageUtil pageUtil);
    }

    public class HotelServiceHost : IHotelServiceHost
    {
        /// <summary>
        /// Static, because WCF creates service instances on its own, and the test reads the calls
        /// afterwards through these lists.
        /// </summary>
        public static readonly List<string> Names = new List<string>();
        public static readonly List<int> PageIndexes = new List<int>();

        public IList<THHotel> SearchHHotelPage(THHotel hHotel, ref PageUtil pageUtil)
        {
            Names.Add(hHotel.Name);
            PageIndexes.Add(pageUtil.PageIndex);
            // pageUtil is a ref parameter, so this value travels back to the client. The view
            // model's Page.TotalCount is expected to show 45.
            pageUtil.TotalCount = 45;
            // Encoding the requested page in HotelCode lets the test tell which call filled the
            // list. "H3" means the page-3 call.
            return new List<THHotel> { new THHotel { HotelCode = "H" + pageUtil.PageIndex, Name = "望江宾馆" } };
        }
    }

    /// <summary>按 App.config 的客户端地址在 127.0.0.1:19130 开宿主</summary>
    internal sealed class HotelHost : TestShared.LocalHostBase
    {
        /// <summary>
        /// Only IHotelService is hosted, at the path the client's App.config names.
        /// </summary>
        public HotelHost() : base(typeof(HotelServiceHost), 19130, (typeof(IHotelServiceHost), "IHotelService"))
        {
        }
    }

    /// <summary>
    /// 酒店选择窗口（046、052、008 打开的 SelectHotel）的视图模型：打开即查第一页，查询按输入的名称从第一页查，
    /// 翻页（分页控件交给 PageChangedCommand 的页码）沿用名称查那一页，服务端写回的总数成为分页
    /// </summary>
    public class SelectHotelTests
    {
        [Fact]
        public void SearchUsesTheNameAndPagingAsksForThePagerPage()
        {
            HotelServiceHost.Names.Clear();
            HotelServiceHost.PageIndexes.Clear();
            using (new HotelHost())
            {
                // Constructing the view model already runs a query, which is why the first
                // recorded name is null on page 1.
                var vm = new SelectHotelVm();
                vm.SearchText = "望江";
                vm.SearchCommand.Execute(null);
                // The page number is the command parameter. The name typed earlier is expected to
                // be sent again with it.
                vm.PageChangedCommand.Execute(3);

                Assert.Equal(new string[] { null, "望江", "望江" }, HotelServiceHost.Names);
                Assert.Equal(new[] { 1, 1, 3 }, HotelServiceHost.PageIndexes);
                Assert.Equal("H3", Assert.Single(vm.HotelObc).HotelCode);
                Assert.Equal(45, vm.Page.TotalCount);
                Assert.Equal(3, vm.Page.PageIndex);
            }
        }
    }
}
