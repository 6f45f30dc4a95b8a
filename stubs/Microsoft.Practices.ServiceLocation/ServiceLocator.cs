// Stand-in for the old Microsoft.Practices.ServiceLocation API (Common Service Locator 1.x, as used with
// Prism 4 / Unity 2), written from this project's callers: ServiceLocator.Current.GetInstance<T>(key).
// The locator itself is kept by CommonServiceLocator 2.0.5; this file only hands calls on to it.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.ServiceLocation
{
    /// <summary>给出当前服务定位器的委托。</summary>
    public delegate IServiceLocator ServiceLocatorProvider();

    /// <summary>服务定位器：按类型（和名称）取对象。</summary>
    public interface IServiceLocator : IServiceProvider
    {
        object GetInstance(Type serviceType);
        object GetInstance(Type serviceType, string key);
        IEnumerable<object> GetAllInstances(Type serviceType);
        TService GetInstance<TService>();
        TService GetInstance<TService>(string key);
        IEnumerable<TService> GetAllInstances<TService>();
    }

    /// <summary>
    /// 全局服务定位器。提供者登记在 CommonServiceLocator.ServiceLocator 里，
    /// 所以用 CommonServiceLocator 设的提供者在这里也取得到，反之亦然。
    /// </summary>
    public static class ServiceLocator
    {
        /// <summary>当前定位器；没有设置提供者时抛 InvalidOperationException（CommonServiceLocator 的行为）。</summary>
        public static IServiceLocator Current
        {
            get
            {
                var current = CommonServiceLocator.ServiceLocator.Current;
                var back = current as ToCommonLocator;
                return back != null ? back.Inner : new FromCommonLocator(current);
            }
        }

        public static void SetLocatorProvider(ServiceLocatorProvider newProvider)
        {
            if (newProvider == null)
            {
                CommonServiceLocator.ServiceLocator.SetLocatorProvider(null);
                return;
            }
            CommonServiceLocator.ServiceLocator.SetLocatorProvider(() =>
            {
                var locator = newProvider();
                return locator == null ? null : new ToCommonLocator(locator);
            });
        }

        /// <summary>本接口的定位器交给 CommonServiceLocator 时的外壳。</summary>
        private sealed class ToCommonLocator : CommonServiceLocator.IServiceLocator
        {
            internal readonly IServiceLocator Inner;
            internal ToCommonLocator(IServiceLocator inner) { Inner = inner; }
            public object GetService(Type serviceType) { return Inner.GetService(serviceType); }
            public object GetInstance(Type serviceType) { return Inner.GetInstance(serviceType); }
            public object GetInstance(Type serviceType, string key) { return Inner.GetInstance(serviceType, key); }
            public IEnumerable<object> GetAllInstances(Type serviceType) { return Inner.GetAllInstances(serviceType); }
            public TService GetInstance<TService>() { return Inner.GetInstance<TService>(); }
            public TService GetInstance<TService>(string key) { return Inner.GetInstance<TService>(key); }
            public IEnumerable<TService> GetAllInstances<TService>() { return Inner.GetAllInstances<TService>(); }
        }

        /// <summary>CommonServiceLocator 的定位器以本接口示人时的外壳。</summary>
        private sealed class FromCommonLocator : IServiceLocator
        {
            private readonly CommonServiceLocator.IServiceLocator _inner;
            internal FromCommonLocator(CommonServiceLocator.IServiceLocator inner) { _inner = inner; }
            public object GetService(Type serviceType) { return _inner.GetService(serviceType); }
            public object GetInstance(Type serviceType) { return _inner.GetInstance(serviceType); }
            public object GetInstance(Type serviceType, string key) { return _inner.GetInstance(serviceType, key); }
            public IEnumerable<object> GetAllInstances(Type serviceType) { return _inner.GetAllInstances(serviceType); }
            public TService GetInstance<TService>() { return _inner.GetInstance<TService>(); }
            public TService GetInstance<TService>(string key) { return _inner.GetInstance<TService>(key); }
            public IEnumerable<TService> GetAllInstances<TService>() { return _inner.GetAllInstances<TService>(); }
        }
    }
}
