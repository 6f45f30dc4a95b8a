using System;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.ApiPolice;
using MELREVIO.Server.NewModel.Common;
using Xunit;

// 各测试在同一端口开宿主，也共用登录用户这一静态量，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Backstage.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:18771 开宿主（basicHttpBinding）</summary>
    internal static class LocalHost
    {
        // Mono 的 WCF 按配置里的契约名找类型：Type.GetType 找不到时遍历已载入程序集的全部类型，
        // 遇到 Backstage 里引用 WPF 的类型即抛 ReflectionTypeLoadException；这里先把契约名指到契约程序集
        static LocalHost()
        {
            AppDomain.CurrentDomain.TypeResolve += (s, e) =>
                e.Name.StartsWith("MELREVIO.Server.Contracts.") ? typeof(MELREVIO.Server.Contracts.Hotel.IHotelService).Assembly : null;
        }

        public static ServiceHost Open(Type service, params (Type contract, string path)[] endpoints)
        {
            // Mono 下同一基址只能由一个宿主监听，故几个契约由同一宿主的几个终结点承担
            var host = new ServiceHost(service, new Uri("http://127.0.0.1:18771/"));
            foreach (var e in endpoints)
                host.AddServiceEndpoint(e.contract, new BasicHttpBinding(), e.path);
            host.Open();
            return host;
        }
    }

    /// <summary>本机宿主上的 IHSettlementService，只实现保存支付方式：记下收到的行，按序回预设的结果</summary>
    [ServiceContract(Name = "IHSettlementService")]
    public interface ISettlementHost
    {
        [OperationContract]
        string UpdateorAddHSettlement(THSettlement hSettlement);
    }

    public class SettlementHost : ISettlementHost
    {
        public static readonly List<THSettlement> Received = new List<THSettlement>();
        public static readonly Queue<string> Replies = new Queue<string>();

        public string UpdateorAddHSettlement(THSettlement hSettlement)
        {
            Received.Add(hSettlement);
            return Replies.Dequeue();
        }
    }

    /// <summary>本机宿主上的 IHotelService，只实现第三方对接设置页载入时所调的各项查询</summary>
    [ServiceContract(Name = "IHotelService")]
    public interface IThirdConfigHost
    {
        [OperationContract] GuestSystem GetGuestIsReboot(GuestSystem apt);
        [OperationContract] IpadSystem GetIpadIsReboot(IpadSystem apt);
        [OperationContract] ItvSystem GetItvIsReboot(ItvSystem apt);
        [OperationContract] NaviGationSystem GetNavigationSystem(NaviGationSystem navigationsystem);
        [OperationContract] LockMobileSystemByMeiTuan getApiLockMobileSystemByMeiTuan(LockMobileSystem apts);
        [OperationContract] XiezhuSystem GetApiXiezhuSystem(XiezhuSystem apt);
        [OperationContract] ESignSystem GetApiESignSystem(ESignSystem apt);
        [OperationContract] FinancialSeting GetApiFinancialSeting(FinancialSeting apt);
        [OperationContract] ParkSeting GetApiParkSeting(ParkSeting apt);
    }

    public class ThirdConfigHost : IThirdConfigHost, IPoliceHost
    {
        public static FinancialSeting Financial = new FinancialSeting();
        public static ParkSeting Park = new ParkSeting();
        public static string ParkAskedFor;

        public GuestSystem GetGuestIsReboot(GuestSystem apt) => new GuestSystem();
        public IpadSystem GetIpadIsReboot(IpadSystem apt) => new IpadSystem();
        public ItvSystem GetItvIsReboot(ItvSystem apt) => new ItvSystem();
        public NaviGationSystem GetNavigationSystem(NaviGationSystem navigationsystem) => new NaviGationSystem();
        public LockMobileSystemByMeiTuan getApiLockMobileSystemByMeiTuan(LockMobileSystem apts) => new LockMobileSystemByMeiTuan();
        public XiezhuSystem GetApiXiezhuSystem(XiezhuSystem apt) => new XiezhuSystem();
        public ESignSystem GetApiESignSystem(ESignSystem apt) => new ESignSystem();
        public FinancialSeting GetApiFinancialSeting(FinancialSeting apt) => Financial;

        public ParkSeting GetApiParkSeting(ParkSeting apt)
        {
            ParkAskedFor = apt.HotelCode;
            return Park;
        }

        public List<string> GetGongAnTypes() => new List<string>();
        public string GetHaveconfigName(string hotelcode) => null;
        public ApiPoliceType Getconfig(string policetype, string hotelcode) => new ApiPoliceType();
    }

    /// <summary>本机宿主上的 IPoliceService（由 ThirdConfigHost 实现）：公安类型列表为空、本店未配置</summary>
    [ServiceContract(Name = "IPoliceService")]
    public interface IPoliceHost
    {
        [OperationContract] List<string> GetGongAnTypes();
        [OperationContract] string GetHaveconfigName(string hotelcode);
        [OperationContract] ApiPoliceType Getconfig(string policetype, string hotelcode);
    }
}
