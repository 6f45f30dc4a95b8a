using System.Collections;
using System.Linq;
using Common;
using DestineManagement.ViewModel;
using Xunit;

namespace DestineManagement.Tests
{
    /// <summary>
    /// 当日入住（CheckBookWindow）：按今日预抵查预订，没排房的标“未排房”、入住键不可用，部分排房的可入住
    /// </summary>
    public class CheckBookTests
    {
        [Fact]
        public void TodaysArrivalsMarkTheArrangementAndOnlyArrangedBookingsCheckIn()
        {
            using (new LocalHost())
            {
                DestineHost.Reserves.Add(new Hashtable { { "order_no", "YD1" }, { "amount_sum", 2 }, { "housecount", 0 }, { "order_source", "1" } });
                DestineHost.Reserves.Add(new Hashtable { { "order_no", "YD2" }, { "amount_sum", 2 }, { "housecount", 1 }, { "order_source", "1" } });
                var vm = new CheckBookWindowViewModel();
                vm.QueryCheckBook(vm.SelectOrderDate, Constants.PageIndex, Constants.Pagesize);

                var query = Assert.Single(DestineHost.ReserveQueries);
                Assert.Equal(("0", DestineHost.ServerTime.Date), (query.reserve.State, query.reserve.InTime));
                Assert.Equal(new[] { ("YD1", "未排房", false), ("YD2", "部分排房", true) },
                    vm.ReserveList.Select(r => (r._Reserve.OrderNo, r._Reserve.State, r.Rzbtn)));
            }
        }
    }
}
