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
    /// 会员类型的房价窗体（RoomPriceViewModel）：列出全部房型，已存的房价照存的，没存的按类型取散客价或会员价
    /// 算出默认价；保存时整表发给服务，按服务的回答提示，成功才通知关窗
    /// </summary>
    public class RoomPriceTests
    {
        private static TRRoomType RoomType(string code, decimal individual, decimal members) =>
            new TRRoomType { RoomTypeCode = code, RoomTypeTitle = code + "房", IndividualPrice = individual, MembersPrice = members, HoursPrice = 30 };

        [Fact]
        public void Refresh_KeepsSavedPricesAndDefaultsTheRest()
        {
            using (new LocalHost())
            {
                PriceHost.RoomTypes.AddRange(new[] { RoomType("BZ", 200, 180), RoomType("DC", 300, 260) });
                PriceHost.SavedPrices.Add(new Hashtable
                {
                    { "id", 9L }, { "type_code", "VIP" }, { "roomtype_code", "DC" }, { "discount_price", 250m },
                    { "breakfast_num", 2 }, { "first_deposit", 400m }, { "start_price", 120m }, { "add_unit_time_price", 25m },
                    { "add_top_money", 240m }, { "last_mod_time", new DateTime(2020, 1, 2) }, { "remark", "r" }, { "hotel_code", "H1" }
                });
                PriceHost.MemberTypes.Add(new TUMemberType { TypeCode = "VIP", SystemDefault = "1" });
                PriceHost.MemberTypes.Add(new TUMemberType { TypeCode = "SK", SystemDefault = "0" });

                var vm = new RoomPriceViewModel(null);
                vm.Refresh("VIP");
                var list = vm.VipRoomPriceModelList;
                Assert.Equal(new[] { "BZ", "DC" }, list.Select(m => m.RoomTypeCode));

                // 没存的房型：会员价 180 起算，起步价一半，封顶与预收房费都是全价，Id 为空（新增）
                var bz = list[0];
                Assert.Equal(new object[] { "VIP", 180m, 90m, 30m, 180m, 180m, 0, null },
                    new object[] { bz.Code, bz.FullPrice, bz.StartPrice, bz.AddUnitTimePrice, bz.AddTopMoney, bz.AdvanceRoomFee, bz.BreakFastNum, bz.Id });

                var dc = list[1];
                Assert.Equal(new object[] { 250m, 120m, 25m, 240m, 400m, 9L, "H1", 2 },
                    new object[] { dc.FullPrice, dc.StartPrice, dc.AddUnitTimePrice, dc.AddTopMoney, dc.AdvanceRoomFee, dc.Id, dc.HotelCode, dc.BreakFastNum });

                // 散客类型（SystemDefault 为 "0"）默认取散客价；再刷新时旧行清掉
                PriceHost.SavedPrices.Clear();
                vm.Refresh("SK");
                Assert.Equal(new[] { 200m, 300m }, vm.VipRoomPriceModelList.Select(m => m.FullPrice));
            }
        }

        [Fact]
        public void Save_SendsTheWholeGridAndClosesOnlyOnSuccess()
        {
            using (var host = new LocalHost())
            {
                PriceHost.RoomTypes.AddRange(new[] { RoomType("BZ", 200, 180), RoomType("DC", 300, 260) });
                PriceHost.MemberTypes.Add(new TUMemberType { TypeCode = "VIP", SystemDefault = "1" });
                foreach (var reply in new[] { Constants.ERROR0, Constants.ERROR2, "1" }) PriceHost.Replies.Enqueue(reply);

                var vm = new RoomPriceViewModel(null);
                var closes = new List<string>();
                vm.NotfityViewEvent += (s, e) => closes.Add(e.DisPlayName);
                vm.Refresh("VIP");

                vm.SaveHandle();
                vm.SaveHandle();
                Assert.Empty(closes);
                vm.SaveHandle();
                Assert.Equal(new[] { "r" }, closes);
                Assert.Equal(new[] { Constants.ERROR0, Constants.ERROR2, Constants.SUCCESS }, host.Messages);

                // 没改过的默认行也发出去，作新增（Id 空），带会员类型编码
                var sent = PriceHost.Received[2];
                Assert.Equal(new[] { "BZ", "DC" }, sent.Select(p => p.RoomtypeCode));
                Assert.All(sent, p => { Assert.Null(p.Id); Assert.Equal("VIP", p.TypeCode); });
                Assert.Equal(new decimal?[] { 180m, 260m }, sent.Select(p => p.DiscountPrice));
            }
        }
    }
}
