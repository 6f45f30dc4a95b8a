// Stand-in for the old Microsoft.Practices.ServiceLocation API (Common Service Locator 1.x, as used with
// Prism 4 / Unity 2), written from this project's callers: the bootstrapper sets the provider
// (SetLocatorProvider); ServiceLocator.Current.GetInstance<T>(key) (039, Prism's region navigation) and
// GetInstance(type) (Prism's module manager) take objects from it.
using System;

namespace Microsoft.Practices.ServiceLocation
{
    /// <summary>给出当前服务定位器的委托。</summary>
    public delegate IServiceLocator ServiceLocatorProvider();

    /// <summary>服务定位器：按类型（和名称）取对象。</summary>
    public interface IServiceLocator
    {
        object GetInstance(Type serviceType);
        TService GetInstance<TService>(string key);
    }

    /// <summary>全局服务定位器。</summary>
    public static class ServiceLocator
    {
        private static ServiceLocatorProvider currentProvider;

        /// <summary>当前定位器；没有设置提供者时抛 InvalidOperationException。</summary>
        public static IServiceLocator Current
        {
            get
            {
                if (currentProvider == null)
                    throw new InvalidOperationException("没有设置服务定位器的提供者（SetLocatorProvider）。");
                return currentProvider();
            }
        }

        public static void SetLocatorProvider(ServiceLocatorProvider newProvider)
        {
            currentProvider = newProvider;
        }
    }
}
