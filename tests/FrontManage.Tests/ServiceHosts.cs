using System;
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;
using Xunit;

// 各测试在同一端口开宿主，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FrontManage.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1 开宿主（basicHttpBinding），每个契约一个端口</summary>
    internal static class LocalHost
    {
        static readonly Dictionary<string, int> Ports = new Dictionary<string, int>
        {
            { "IUSubjectionBusinessService", 18771 }, { "IUOperationService", 18772 },
        };

        // Mono 按配置里的契约名找类型：先试 Type.GetType，找不到再遍历已载入的程序集，
        // 遇到 027 里引用 WPF 的类型即抛 ReflectionTypeLoadException；这里先把契约名指到契约程序集
        static LocalHost()
        {
            AppDomain.CurrentDomain.TypeResolve += (s, e) =>
                e.Name.StartsWith("CY.Contracts.") ? typeof(CY.Contracts.User.IUOperationService).Assembly : null;
        }

        public static ServiceHost Open(Type service, Type contract, string path)
        {
            var host = new ServiceHost(service, new Uri("http://127.0.0.1:" + Ports[path] + "/"));
            host.AddServiceEndpoint(contract, new BasicHttpBinding(), path);
            host.Open();
            return host;
        }
    }

    /// <summary>本机宿主上的 IUSubjectionBusinessService：只实现用户所属营业点查询</summary>
    [ServiceContract(Name = "IUSubjectionBusinessService")]
    public interface IUSubjectionBusinessServiceHost
    {
        [OperationContract]
        List<YUSubjectionBusiness> SearchYUSubjectionBusinessForList(YUSubjectionBusiness business);
    }

    public class USubjectionBusinessServiceHost : IUSubjectionBusinessServiceHost
    {
        public static List<YUSubjectionBusiness> Reply = new List<YUSubjectionBusiness>();

        public List<YUSubjectionBusiness> SearchYUSubjectionBusinessForList(YUSubjectionBusiness business)
        {
            return Reply;
        }
    }

    /// <summary>本机宿主上的 IUOperationService：只实现操作日志分页查询，记下查询条件</summary>
    [ServiceContract(Name = "IUOperationService")]
    public interface IUOperationServiceHost
    {
        [OperationContract]
        Page<YUOperation> SearchOperationLogForList(YUOperation operation, PageUtil page);
    }

    public class UOperationServiceHost : IUOperationServiceHost
    {
        public static readonly List<YUOperation> Received = new List<YUOperation>();

        public Page<YUOperation> SearchOperationLogForList(YUOperation operation, PageUtil page)
        {
            lock (Received)
            {
                Received.Add(operation);
            }
            return new Page<YUOperation> { List = new List<YUOperation>(), pageUtil = page };
        }
    }
}
