// Stand-in for the old Microsoft.Practices.Unity API (Unity 2.x, as used with Prism 4), written from this
// project's callers. It is no container of its own: every call is handed on to a real Unity 5 container
// (package Unity 5.11.10); this layer only keeps the old names and signatures.
using System;
using Unity5 = global::Unity;

namespace Microsoft.Practices.Unity
{
    /// <summary>依赖注入容器（旧 Unity 2 接口）。</summary>
    public interface IUnityContainer
    {
        /// <summary>登记类型映射 from → to，可带名称与生存期管理器（null 为每次新建）。</summary>
        IUnityContainer RegisterType(Type from, Type to, string name, LifetimeManager lifetimeManager);

        /// <summary>登记现成对象，可带名称与生存期管理器（null 为容器持有）。</summary>
        IUnityContainer RegisterInstance(Type t, string name, object instance, LifetimeManager lifetime);

        /// <summary>按类型与名称取对象；未登记的具体类型也会被创建。</summary>
        object Resolve(Type t, string name, params ResolverOverride[] resolverOverrides);

        /// <summary>按类型与名称查是否已登记。</summary>
        bool IsRegistered(Type t, string name);

        /// <summary>建子容器：子容器的登记不影响父容器，取不到的向父容器要。</summary>
        IUnityContainer CreateChildContainer();
    }

    /// <summary>
    /// 把调用转给 Unity 5 的 UnityContainer。本对象也以 Microsoft.Practices.Unity.IUnityContainer
    /// 登记进内部容器，所以构造函数要 IUnityContainer 的视图/视图模型拿到的是解析它的那个容器。
    /// </summary>
    public class UnityContainer : IUnityContainer
    {
        private readonly Unity5.IUnityContainer _inner;

        public UnityContainer()
            : this(new Unity5.UnityContainer())
        {
        }

        private UnityContainer(Unity5.IUnityContainer inner)
        {
            _inner = inner;
            _inner.RegisterInstance(typeof(IUnityContainer), null, this, new Unity5.Lifetime.ExternallyControlledLifetimeManager());
        }

        public IUnityContainer RegisterType(Type from, Type to, string name, LifetimeManager lifetimeManager)
        {
            Unity5.Lifetime.ITypeLifetimeManager lifetime = lifetimeManager == null ? null : lifetimeManager.CreateForType();
            if (lifetime != null && from != null && to != null && from != to)
            {
                // The old container keeps the lifetime on the mapped-to type and name, so RegisterType<object, T>(name,
                // lifetime) followed by Resolve<T>(name) gives the one instance: register T itself with the lifetime and
                // map from onto it.
                _inner.RegisterType(to, to, name, lifetime);
                lifetime = null;
            }
            _inner.RegisterType(from, to, name, lifetime);
            return this;
        }

        public IUnityContainer RegisterInstance(Type t, string name, object instance, LifetimeManager lifetime)
        {
            _inner.RegisterInstance(t, name, instance, lifetime == null ? null : lifetime.CreateForInstance());
            return this;
        }

        public object Resolve(Type t, string name, params ResolverOverride[] resolverOverrides)
        {
            return _inner.Resolve(t, name, ToUnity5(resolverOverrides));
        }

        public bool IsRegistered(Type t, string name)
        {
            return _inner.IsRegistered(t, name);
        }

        private static Unity5.Resolution.ResolverOverride[] ToUnity5(ResolverOverride[] resolverOverrides)
        {
            var overrides = new Unity5.Resolution.ResolverOverride[resolverOverrides == null ? 0 : resolverOverrides.Length];
            for (int i = 0; i < overrides.Length; i++)
            {
                overrides[i] = resolverOverrides[i].ToUnity5();
            }
            return overrides;
        }

        public IUnityContainer CreateChildContainer()
        {
            return new UnityContainer(_inner.CreateChildContainer());
        }
    }
}
