/*
 * Exercises the chain-management view models against the local host, with a logged-in user of
 * chain L1. The hotel list loads that chain's hotels on construction and keeps them when a null
 * LinkModel message arrives. The add-hotel window's save command waits for a phone number, joins
 * it to the area code, reports the host's reply and locks after a success. Login runs before each
 * host opens because the chain code the view models send comes from that user.
 */
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using LinkManagement.ViewModel;
using MELREVIO.Server.Models.Hotel;
using Model.LinkModels;
using Xunit;

namespace LinkManagement.Tests
{
    /// <summary>046 门店管理：门店列表与新门店的保存，经视图模型对本机宿主的真实调用</summary>
    public class HotelTests
    {
        /// <summary>
        /// Sets chain L1 with an empty hotel list as the current user; the hotel search sends this
        /// code and a new hotel inherits it.
        /// </summary>
        private static void Login()
        {
            Common.User.SetUser(new Model.HUser { LinkCode = "L1", HHotels = new List<THHotel>() });
        }

        [Fact]
        public void HotelList_LoadsTheChainsHotelsWhenOpened_KeepsThemWhenANullLinkModelIsForwarded()
        {
            Login();
            using (new LocalHost())
            {
                HotelHost.Hotels.Add(new THHotel { HotelCode = "H1", Name = "一店", LinkCode = "L1" });
                var vm = new LS_HotelMt_ViewModel(null, null);
                // Construction alone triggers the search by chain code.
                Assert.Equal("L1", HotelHost.Last<string>("SearchHotelsWidthLinkCode"));
                Assert.Equal(new[] { "一店" }, vm.LinkModel.Hotels.Select(h => h.name));

                // 040 打开酒店管理模块时转发它手里的 LinkModel，没人发过时是 null
                Messenger.Default.Send<LinkModel, LS_HotelMt_ViewModel>(null);
                // A null forwarded model leaves the loaded list in place instead of clearing it.
                Assert.Equal("H1", vm.LinkModel.Hotels.Single().hotel_code);
            }
        }

        [Fact]
        public void HotelSave_NewHotelTakesTheChainsLinkAndThePhoneAsAreaDashNumber_OnceOnly()
        {
            Login();
            using (var host = new LocalHost())
            {
                HotelHost.Hotels.Add(new THHotel { HotelCode = "H1", Name = "一店", LinkCode = "L1", VersionType = "连锁版", Tel = "0571-1" });
                bool closed = false;
                var vm = new LS_AddHotelInfo_ViewModel("");
                vm.ShowWindowAgain += (s, e) => closed = true;
                Assert.Equal(4, vm.AreaLength);
                vm.AddHotel.Name = "二店";
                vm.AddHotel.Linkman = "张三";
                vm.AreaCode = "0571";
                // Name, contact and area code are not enough: save stays disabled until a phone
                // number is set.
                Assert.False(vm.SaveCommand.CanExecute(null));
                vm.TellPhone = "88886666";
                Assert.True(vm.SaveCommand.CanExecute(null));

                vm.SaveCommand.Execute(null);
                var saved = HotelHost.Last<THHotel>("UpdateorAddHHotel");
                // Area code and phone are joined with a dash, so "0571" and "88886666" give
                // "0571-88886666"; HotelCode goes out as an empty string.
                Assert.Equal("0571-88886666", saved.Tel);
                Assert.Equal("二店", saved.Name);
                Assert.Equal("张三", saved.Linkman);
                Assert.Equal("L1", saved.LinkCode);
                Assert.Equal("", saved.HotelCode);
                Assert.Equal("保存成功", host.Messages.Last());
                Assert.True(closed);
                // 保存过的窗口不能再提交
                Assert.False(vm.SaveCommand.CanExecute(null));

                // A second window, with the host answering "已存在", shows the duplicate message;
                // that refused request still reaches the host.
                HotelHost.Reply = "已存在";
                HotelHost.LengthArea = "1";
                vm = new LS_AddHotelInfo_ViewModel("");
                // AreaLength changes from 4 to 6 only because the host's LengthArea reply changed
                // before construction.
                Assert.Equal(6, vm.AreaLength);
                vm.AddHotel.Name = "一店";
                vm.AreaCode = "0571";
                vm.TellPhone = "1";
                vm.SaveCommand.Execute(null);
                Assert.Equal("酒店已存在", host.Messages.Last());

                // 标志图片过大不存
                vm = new LS_AddHotelInfo_ViewModel("");
                vm.AddHotel.Name = "三店";
                vm.AreaCode = "0571";
                vm.TellPhone = "2";
                vm.HotelLogo = new byte[52251];
                vm.SaveCommand.Execute(null);
                // The count stays 2, from the first save plus the refused one: a 52251-byte logo
                // stops the save before any request is sent.
                Assert.Equal(2, HotelHost.Count("UpdateorAddHHotel"));
            }
        }

        [Fact]
        public void AddHotel_OpensWhenTheHotelSearchFindsNone()
        {
            Login();
            using (new LocalHost())
            {
                var vm = new LS_AddHotelInfo_ViewModel("");
                // With no hotels on the host, the window opens for a new hotel with a null
                // HotelCode.
                Assert.Null(vm.AddHotel.HotelCode);
            }
        }

        [Fact]
        public void HotelSave_RefusedAsExisting_CanBeSavedOnceTheNameIsFixed()
        {
            Login();
            using (var host = new LocalHost())
            {
                HotelHost.Hotels.Add(new THHotel { HotelCode = "H1", Name = "一店", LinkCode = "L1", Tel = "0571-1" });
                HotelHost.Reply = "已存在";
                var vm = new LS_AddHotelInfo_ViewModel("");
                vm.AddHotel.Name = "一店";
                vm.AreaCode = "0571";
                vm.TellPhone = "2";
                vm.SaveCommand.Execute(null);
                Assert.Equal("酒店已存在", host.Messages.Last());

                HotelHost.Reply = "成功";
                vm.AddHotel.Name = "二店";
                // A refusal does not lock the window: after a rename, save is enabled again and
                // the next request carries the new name.
                Assert.True(vm.SaveCommand.CanExecute(null));
                vm.SaveCommand.Execute(null);
                Assert.Equal("二店", HotelHost.Last<THHotel>("UpdateorAddHHotel").Name);
                Assert.Equal("保存成功", host.Messages.Last());
            }
        }
    }
}
