/*
 * Drives the booking check-in, forward room-type, deposit window and deposit query view models
 * against DestineHost. The tests check both the criteria that reach the host and how the returned
 * rows are shown. Two helpers build reservation and account rows as hashtables. Tests seed
 * DestineHost inside the using block, then construct or call the view model. The deposit query
 * runs its searches in the background, so the test polls with WaitUntil and reads the logged
 * filters through a locked copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Common;
using DestineManagement.ViewModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Model;
using Model.UserModels;
using Xunit;

namespace DestineManagement.Tests
{
    /// <summary>
    /// 预订入住查询（当日入住窗体）、定金窗体、预定金查询：用户的条件到达服务端，回来的行按规则显示
    /// </summary>
    public class ReserveDepositTests
    {
        private static Hashtable Reserve(long id, string source, string type, int booked, int assigned)
        {
            // Booked room count goes in amount_sum and assigned room count in housecount.
            var row = new Hashtable { { "id", id }, { "order_no", "YD" + id }, { "order_source", source }, { "amount_sum", booked }, { "housecount", assigned } };
            // order_type is added only when given, so null leaves the key absent rather than
            // mapped to null.
            if (type != null) row.Add("order_type", type);
            return row;
        }

        /// <summary>
        /// Defaults are creator System and account attribute 1. Callers override them to test name
        /// lookup and attribute labels.
        /// </summary>
        private static Hashtable Account(long id, string type, decimal money, string creater = "System", string attr = "1") =>
            new Hashtable { { "id", id }, { "business_type", type }, { "money", money }, { "creater", creater }, { "acc_attr", attr } };

        [Fact]
        public void CheckBook_QueriesBookingsByUsersFiltersInServerDayWindow_MarksRoomAssignment()
        {
            using (new LocalHost())
            {
                // Fixes the host clock, so the date window sent in the query is predictable.
                DestineHost.ServerTime = new DateTime(2030, 1, 10, 15, 0, 0);
                // 全部排房、OTA 预付部分排房、未排房
                DestineHost.Reserves = new List<Hashtable> { Reserve(1, "0", null, 2, 2), Reserve(2, "2", "1", 2, 1), Reserve(3, "0", null, 1, 0) };
                var vm = new CheckBookWindowViewModel { Name = "张三", BatchNo = "B01" };

                // Requests page 2 with 10 rows per page, for the third preset date range.
                vm.QueryCheckBook(vm.OrderDateList.Single(d => d.OrderDate == Constants.Bookdate3), 2, 10);

                var (reserve, page, roomState) = Assert.Single(DestineHost.ReserveQueries);
                Assert.Equal(("0", "张三", "B01", (short?)0, "0"), (reserve.State, reserve.Name, reserve.BatchNo, reserve.IsMeeting, roomState));
                // 提前入住：服务器日期次日起到两个月后再加一天
                Assert.Equal(((DateTime?)new DateTime(2030, 1, 11), (DateTime?)new DateTime(2030, 3, 11)), (reserve.InTime, reserve.InTime1));
                Assert.Equal((2, 10), (page.PageIndex, page.Pagesize));
                // Each row's state follows booked against assigned rooms: 2 of 2 is fully
                // assigned, 1 of 2 partly assigned and 0 of 1 unassigned.
                Assert.Equal(new[] { "已排房", "部分排房", "未排房" }, vm.ReserveList.Select(r => r._Reserve.State));
                // 不从今天起的区间里，带订单类型的 OTA 订单不能转入住
                Assert.Equal(new[] { true, false, false }, vm.ReserveList.Select(r => r.Rzbtn));
                // The page index shown comes from the request; the host always replies with page
                // 1.
                Assert.Equal(2, vm.Page.PageUtil.PageIndex);
            }
        }

        [Fact]
        public void CheckBookDetails_MemberWithoutTypeRecord_ShowsNameAndCardNo()
        {
            using (new LocalHost())
            {
                // Member type T9 is not in MemberTypes, so the type lookup returns nothing.
                DestineHost.Members.Add(new Hashtable { { "acc_no", "M01" }, { "card_no", "8001" }, { "name", "张三" }, { "member_type", "T9" } });
                var item = new DestineManagementBusModel { _Reserve = new TUReserve { OrderNo = "YD1", MenberNo = "M01", StandardType = "0" } };

                new CheckBookWindowViewModel().GetReserveRoomList(item);

                // The display is the name followed by the card number in parentheses.
                Assert.Equal("张三(8001)", item._SelectCustomer.CustormerName);
            }
        }

        [Fact]
        public void CheckBookDetails_HourBooking_MarksHourStandardWithItsPlan()
        {
            using (new LocalHost())
            {
                // StandardType 2 with plan code ZD4. The host returns a name for any requested
                // code, so the name only proves that the plan lookup happened.
                var item = new DestineManagementBusModel { _Reserve = new TUReserve { OrderNo = "YD1", StandardType = "2", Standard = "ZD4" } };

                new CheckBookWindowViewModel().GetReserveRoomList(item);

                Assert.Equal((true, false, "钟点四小时"), (item.HourStandard, item.PreferentialStandard, item._SelectStandard.StandardName));
            }
        }

        [Fact]
        public void ForwardRoomTypes_FirstScreenAndNextPage_ShowEveryRow()
        {
            using (new LocalHost())
            {
                // 25 rows, each with a distinct content label from R0 to R24.
                DestineHost.RoomTypeStates = Enumerable.Range(0, 25).Select(i => new FWardRoomState { Content = new List<string> { "R" + i } }).ToList();
                var vm = new ForWardRommStateViewModel(new Microsoft.Practices.Unity.UnityContainer(), new Microsoft.Practices.Prism.Regions.RegionManager());

                vm.Refresh();
                var shown = vm._FwWardRoomTypes.Select(r => r._FwrRooms[0]._Content).ToList();
                vm.RoomTypePageDown();
                shown.AddRange(vm._FwWardRoomTypes.Select(r => r._FwrRooms[0]._Content));

                // The first screen plus the next page must together cover all 25 labels.
                // Duplicates are removed and the labels sorted by number, so the pages may overlap
                // but must leave no gaps.
                Assert.Equal(Enumerable.Range(0, 25).Select(i => "R" + i), shown.Distinct().OrderBy(c => int.Parse(c.Substring(1))));
            }
        }

        [Fact]
        public void Deposit_LoadsOrdersAccountsWithTotalsPerPaymentType_PrintRefusesDeletedOrNoRow()
        {
            using (var host = new LocalHost())
            {
                User.SetUser(new HUser { UserId = "U0", HotelCode = "H001", Name = "前台", HHotels = new List<THHotel>() });
                DestineHost.Users.Add(new THUser { UserId = "U1", Name = "李会计", HotelCode = "H001" });
                // Accounts cover each payment type. Account 1 has a named creator and a null
                // attribute, account 7 is a refund, and account 10 has attribute 4.
                DestineHost.Accounts = new List<Hashtable>
                {
                    Account(1, "YW-JS-DJ-XJ", 100m, "U1", null), Account(2, "YW-JS-DJ-XJ", 50.5m), Account(3, "YW-JS-DJ-YHK", 200m),
                    Account(4, "YW-JS-DJ-YSQ", 300m), Account(5, "YW-JS-DJ-AliYSQ", 80m), Account(6, "YW-JS-DJ-AliPay", 500m),
                    Account(7, "YW-JS-TK-AliPay", 200m), Account(8, "YW-JS-DJ-WXinPay", 60m), Account(9, "YW-JS-DJ-DJQ", 20m),
                    Account(10, "YW-JS-DJ-FQ", 30m, attr: "4")
                };

                var vm = new DepositManagementVm(new DestineManagementBusModel { _Reserve = new TUReserve { OrderNo = "YD9", Hotelcode = "H001" } });

                var asked = Assert.Single(DestineHost.AccountQueries);
                // The account query carries the order number and hotel code. The totals checked
                // next are: cash 100 + 50.5 = 150.5, pre-authorisation 300 + 80 = 380, Alipay 500
                // − 200 = 300, and vouchers 20 + 30 = 50.
                Assert.Equal(("YD9", "H001"), (asked.No, asked.HotelCode));
                // 现金、银行卡、预授权（含支付宝预授权）、支付宝（减退款）、微信、代金券与房券
                Assert.Equal((150.5m, 200m, 380m, 300m, 60m, 50m),
                    (vm.CashDeposit, vm.BankDeposit, vm.PreAuDeposit, vm.AliDeposit, vm.WXinDeposit, vm.YhqDeposit));
                // The first loaded row becomes the selection.
                Assert.Same(vm.DepositAccountList[0], vm.SelectDepositAccountList);
                // Creator U1 is shown as that user's name, while System has no user entry and is
                // shown as it is. The first row's null attribute still gets the normal label.
                Assert.Equal(("正常", "李会计", "System"), (vm.DepositAccountList[0].AccattrName, vm.DepositAccountList[0].Creater, vm.DepositAccountList[1].Creater));

                // The last row (attribute 4) must be refused for printing. With nothing selected,
                // the command reports that nothing is chosen. The two messages are expected in
                // this order.
                vm.SelectDepositAccountList = vm.DepositAccountList.Last();
                vm.PrintCommand.Execute(null);
                vm.SelectDepositAccountList = null;
                vm.PrintCommand.Execute(null);
                Assert.Equal(new[] { "该数据不能打印！", "无可打印数据，请至少选择一项！" }, host.Messages);
            }
        }

        /// <summary>定金查询在后台任务里到达，宿主在锁内记下：在同一把锁内取一份</summary>
        private static List<Hashtable> DepositQueries()
        {
            lock (DestineHost.DepositQueries) return DestineHost.DepositQueries.ToList();
        }

        [Fact]
        public void DepositQuery_SendsTypePresetAndMoreFilters_HandEnteredDatesOverridePreset()
        {
            using (new LocalHost())
            {
                var vm = new QueryDepositVM();
                // Waiting for IsBusy to clear as well makes sure the results list is filled before
                // it is read.
                LocalHost.WaitUntil(() => DepositQueries().Count == 1 && !vm.IsBusy);
                var first = DepositQueries()[0];
                // 打开即查：全部收款方式（前缀）、当天
                Assert.Equal(("YW-JS-DJ-", (object)DateTime.Today, (object)DateTime.Today.AddDays(1)), (first["Type"], first["InTime"], first["EndTime"]));
                Assert.Equal("张三", Assert.Single(vm.ItemList).Name);

                // A preset payment type, the last-month range and three text filters all go out in
                // one search.
                vm.SelectedState = vm.StateList.Single(s => s.State == "预授权");
                vm.SelectTime = vm.TimeList.Single(t => t.State == "上月");
                vm.Tel = "139";
                vm.BatchNo = "B01";
                vm.People = "李四";
                vm.Search();
                LocalHost.WaitUntil(() => DepositQueries().Count == 2 && !vm.IsBusy);
                // First day of the current month. The last-month range runs from one month before
                // it up to it.
                var month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                var second = DepositQueries()[1];
                Assert.Equal(("YW-JS-DJ-YSQ", "139", "B01", "李四", (object)month.AddMonths(-1), (object)month),
                    (second["Type"], second["Mobile"], second["BatchNo"], second["People"], second["InTime"], second["EndTime"]));

                // 手输日期盖过预设区间，止日含当天，空的一端不限
                vm.StartTime = new DateTime(2030, 1, 5);
                vm.Search();
                LocalHost.WaitUntil(() => DepositQueries().Count == 3 && !vm.IsBusy);
                vm.EndTime = new DateTime(2030, 1, 6);
                vm.Search();
                LocalHost.WaitUntil(() => DepositQueries().Count == 4 && !vm.IsBusy);
                // With only a start date set, EndTime goes out as null. Once an end date is set it
                // goes out as the following day, so the end day itself is included.
                Assert.Equal(((object)new DateTime(2030, 1, 5), null), (DepositQueries()[2]["InTime"], DepositQueries()[2]["EndTime"]));
                Assert.Equal((object)new DateTime(2030, 1, 7), DepositQueries()[3]["EndTime"]);
            }
        }
    }
}
