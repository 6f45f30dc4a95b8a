using System;
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.User;
using MELREVIO.Server.Models.Hotel;
using Xunit;

// 各测试在同一端口开宿主、共用宿主的静态记录与登录用户，也改写同一份配置，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlmeroMain.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:19030 开宿主，MainHost 承担登录要调的各契约</summary>
    internal sealed class LocalHost : TestShared.LocalHostBase
    {
        // 共用宿主只把 MELREVIO.Server.Contracts.* 指到契约程序集；餐饮契约（CY.Contracts.*）在同一程序集（022）
        static LocalHost()
        {
            AppDomain.CurrentDomain.TypeResolve += (s, e) =>
                e.Name.StartsWith("CY.Contracts.") ? typeof(CY.Contracts.User.IYUUserService).Assembly : null;
        }

        public LocalHost() : base(typeof(MainHost), 19030,
            (typeof(IUserHost), "MELREVIO.Server/YUserService"),
            (typeof(ISiteHost), "IDBusinessSiteService"),
            (typeof(IHotelHost), "IHotelService"))
        {
            MainHost.Calls.Clear();
        }
    }

    [ServiceContract(Name = "IYUUserService")]
    public interface IUserHost
    {
        [OperationContract] List<UserLoginModel> SearchLoginUserForList(UserLoginModel thUserLogin);
        [OperationContract] UserLoginModel VerifySuccess(string sessionId, string loginName, string password, string hotelCode);
    }

    [ServiceContract(Name = "IDBusinessSiteService")]
    public interface ISiteHost
    {
        [OperationContract] List<HHotel> SearchHotelList(HHotel hotel);
    }

    [ServiceContract(Name = "IHotelService")]
    public interface IHotelHost
    {
        [OperationContract] THHotel GetHotelByRegisterCode(THHotel thHotel);
    }

    /// <summary>记下收到的调用；登录的答复由测试给定</summary>
    public class MainHost : IUserHost, ISiteHost, IHotelHost
    {
        public static readonly List<string> Calls = new List<string>();
        public static UserLoginModel Reply;

        public List<UserLoginModel> SearchLoginUserForList(UserLoginModel thUserLogin)
        {
            Calls.Add("users " + thUserLogin.Forbidden + "/" + thUserLogin.IsCy);
            return new List<UserLoginModel> { new UserLoginModel { UserId = "u01", HotelCode = "H01" } };
        }

        public UserLoginModel VerifySuccess(string sessionId, string loginName, string password, string hotelCode)
        {
            Calls.Add("login " + loginName + "/" + password + "/" + hotelCode);
            return Reply;
        }

        public List<HHotel> SearchHotelList(HHotel hotel)
        {
            Calls.Add("sites");
            return new List<HHotel> { new HHotel { HotelCode = "H01", Name = "中餐厅" } };
        }

        public THHotel GetHotelByRegisterCode(THHotel thHotel)
        {
            Calls.Add("hotel " + thHotel.HotelCode);
            return new THHotel { HotelCode = thHotel.HotelCode, VersionType = "TGV5" };
        }
    }
}
