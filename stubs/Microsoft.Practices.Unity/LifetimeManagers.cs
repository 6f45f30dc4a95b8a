// Stand-in for the old Microsoft.Practices.Unity API (Unity 2.x), written from this project's callers:
// the lifetime manager the callers name (ContainerControlledLifetimeManager), handed on to Unity 5's own.
using Unity5 = global::Unity;

namespace Microsoft.Practices.Unity
{
    /// <summary>生存期管理器：每次登记时生成一个对应的 Unity 5 管理器。</summary>
    public abstract class LifetimeManager
    {
        internal abstract Unity5.Lifetime.ITypeLifetimeManager CreateForType();

        internal abstract Unity5.Lifetime.IInstanceLifetimeManager CreateForInstance();
    }

    /// <summary>容器内单例：同一容器内按同一登记只建一次。</summary>
    public class ContainerControlledLifetimeManager : LifetimeManager
    {
        internal override Unity5.Lifetime.ITypeLifetimeManager CreateForType()
        {
            return new Unity5.Lifetime.ContainerControlledLifetimeManager();
        }

        internal override Unity5.Lifetime.IInstanceLifetimeManager CreateForInstance()
        {
            return new Unity5.Lifetime.ContainerControlledLifetimeManager();
        }
    }
}
