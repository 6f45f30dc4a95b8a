using System;
using Xunit;

// 各测试在同一端口开宿主，也共用宿主的静态数据、登录用户与 CustomShowMessage，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Marketing.Tests
{
    /// <summary>
    /// 按 App.config 的客户端地址在 127.0.0.1:18761 开宿主（basicHttpBinding）：020 与 012 的测试各以自己的宿主类与契约开在这一个端口上
    /// </summary>
    internal sealed class LocalHost : TestShared.LocalHostBase
    {
        public LocalHost(Type service, params (Type contract, string path)[] endpoints) : base(service, 18761, endpoints)
        {
        }
    }
}
