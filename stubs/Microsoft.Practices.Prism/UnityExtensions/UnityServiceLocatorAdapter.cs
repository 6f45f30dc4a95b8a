// Stand-in for Prism 4's Microsoft.Practices.Prism.UnityExtensions, written from this project's callers:
// the service locator that UnityBootstrapper sets up, answering from the Unity container.
using System;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;

namespace Microsoft.Practices.Prism.UnityExtensions
{
    public class UnityServiceLocatorAdapter : IServiceLocator
    {
        private readonly IUnityContainer _container;

        public UnityServiceLocatorAdapter(IUnityContainer container)
        {
            _container = container;
        }

        public object GetInstance(Type serviceType)
        {
            return _container.Resolve(serviceType, null);
        }

        public TService GetInstance<TService>(string key)
        {
            return (TService)_container.Resolve(typeof(TService), key);
        }
    }
}
