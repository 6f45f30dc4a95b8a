using System;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.User;
using Xunit;

// 各测试共用登录用户这一静态量，宿主占固定端口，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DestineManagement.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:18860 开宿主（basicHttpBinding）</summary>
    internal static class LocalHost
    {
        // Mono 的 WCF 按配置里的契约名找类型：Type.GetType 找不到时遍历已载入程序集的全部类型，
        // 遇到 DestineManagement 里引用 WPF 的类型即抛 ReflectionTypeLoadException；这里先把契约名指到契约程序集
        static LocalHost()
        {
            AppDomain.CurrentDomain.TypeResolve += (s, e) =>
                e.Name.StartsWith("MELREVIO.Server.Contracts.") ? typeof(MELREVIO.Server.Contracts.User.IUnitMediService).Assembly : null;
        }

        public static ServiceHost Open()
        {
            var host = new ServiceHost(typeof(DestineHost), new Uri("http://127.0.0.1:18860/"));
            host.AddServiceEndpoint(typeof(IUnitMediHost), new BasicHttpBinding(), "IUnitMediService");
            host.Open();
            return host;
        }
    }

    [ServiceContract(Name = "IUnitMediService")]
    public interface IUnitMediHost
    {
        [OperationContract] List<TUProtocolUnit> LS_SearchUProtocolUnit(TUProtocolUnit uProtocolUnit);
    }

    /// <summary>本机宿主：协议单位按档案号回两条同号的记录</summary>
    public class DestineHost : IUnitMediHost
    {
        public List<TUProtocolUnit> LS_SearchUProtocolUnit(TUProtocolUnit uProtocolUnit) => new List<TUProtocolUnit>
        {
            new TUProtocolUnit { ArchivesNo = uProtocolUnit.ArchivesNo, Name = "旧名", Linkman = "甲", Mobile = "1" },
            new TUProtocolUnit { ArchivesNo = uProtocolUnit.ArchivesNo, Name = "星光公司", Linkman = "王五", Mobile = "139" }
        };
    }
}
