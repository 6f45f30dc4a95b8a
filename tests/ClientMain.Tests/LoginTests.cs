using System;
using System.Collections.Generic;
using System.ServiceModel;
using Common;
using MELREVIO.Client.Main.ViewModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.UserCommon;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClientMain.Tests
{
    /// <summary>本机宿主上的 IUUserService（契约名同客户端契约），只实现账号密码登录，答复由测试给定</summary>
    [ServiceContract(Name = "IUUserService")]
    public interface IUUserServiceHost
    {
        [OperationContract]
        THUser VerifySuccess(string sessionId, string loginName, string password);
    }

    public class UUserServiceHost : IUUserServiceHost
    {
        public static THUser Reply;
        public static string LastLoginName;
        public static string LastPassword;

        public THUser VerifySuccess(string sessionId, string loginName, string password)
        {
            LastLoginName = loginName;
            LastPassword = password;
            return Reply;
        }
    }

    /// <summary>按 App.config 的客户端地址在 127.0.0.1:18752 开宿主</summary>
    internal sealed class LoginHost : TestShared.LocalHostBase
    {
        public LoginHost() : base(typeof(UUserServiceHost), 18752, (typeof(IUUserServiceHost), "IUUserService"))
        {
        }
    }

    /// <summary>
    /// 登录视图模型：不是"成功"或试用期提示的答复不登录；注册码过期、非法、无效与试用过期打开软件注册窗口。
    /// 登录成功与试用期的一支经 019 User.ConverthUser 深拷贝用户（029 的 ObjectExtensions.Copy 比较 WPF 的 BitmapImage 类型，Mono 没有），故不在这里测
    /// </summary>
    public class LoginTests : IDisposable
    {
        private readonly LoginHost _host = new LoginHost();
        private readonly Action _showRegistered = LoginVm.ShowRegistered;
        private int _registeredOpened;

        public LoginTests()
        {
            LoginVm.ShowRegistered = () => _registeredOpened++;
        }

        public void Dispose()
        {
            LoginVm.ShowRegistered = _showRegistered;
            _host.Dispose();
        }

        private static THUser Answer(string result)
        {
            return new THUser
            {
                UserId = "u01", Name = "前台一", Result = result, IsLink = 0, SessionInvalidTime = 30,
                RolePerms = new List<THRolePerm>(), HHotels = new List<THHotel>(), HLinks = new List<THLink>()
            };
        }

        private static LoginVm Vm()
        {
            return new LoginVm(new THUser { UserId = " u01 " }, false) { Password = "123" };
        }

        [Fact]
        public void RegistrationAnswersOpenTheRegistrationWindowAndDoNotLogIn()
        {
            foreach (var answer in new[] { Constants.ERROR1, Constants.ERROR10, Constants.ERROR11, Constants.ERROR12 })
            {
                UUserServiceHost.Reply = Answer(answer);
                var vm = Vm();
                Assert.False(vm.Login(string.Empty, false));
                Assert.Equal(answer, vm.ErrorTip);
                Assert.Equal("u01", UUserServiceHost.LastLoginName);
                Assert.Equal("123", UUserServiceHost.LastPassword);
            }
            Assert.Equal(4, _registeredOpened);
            Assert.NotEqual("u01", StockUsers.GetStockUser().UserId);
        }

        [Fact]
        public void OtherAnswersOrNoUserDoNotLogIn()
        {
            UUserServiceHost.Reply = Answer(Constants.ERROR14);
            var vm = Vm();
            Assert.False(vm.Login(string.Empty, false));
            Assert.Equal(Constants.ERROR14, vm.ErrorTip);

            UUserServiceHost.Reply = null;
            Assert.False(vm.Login(string.Empty, false));
            Assert.Equal(Constants.UIDANDPWD, vm.ErrorTip);
            Assert.Equal(0, _registeredOpened);
        }
    }
}
