using System;
using System.Collections.Generic;
using System.ServiceModel;
using Common;
using MELREVIO.Client.Main.ViewModel;
using MELREVIO.Server.Models.Hotel;
using Xunit;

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

        public THUser VerifySuccess(string sessionId, string loginName, string password)
        {
            LastLoginName = loginName;
            return Reply;
        }
    }

    /// <summary>
    /// 登录视图模型：不是"成功"或试用期提示的答复不登录。登录成功的一支经 019 User.ConverthUser 深拷贝用户，
    /// 拷贝时碰到 WPF 类型（Mono 没有），故不在这里测
    /// </summary>
    public class LoginTests : IDisposable
    {
        private readonly ServiceHost _host;

        public LoginTests()
        {
            _host = new ServiceHost(typeof(UUserServiceHost), new Uri("http://127.0.0.1:18752/"));
            _host.AddServiceEndpoint(typeof(IUUserServiceHost), new BasicHttpBinding(), "IUUserService");
            _host.Open();
            // Mono 为一个契约建 ChannelFactory 时遍历已载入程序集的类型，040 与 019 的程序集引用 WPF（Mono 没有），
            // 要抛几回 ReflectionTypeLoadException 才建得成，之后不再遍历：先载入它们，再建到成为止
            Assert.NotNull(typeof(LoginVm).BaseType);
            for (var i = 0; i < 10; i++)
            {
                try { new ChannelFactory<MELREVIO.Server.Contracts.User.IUUserService>("IUUserService"); break; }
                catch (System.Reflection.ReflectionTypeLoadException) { }
            }
        }

        public void Dispose()
        {
            _host.Close();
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
        public void OtherAnswersOrNoUserDoNotLogIn()
        {
            UUserServiceHost.Reply = Answer(Constants.ERROR14);
            var vm = Vm();
            Assert.False(vm.Login(string.Empty, false));
            Assert.Equal(Constants.ERROR14, vm.ErrorTip);

            UUserServiceHost.Reply = null;
            Assert.False(vm.Login(string.Empty, false));
            Assert.Equal(Constants.UIDANDPWD, vm.ErrorTip);
        }
    }
}
