/*
 * Drives the breakfast voucher view models against a local host that records each query and each
 * save. Recycling looks up the room's in-house order and the day's electronic vouchers, then saves
 * a recycle record within the remaining count. Reissue loads the order and a voucher template by
 * room, and the order picker searches in-house orders by room with paging. Each test sets the user
 * and seeds the host's orders and vouchers, then checks the recorded queries, the saved vouchers
 * and the messages shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CheckIn.ViewModel;
using Common;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Model;
using Xunit;

namespace CheckIn.Tests
{
    /// <summary>
    /// 早餐券：回收（BreakfastRecycleVM 按房号查在住订单与当日电子券、按剩余数回收）；
    /// 补发按房号载入订单与券样（ReissueBreakfastVM.Init）；
    /// 补发与回收选房时的在住订单查询（OrderRoomVM：按房号与在住状态分页查）
    /// </summary>
    public class BreakfastTests
    {
        [Fact]
        public void Recycle_SavesTheReturnedVouchersOfTheRoomsOrderWithinWhatIsLeft()
        {
            using (var host = new LocalHost())
            {
                // The role permission listed here is what the IsEnable assertion below depends on.
                User.SetUser(new HUser
                {
                    UserId = "U01", HotelCode = "H001", HHotels = new List<THHotel>(),
                    RolePerms = new List<THRolePerm> { new THRolePerm { PermCode = Constants.TSQX0068 } }
                });
                CheckInHost.Orders.Add(new TUOrder { OrderNo = "D808", RoomNo = "808", Breakfast = "2", CheckInTime = DateTime.Today });
                // Room 808 has one issued voucher line of 3 and one recycled line of 1; the issued
                // line carries the price data that the saved record is expected to copy.
                CheckInHost.Vouchers.AddRange(new[]
                {
                    new TUBreakfastVoucher { BreakfastNo = "B1", State = Constants.FFANG, Num = 3, StandardName = "标准价", RoomPrice = 300, Price = 20, Type = 1 },
                    new TUBreakfastVoucher { BreakfastNo = "B1", State = Constants.HSHOU, Num = 1 }
                });

                var vm = new BreakfastRecycleVM();
                Assert.True(vm.IsEnable);
                // 未在住的房号：提示后不查券
                vm.Roomno = "999";
                vm.GetBreakfastInfo();
                Assert.Equal(new[] { "该房间不是在住状态！" }, host.Messages);
                Assert.Empty(CheckInHost.Queries);

                vm.Roomno = "808";
                vm.GetBreakfastInfo();
                var query = (TUBreakfastVoucher)Assert.Single(CheckInHost.Queries);
                // The voucher query carries the order number, type 1 and today as Valid_date2;
                // after loading, the remaining count is 2 and the recycle count starts at 1.
                Assert.Equal(("D808", 1, DateTime.Today), (query.OrderNo, query.Type, query.Valid_date2.Value));
                Assert.Equal((2, 1), (vm.ResidueCount, vm.RecycleNum));

                host.Messages.Clear();
                // Asking for 3 when 2 remain is refused with a message and reaches no save.
                vm.RecycleNum = 3;
                vm.BreakfastRecycleCommand.Execute(null);
                Assert.Equal(new[] { "回收数量不能大于剩余数量！" }, host.Messages);
                Assert.Empty(CheckInHost.SavedVouchers);

                host.Messages.Clear();
                vm.RecycleNum = 2;
                vm.Remark = "客人自取";
                vm.BreakfastRecycleCommand.Execute(null);
                var saved = Assert.Single(CheckInHost.SavedVouchers);
                // The saved record takes BreakfastNo and the price fields from the issued voucher,
                // room and order from the lookup, state HSHOU, the entered count and remark, and
                // the user id as creator.
                Assert.Equal(new object[] { "B1", "808", "D808", Constants.HSHOU, 2, "客人自取", "U01", "标准价", 300m, 20m, 1 },
                    new object[] { saved.BreakfastNo, saved.RoomNo, saved.OrderNo, saved.State, saved.Num, saved.Remark, saved.Creater, saved.StandardName, saved.RoomPrice, saved.Price, saved.Type });
                Assert.Equal(Constants.SUCCESS, host.Messages.First());

                // With the host answering false, the same request reports failure instead of
                // success.
                CheckInHost.SaveReply = false;
                host.Messages.Clear();
                vm.BreakfastRecycleCommand.Execute(null);
                Assert.Equal("回收失败！", host.Messages.First());
            }
        }

        [Fact]
        public void Recycle_SavesNothingForANegativeCountOrAfterARoomWithoutOrder()
        {
            using (var host = new LocalHost())
            {
                User.SetUser(new HUser
                {
                    UserId = "U01", HotelCode = "H001", HHotels = new List<THHotel>(),
                    RolePerms = new List<THRolePerm> { new THRolePerm { PermCode = Constants.TSQX0068 } }
                });
                CheckInHost.Orders.Add(new TUOrder { OrderNo = "D808", RoomNo = "808", Breakfast = "2", CheckInTime = DateTime.Today });
                CheckInHost.Vouchers.Add(new TUBreakfastVoucher { BreakfastNo = "B1", State = Constants.FFANG, Num = 2, Type = 1 });

                var vm = new BreakfastRecycleVM();
                vm.Roomno = "808";
                vm.GetBreakfastInfo();
                // A negative count is refused with the zero-count message, the first of the
                // expected messages.
                vm.RecycleNum = -1;
                vm.BreakfastRecycleCommand.Execute(null);

                // 查过有单的房后再查无单的房：不得以前一房的订单与剩余数回收
                vm.Roomno = "999";
                vm.GetBreakfastInfo();
                vm.RecycleNum = 1;
                vm.BreakfastRecycleCommand.Execute(null);
                Assert.Empty(CheckInHost.SavedVouchers);
                // The third message shows that looking up room 999 cleared the remaining count
                // left from room 808.
                Assert.Equal(new[] { "回收数量为0！", "该房间不是在住状态！", "早餐券剩余数量为0,不允许回收！" }, host.Messages);
            }
        }

        [Fact]
        public void Reissue_RoomWithoutOrderIsToldAndRoomWithoutVoucherStartsFromABlankOne()
        {
            using (var host = new LocalHost())
            {
                User.SetUser(new HUser { UserId = "U01", HotelCode = "H001", HHotels = new List<THHotel>() });
                CheckInHost.Orders.Add(new TUOrder { OrderNo = "D808", RoomNo = "808", Breakfast = "2" });
                CheckInHost.Orders.Add(new TUOrder { OrderNo = "D909", RoomNo = "909", Breakfast = "1" });
                CheckInHost.Vouchers.Add(new TUBreakfastVoucher { OrderNo = "D808", BreakfastNo = "B1", Price = 20, Type = 0 });

                var vm = new ReissueBreakfastVM();
                vm.Init("808");
                Assert.Equal("B1", vm.TUBreakFastVoucher.BreakfastNo);
                // A room whose order has no voucher gets a blank template of type 1, so nothing
                // from room 808 carries over.
                vm.Init("909");
                Assert.Equal(((string)null, (int?)1, (decimal?)null), (vm.TUBreakFastVoucher.BreakfastNo, vm.TUBreakFastVoucher.Type, vm.TUBreakFastVoucher.Price));

                vm.Init("999");
                // Only the room without an order produces a message; the two loads above add none.
                Assert.Equal(new[] { "该房间没有订单！" }, host.Messages);
            }
        }

        [Fact]
        public void OrderPicker_SearchesInHouseOrdersByRoomAndPages()
        {
            using (var host = new LocalHost())
            {
                CheckInHost.OrderRows.Add(new Hashtable { { "order_no", "D808" }, { "name", "张三" }, { "room_no", "808" } });
                // The argument is the in-house state, sent as InState1 in the search condition.
                var vm = new OrderRoomVM("3");
                Assert.Equal("在住订单", vm.OrderName);

                vm.SearchText = "808";
                vm.SearchCommand.Execute(null);
                // The search's condition and paging are the third and fourth recorded query
                // arguments, at indexes 2 and 3.
                var order = (TUOrder)CheckInHost.Queries[2];
                var page = (PageUtil)CheckInHost.Queries[3];
                Assert.Equal(("808", "3", 1), (order.RoomNo, order.InState1, page.PageIndex));
                // Each returned row is keyed by column names such as order_no and becomes the
                // order on a list entry.
                var row = Assert.Single(vm.OrderList);
                Assert.Equal(("D808", "张三", "808"), (row.tUOrder.OrderNo, row.tUOrder.Name, row.tUOrder.RoomNo));

                // 翻页：同一条件，取所翻到的页
                vm.Refresh(2, Constants.Pagesize);
                // Paging reuses the room condition and sends the requested page index and page
                // size as the fifth and sixth arguments.
                Assert.Equal(("808", 2, Constants.Pagesize), (((TUOrder)CheckInHost.Queries[4]).RoomNo, ((PageUtil)CheckInHost.Queries[5]).PageIndex, ((PageUtil)CheckInHost.Queries[5]).Pagesize));
            }
        }
    }
}
