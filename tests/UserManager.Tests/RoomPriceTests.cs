/*
 * Builds RoomPriceViewModel against the UserManager local host and loads prices for one member
 * type with Refresh. The test then edits rows and calls SaveHandle. It checks the rows PriceHost
 * received, the messages the host captured and the close notifications raised.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Common;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using UserManager.ViewModel;
using Xunit;

namespace UserManager.Tests
{
    /// <summary>
    /// 会员类型列表的“房价”（MemberTypeViewModel.AddCommand_r 打开 RoomPriceView，其中 RoomPriceViewModel）：
    /// 列出全部房型，已存的房价照存的显示；用户改过的房价由保存整表发给服务，按服务的回答提示，成功才通知关窗
    /// （会员类型列表与新增/编辑两个视图模型带 System.Windows.Visibility 字段，Mono 下加载不了）
    /// </summary>
    public class RoomPriceTests
    {
        /// <summary>
        /// Every room type gets the same HoursPrice of 30 and a title made from its code; only the
        /// two prices differ between types.
        /// </summary>
        private static TRRoomType RoomType(string code, decimal individual, decimal members) =>
            new TRRoomType { RoomTypeCode = code, RoomTypeTitle = code + "房", IndividualPrice = individual, MembersPrice = members, HoursPrice = 30 };

        [Fact]
        public void EditedPricesReachTheServerAndTheWindowCloses()
        {
            using (var host = new LocalHost())
            {
                PriceHost.RoomTypes.AddRange(new[] { RoomType("BZ", 200, 180), RoomType("DC", 300, 260) });
                PriceHost.SavedPrices.Add(new Hashtable
                {
                    { "id", 9L }, { "type_code", "VIP" }, { "roomtype_code", "DC" }, { "discount_price", 250m },
                    { "breakfast_num", 2 }, { "first_deposit", 400m }, { "start_price", 120m }, { "add_unit_time_price", 25m },
                    { "add_top_money", 240m }, { "last_mod_time", new DateTime(2020, 1, 2) }, { "remark", "r" }, { "hotel_code", "H1" }
                });
                PriceHost.MemberTypes.Add(new TUMemberType { TypeCode = "VIP", SystemDefault = "1" });
                // The single save gets the reply "1", after which the test expects
                // Constants.SUCCESS to be shown.
                PriceHost.Replies.Enqueue("1");

                var vm = new RoomPriceViewModel(null);
                var closes = new List<string>();
                vm.NotfityViewEvent += (s, e) => closes.Add(e.DisPlayName);
                // Refresh loads the room types, the saved rows and the member type for "VIP". Its
                // SystemDefault "1" makes unsaved types start from MembersPrice.
                vm.Refresh("VIP");

                // 表里是服务给的：存过的 DC 照存的价，没存的 BZ 从会员价 180 起
                var bz = vm.VipRoomPriceModelList.Single(m => m.RoomTypeCode == "BZ");
                var dc = vm.VipRoomPriceModelList.Single(m => m.RoomTypeCode == "DC");
                // DC's saved row maps discount_price to FullPrice, start_price to StartPrice,
                // first_deposit to AdvanceRoomFee and breakfast_num to BreakFastNum.
                Assert.Equal(new object[] { 180m, 250m, 120m, 400m, 2 }, new object[] { bz.FullPrice, dc.FullPrice, dc.StartPrice, dc.AdvanceRoomFee, dc.BreakFastNum });

                // 用户在表里改价
                bz.FullPrice = 168m;
                bz.BreakFastNum = 1;
                dc.StartPrice = 100m;
                vm.SaveHandle();

                var sent = PriceHost.Received.Single().ToDictionary(p => p.RoomtypeCode);
                // BZ has no saved row, so it goes out with a null Id as a new price, carrying the
                // edited 168 and 1.
                Assert.Equal(new object[] { null, "VIP", 168m, 1 }, new object[] { sent["BZ"].Id, sent["BZ"].TypeCode, sent["BZ"].DiscountPrice, sent["BZ"].BreakfastNum });
                // DC keeps Id 9 from its saved row and its untouched discount of 250, while
                // StartPrice carries the edit.
                Assert.Equal(new object[] { 9L, "VIP", 250m, 100m, 400m }, new object[] { sent["DC"].Id, sent["DC"].TypeCode, sent["DC"].DiscountPrice, sent["DC"].StartPrice, sent["DC"].FirstDeposit });
                Assert.Equal(new[] { Constants.SUCCESS }, host.Messages);
                // One close notification, whose DisPlayName is "r", follows the successful save.
                Assert.Equal(new[] { "r" }, closes);
            }
        }

        [Fact]
        public void WalkInTypeStartsFromTheWalkInPrice_AndAFailedSaveKeepsTheWindowOpen()
        {
            using (var host = new LocalHost())
            {
                PriceHost.RoomTypes.AddRange(new[] { RoomType("BZ", 200, 180), RoomType("DC", 300, 260) });
                PriceHost.MemberTypes.Add(new TUMemberType { TypeCode = "SK", SystemDefault = "0" });
                PriceHost.Replies.Enqueue(Constants.ERROR0);
                // Two replies for the two saves; both are error codes, and each is shown as given.
                PriceHost.Replies.Enqueue(Constants.ERROR2);

                var vm = new RoomPriceViewModel(null);
                var closes = new List<string>();
                vm.NotfityViewEvent += (s, e) => closes.Add(e.DisPlayName);
                vm.Refresh("SK");
                vm.SaveHandle();
                // The second save sends the same unedited rows again and takes the second queued
                // reply.
                vm.SaveHandle();

                // 散客类型（SystemDefault 为 "0"）没存的房型从散客价起，作新增发出
                Assert.All(PriceHost.Received, rows => Assert.Equal(new decimal?[] { 200m, 300m }, rows.Select(p => p.DiscountPrice)));
                // Only the first save is checked for null Ids; with no saved prices, every row
                // goes out as new.
                Assert.All(PriceHost.Received[0], p => Assert.Null(p.Id));
                Assert.Equal(new[] { Constants.ERROR0, Constants.ERROR2 }, host.Messages);
                // Neither error reply is followed by a close notification.
                Assert.Empty(closes);
            }
        }
    }
}
