/*
 * Checks that saving stored goods sends one record to the local host. The record holds the picked
 * guest's name, mobile, order and room, the logged-in hotel and operator, and the type code chosen
 * by the left-goods flag.
 */
using System.Collections;
using System.Collections.Generic;
using GuestInformation.ViewModel;
using MELREVIO.Server.Models.Hotel;
using Model;
using Xunit;

namespace GuestInformation.Tests
{
    /// <summary>039 物品存储（StoreGuestGoods 窗口，StoreGuestGoodsVM）经本机宿主</summary>
    public class StoreGuestGoodsTests
    {
        /// <summary>
        /// 新建的存放记录带本店与操作员；选中的客人（选客窗口返回的行）填入；勾“遗留物品”后“保存”把记录发去，提示成功
        /// </summary>
        [Fact]
        public void StoreGoods_SavesTheChosenGuestsLeftGoodsForTheHotel()
        {
            // Set before the view model and host are built, so the new record can take hotel H001
            // and operator U07 as the asserts expect.
            Common.User.SetUser(new HUser { UserId = "U07", HotelCode = "H001", HHotels = new List<THHotel>() });
            using (var host = new LocalHost())
            {
                var vm = new StoreGuestGoodsVM();
                vm.Init();
                // The keys are those of a row from the guest-pick window. Name, mobile, order
                // number and room number come out on the saved record.
                vm.GetGuestInfo(new Hashtable { ["name"] = "张三", ["mobile"] = "13800000000", ["order_no"] = "D001", ["room_no"] = "8101" });
                vm.IsLeftGoods = true;

                Assert.True(vm.SaveGoodsInfo());
                var stored = Assert.Single(GuestHost.StoredGoods);
                Assert.Equal(("张三", "13800000000", "D001", "8101"), (stored.GuestName, stored.Mobile, stored.OrderNo, stored.RoomNo));
                // WPLX-YL is the goods type expected once IsLeftGoods is set.
                Assert.Equal(("WPLX-YL", "H001", "U07"), (stored.GoogsType, stored.HotelCode, stored.StoreOperator));
                Assert.Equal(new[] { Common.Constants.SUCCESS }, host.Messages);
            }
        }
    }
}
