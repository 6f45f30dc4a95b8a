/*
 * Base for each test project's local WCF host. The constructor opens a ServiceHost for one service
 * class, with one basicHttpBinding endpoint per contract, and swaps in a handler that collects
 * messages. Dispose puts the old handler back and closes the host, so tests wrap it in using.
 * WaitUntil lets tests wait on background loads.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
using Common.Event;
using Xunit;

namespace TestShared
{
    /// <summary>
    /// 几个测试项目共用：按 App.config 的客户端地址在 127.0.0.1 的给定端口开宿主（basicHttpBinding），一个服务类承担各契约，
    /// 每个契约一个终结点；宿主开着时收下 CustomShowMessage 的提示消息，关闭时还原
    /// </summary>
    internal abstract class LocalHostBase : IDisposable
    {
        // Mono 的 WCF 按配置里的契约名找类型：Type.GetType 找不到时遍历已载入程序集的全部类型，
        // 遇到引用 WPF 的类型即抛 ReflectionTypeLoadException；这里先把契约名指到契约程序集（022，各契约都在其中）
        static LocalHostBase()
        {
            // Returning null for a name the contract assembly lacks leaves that name unresolved by
            // this handler.
            AppDomain.CurrentDomain.TypeResolve += (s, e) =>
            {
                var contracts = typeof(MELREVIO.Server.Contracts.Hotel.IHotelService).Assembly;
                return contracts.GetType(e.Name) != null ? contracts : null;
            };
        }

        private readonly ServiceHost host;
        private readonly EventHandler<EventHandlerArgs> oldShowMessage;

        /// <summary>提示消息（CustomShowMessage.ShowMessage 收到的）</summary>
        public readonly List<string> Messages = new List<string>();

        protected LocalHostBase(Type service, int port, params (Type contract, string path)[] endpoints)
        {
            // The base address plus each relative path gives the endpoint address the client
            // configuration must point at.
            host = new ServiceHost(service, new Uri("http://127.0.0.1:" + port + "/"));
            foreach (var e in endpoints)
                host.AddServiceEndpoint(e.contract, new BasicHttpBinding(), e.path);
            // 服务端异常的原文随出错答复送回客户端
            host.Description.Behaviors.Find<System.ServiceModel.Description.ServiceDebugBehavior>().IncludeExceptionDetailInFaults = true;
            host.Open();
            // The old handler is kept so Dispose can restore it. The new one locks Messages
            // because messages may come from background threads.
            oldShowMessage = CustomShowMessage.ShowMessage;
            CustomShowMessage.ShowMessage = (s, e) => { lock (Messages) Messages.Add(e.Message); };
        }

        public void Dispose()
        {
            // The handler is restored before the host closes, so later code does not keep writing
            // into this instance's list.
            CustomShowMessage.ShowMessage = oldShowMessage;
            host.Close();
        }

        /// <summary>等后台线程的查询（AsyncLoadData）做完</summary>
        public static void WaitUntil(Func<bool> done)
        {
            // Checks the condition every 20 ms and fails the test once 20 seconds pass. If the
            // condition is already true, it returns without sleeping.
            var until = DateTime.Now.AddSeconds(20);
            while (!done())
            {
                Assert.True(DateTime.Now < until, "timed out");
                Thread.Sleep(20);
            }
        }
    }
}
