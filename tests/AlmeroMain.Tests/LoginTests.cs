using System;
using System.Collections.Generic;
using System.Linq;
using ALMERO.Client.Main.ViewModel;
using ALMERO.Common;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.User;
using MELREVIO.Shared.UserCommon;
using Xunit;

namespace AlmeroMain.Tests
{
    /// <summary>
    /// 登录视图模型 LoginVM.Login 对本机宿主（127.0.0.1:19030）：成功登录记下用户、营业点与版本类型；注册码过期、试用过期、注册码无效
    /// 的答复打开软件注册窗口（测试换成计数）且不登录；站点数已达上限就此停下；试用期的答复照样登录。
    /// 试用期答复带酒店编码时先弹提示框（NotificationShow，WPF），Mono 下加载不了，故试用期的答复不带酒店编码
    /// </summary>
    public class LoginTests : IDisposable
    {
        private readonly LocalHost _host = new LocalHost();
        private readonly Action _showRegistered = LoginVM.ShowRegistered;
        private int _registeredOpened;

        public LoginTests()
        {
            LoginVM.ShowRegistered = () => _registeredOpened++;
        }

        public void Dispose()
        {
            LoginVM.ShowRegistered = _showRegistered;
            _host.Dispose();
        }

        private static UserLoginModel Answer(string userId, string result, string hotelCode = "H01")
        {
            return new UserLoginModel
            {
                Id = 7, UserId = userId, Name = "收银一", HotelCode = hotelCode, Result = result, SessionInvalidTime = 30,
                RolePerms = new List<RolePermAndPermissionModel> { new RolePermAndPermissionModel { PermCode = "CYTSQX0001" }, new RolePermAndPermissionModel { PermCode = "CYQTYY0002" } },
                BusinessSiteInfoList = new List<BusinessSiteInfoModel> { new BusinessSiteInfoModel { HotelCode = "H01", SiteCode = "S01", SiteName = "中餐厅", Name = "中餐厅", QlyHotelCode = "Q01" } },
            };
        }

        /// <summary>登录窗口：账号下拉框选中服务端列出的第一个用户、营业点取第一个，输入密码</summary>
        private static LoginVM Vm()
        {
            var vm = new LoginVM { Password = "123" };
            vm.SelectHUser = vm.HUsers.First();
            vm.SelectHHotel = vm.HotelList.First();
            return vm;
        }

        [Fact]
        public void SuccessLogsInWithTheSiteAndVersionTheServerNames()
        {
            MainHost.Reply = Answer("u01", Constants.SUCCESS);
            var vm = Vm();
            Assert.True(vm.Login(false));

            Assert.Equal(new[] { "users 0/1", "sites", "login u01/123/H01", "hotel H01" }, MainHost.Calls);
            Assert.Equal("u01", User.GetUser().UserId);
            Assert.Equal("S01", User.GetSiteCode().SiteCode);
            var stock = StockUsers.GetStockUser();
            Assert.Equal(new[] { "u01", "S01", "中餐厅" }, new[] { stock.UserId, stock.SiteCode, stock.HotelName });
            Assert.Equal(new[] { "CYTSQX0001" }, stock.RolePerms);
            Assert.Equal("TGV5", StockUsers.GetVersionType());
            Assert.Equal(0, _registeredOpened);
        }

        [Fact]
        public void RegistrationAnswersOpenTheRegistrationWindowAndDoNotLogIn()
        {
            foreach (var answer in new[] { Constants.ERROR1, Constants.ERROR11, "注册码无效，请联系软件供应商！" })
            {
                MainHost.Reply = Answer("u02", answer);
                var vm = Vm();
                Assert.False(vm.Login(false));
                Assert.Equal(answer, vm.ErrorTip);
            }
            Assert.Equal(3, _registeredOpened);
            Assert.NotEqual("u02", User.GetUser().UserId);
        }

        [Fact]
        public void SiteLimitOrNoUserStopsTheLogin()
        {
            MainHost.Reply = Answer("u03", Constants.ERROR14);
            var vm = Vm();
            Assert.False(vm.Login(false));
            Assert.Equal(Constants.ERROR14, vm.ErrorTip);
            Assert.DoesNotContain(MainHost.Calls, c => c.StartsWith("hotel"));

            MainHost.Reply = null;
            Assert.False(vm.Login(false));
            Assert.Equal(Constants.UIDANDPWD, vm.ErrorTip);

            vm.SelectHUser = null;
            Assert.False(vm.Login(false));
            Assert.Equal("此用户不存在!", vm.ErrorTip);
            Assert.Equal(0, _registeredOpened);
            Assert.NotEqual("u03", StockUsers.GetStockUser().UserId);
        }

        [Fact]
        public void TrialAnswerLogsInAndRecordsTheStockUser()
        {
            MainHost.Reply = Answer("u04", Constants.ERROR13 + "2027-03-31", "");
            var vm = Vm();
            Assert.True(vm.Login(false));
            Assert.Equal(Constants.ERROR13 + "2027-03-31", vm.ErrorTip);
            Assert.Equal("u04", StockUsers.GetStockUser().UserId);
            Assert.Equal(0, _registeredOpened);
        }
    }
}
