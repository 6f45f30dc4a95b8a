// Stand-in for the old Microsoft.Practices.Unity API (Unity 2.x), written from this project's callers:
// the generic and short overloads of RegisterType / RegisterInstance / Resolve that they call.
using System;

namespace Microsoft.Practices.Unity
{
    public static class UnityContainerExtensions
    {
        public static IUnityContainer RegisterType<TFrom, TTo>(this IUnityContainer container, LifetimeManager lifetimeManager) where TTo : TFrom
        {
            return container.RegisterType(typeof(TFrom), typeof(TTo), null, lifetimeManager);
        }

        public static IUnityContainer RegisterType<TFrom, TTo>(this IUnityContainer container, string name, LifetimeManager lifetimeManager) where TTo : TFrom
        {
            return container.RegisterType(typeof(TFrom), typeof(TTo), name, lifetimeManager);
        }

        public static IUnityContainer RegisterType(this IUnityContainer container, Type from, Type to, string name)
        {
            return container.RegisterType(from, to, name, null);
        }

        public static IUnityContainer RegisterInstance<TInterface>(this IUnityContainer container, TInterface instance)
        {
            return container.RegisterInstance(typeof(TInterface), null, instance, null);
        }

        public static IUnityContainer RegisterInstance<TInterface>(this IUnityContainer container, string name, TInterface instance)
        {
            return container.RegisterInstance(typeof(TInterface), name, instance, null);
        }

        public static T Resolve<T>(this IUnityContainer container, params ResolverOverride[] overrides)
        {
            return (T)container.Resolve(typeof(T), null, overrides);
        }

        public static T Resolve<T>(this IUnityContainer container, string name, params ResolverOverride[] overrides)
        {
            return (T)container.Resolve(typeof(T), name, overrides);
        }

        public static bool IsRegistered<T>(this IUnityContainer container, string nameToCheck)
        {
            return container.IsRegistered(typeof(T), nameToCheck);
        }
    }
}
