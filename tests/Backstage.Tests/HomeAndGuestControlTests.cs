using System.Collections.Generic;
using Backstage.ViewModel;
using MELREVIO.Server.Models.Hotel;
using Model;
using Xunit;

namespace Backstage.Tests
{
    /// <summary>后台首页按本店版本显隐菜单组；品为道客控按存下的空调模式名选中模式</summary>
    public class HomeAndGuestControlTests
    {
        private static BackGroundHomePageVM HomeFor(string edition)
        {
            Common.User.SetUser(new HUser { HotelCode = "H001", HHotels = new List<THHotel> { new THHotel { VersionType = edition } } });
            return new BackGroundHomePageVM();
        }

        [Fact]
        public void HomePage_MenusFollowTheEdition()
        {
            // 单机版：无会员、单位菜单，会员一去基础营销也去，高级营销两项也去
            var g = HomeFor("G");
            Assert.False(g.Hy);
            Assert.False(g.Dw);
            Assert.False(g.BaseMarketing);
            Assert.False(g.SJGZ);
            Assert.False(g.HyJFHD);
            Assert.True(g.Jd);
            Assert.True(g.Zffs);

            // 视窗 V 版：会员与基础营销留着，高级营销两项去掉
            var v = HomeFor("V");
            Assert.True(v.Hy);
            Assert.True(v.BaseMarketing);
            Assert.False(v.SJGZ);
            Assert.False(v.HyJFHD);
        }

        [Fact]
        public void PingWeiDao_StoredAirModeIsSelectedAndUnknownFallsBackToAuto()
        {
            Assert.Equal("2", new GuestControlSystemByPingWeiDaoViewModel("127.0.0.1", "r", "制热", "80").SelectAir.Code);
            Assert.Equal("1", new GuestControlSystemByPingWeiDaoViewModel("127.0.0.1", "r", "制冷", "80").SelectAir.Code);
            Assert.Equal("自动", new GuestControlSystemByPingWeiDaoViewModel("127.0.0.1", "r", null, "80").SelectAir.Name);
        }
    }
}
