using System;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.ApiPolice;
using Xunit;

// 各测试在同一端口开宿主，也共用宿主的静态记录，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CheckIn.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:18731 开宿主（basicHttpBinding），每个契约一个终结点</summary>
    internal static class LocalHost
    {
        // Mono 的 WCF 按配置里的契约名找类型：Type.GetType 找不到时遍历已载入程序集的全部类型，
        // 遇到 CheckIn 里引用 WPF 的类型即抛 ReflectionTypeLoadException；这里先把契约名指到契约程序集
        static LocalHost()
        {
            AppDomain.CurrentDomain.TypeResolve += (s, e) =>
                e.Name.StartsWith("MELREVIO.Server.Contracts.") ? typeof(MELREVIO.Server.Contracts.Hotel.ISysConstantService).Assembly : null;
        }

        public static ServiceHost Open()
        {
            CheckInHost.Reset();
            var host = new ServiceHost(typeof(CheckInHost), new Uri("http://127.0.0.1:18731/"));
            host.AddServiceEndpoint(typeof(ISysConstantHost), new BasicHttpBinding(), "ISysConstantService");
            host.AddServiceEndpoint(typeof(IPoliceHost), new BasicHttpBinding(), "IPoliceService");
            host.AddServiceEndpoint(typeof(ITogetherHost), new BasicHttpBinding(), "IUTogtherService");
            host.Open();
            return host;
        }
    }

    [ServiceContract(Name = "ISysConstantService")]
    public interface ISysConstantHost
    {
        [OperationContract] List<THSysConstant> SearchHSysConstants(THSysConstant hSys);
    }

    [ServiceContract(Name = "IPoliceService")]
    public interface IPoliceHost
    {
        [OperationContract] string GetHaveconfigName(string hotelcode);
        [OperationContract] ApiPoliceType Getconfig(string policetype, string hotelcode);
    }

    [ServiceContract(Name = "IUTogtherService")]
    public interface ITogetherHost
    {
        [OperationContract] bool UpdateAndSaveUTogether(List<TUTogether> uTogethers, string roomCode);
    }

    /// <summary>
    /// 本机宿主：证件类型常量（身份证 11、护照 93），本店未配公安接口；同来住保存按预设的结果回答并记下收到的行
    /// </summary>
    public class CheckInHost : ISysConstantHost, IPoliceHost, ITogetherHost
    {
        public static List<TUTogether> SavedRows;
        public static string SavedRoomCode;
        public static bool SaveReply;

        public static void Reset()
        {
            SavedRows = null;
            SavedRoomCode = null;
            SaveReply = true;
        }

        public List<THSysConstant> SearchHSysConstants(THSysConstant hSys) => hSys.Type == "ZJ"
            ? new List<THSysConstant> { new THSysConstant { Name = "身份证", SecondValue = "11" }, new THSysConstant { Name = "护照", SecondValue = "93" } }
            : new List<THSysConstant>();

        public string GetHaveconfigName(string hotelcode) => null;
        public ApiPoliceType Getconfig(string policetype, string hotelcode) => null;

        public bool UpdateAndSaveUTogether(List<TUTogether> uTogethers, string roomCode)
        {
            SavedRows = uTogethers;
            SavedRoomCode = roomCode;
            return SaveReply;
        }
    }
}
