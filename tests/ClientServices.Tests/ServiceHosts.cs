using System;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.User;
using Xunit;

// 各测试在同一端口开宿主，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClientServices.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:18741 开宿主（basicHttpBinding）</summary>
    internal sealed class LocalHost : TestShared.LocalHostBase
    {
        /// <summary>
        /// Passes one (contract, path) pair to the shared base together with the fixed port.
        /// </summary>
        private LocalHost(Type service, Type contract, string path) : base(service, 18741, (contract, path)) { }

        public static LocalHost Open(Type service, Type contract, string path) => new LocalHost(service, contract, path);
    }

    /// <summary>本机宿主上的 IUHistoryOrderService，只实现按电话查客史订单</summary>
    [ServiceContract(Name = "IUHistoryOrderService")]
    public interface IUHistoryOrderServiceHost
    {
        [OperationContract]
        List<TUHistoryOrderByPhone> SearchUHistoryOrderByPhone(TUHistoryOrderByPhone uHistoryOrder);
    }

    public class UHistoryOrderServiceHost : IUHistoryOrderServiceHost
    {
        /// <summary>
        /// This list is shared by all instances, so a test sets it before calling the client.
        /// </summary>
        public static List<TUHistoryOrderByPhone> Reply = new List<TUHistoryOrderByPhone>();

        /// <summary>
        /// Ignores the query and returns Reply unchanged.
        /// </summary>
        public List<TUHistoryOrderByPhone> SearchUHistoryOrderByPhone(TUHistoryOrderByPhone uHistoryOrder)
        {
            return Reply;
        }
    }
}
