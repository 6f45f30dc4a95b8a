using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using LinkManagement.ViewModel;
using MELREVIO.Server.Models.Hotel;
using Model.LinkModels;
using Xunit;

namespace LinkManagement.Tests
{
    /// <summary>046 门店管理：门店列表、门店信息的保存与门店注册，经视图模型对本机宿主的真实调用</summary>
    public class HotelTests
    {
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
                Assert.Equal("L1", HotelHost.Last<string>("SearchHotelsWidthLinkCode"));
                Assert.Equal(new[] { "一店" }, vm.LinkModel.Hotels.Select(h => h.name));

                // 040 打开酒店管理模块时转发它手里的 LinkModel，没人发过时是 null
                Messenger.Default.Send<LinkModel, LS_HotelMt_ViewModel>(null);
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
                Assert.False(vm.SaveCommand.CanExecute(null));
                vm.TellPhone = "88886666";
                Assert.True(vm.SaveCommand.CanExecute(null));

                vm.SaveCommand.Execute(null);
                var saved = HotelHost.Last<THHotel>("UpdateorAddHHotel");
                Assert.Equal("0571-88886666", saved.Tel);
                Assert.Equal("二店", saved.Name);
                Assert.Equal("张三", saved.Linkman);
                Assert.Equal("L1", saved.LinkCode);
                Assert.Equal("", saved.HotelCode);
                Assert.Equal("保存成功", host.Messages.Last());
                Assert.True(closed);
                // 保存过的窗口不能再提交
                Assert.False(vm.SaveCommand.CanExecute(null));

                HotelHost.Reply = "已存在";
                HotelHost.LengthArea = "1";
                vm = new LS_AddHotelInfo_ViewModel("");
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
                Assert.Equal(2, HotelHost.Count("UpdateorAddHHotel"));
            }
        }

        [Fact]
        public void Registration_SendsTheEnteredCodeWithTheHotel_RefusesAnEmptyCode_ShowsTheServersAnswer()
        {
            Login();
            using (var host = new LocalHost())
            {
                // 构造时的载入（init）出错时用 WPF 的 MessageBox，整个方法在 Mono 下编译不了：这里跳过构造，
                // 照 init 给出所载门店与拆开的电话，测“注册”这一步
                var vm = (LS_Registered_ViewModel)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(LS_Registered_ViewModel));
                vm.AddHotel = new THHotel { HotelCode = "H3", Name = "三店", Tel = "021-5555" };
                vm.Areacode = "021";
                vm.Tellphone = "5555";
                bool closed = false;
                vm.ShowWindowAgain += (s, e) => closed = true;

                vm.RegisteredCommand.Execute(null);
                Assert.Equal("注册码不能为空，请重新输入", host.Messages.Last());
                Assert.Equal(0, HotelHost.Count("HotelRegisterCodes"));

                vm.AddHotel.Name = " 三店 ";
                vm.Tellphone = "6666";
                vm.AddHotel.RegCode = "ABCD-1234";
                HotelHost.Reply = "注册码已过期";
                vm.RegisteredCommand.Execute(null);
                var sent = HotelHost.Last<THHotel>("HotelRegisterCodes");
                Assert.Equal("ABCD-1234", sent.RegCode);
                Assert.Equal("三店", sent.Name);
                Assert.Equal("021-6666", sent.Tel);
                Assert.Equal("H3", sent.HotelCode);
                Assert.Equal("注册码已过期", host.Messages.Last());
                Assert.False(closed);

                HotelHost.Reply = "成功";
                vm.RegisteredCommand.Execute(null);
                Assert.Equal("恭喜您注册成功", host.Messages.Last());
                Assert.True(closed);

                vm.Areacode = " ";
                Assert.False(vm.RegisteredCommand.CanExecute(null));
            }
        }
    }
}
