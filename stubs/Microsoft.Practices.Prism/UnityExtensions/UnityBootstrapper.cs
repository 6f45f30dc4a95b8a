// Stand-in for Prism 4's UnityBootstrapper, written from this project's callers (the MELREVIO start sets up
// its shell, regions and MainModulesNew through it). Run() does, in order: module catalog
// (ConfigureModuleCatalog), Unity container (ConfigureContainer registers the catalog, and as singletons the
// service locator, module manager and region manager), service locator,
// shell (CreateShell; the region manager is set on it; InitializeShell), then the modules (InitializeModules).
using System.Windows;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;

namespace Microsoft.Practices.Prism.UnityExtensions
{
    public abstract class UnityBootstrapper
    {
        protected IModuleCatalog ModuleCatalog { get; set; }

        protected DependencyObject Shell { get; set; }

        public IUnityContainer Container { get; protected set; }

        public void Run()
        {
            ModuleCatalog = CreateModuleCatalog();
            ConfigureModuleCatalog();

            Container = CreateContainer();
            ConfigureContainer();
            ConfigureServiceLocator();

            Shell = CreateShell();
            if (Shell != null)
            {
                RegionManager.SetRegionManager(Shell, Container.Resolve<IRegionManager>());
                RegionManager.UpdateRegions();
                InitializeShell();
            }

            InitializeModules();
        }

        protected virtual IModuleCatalog CreateModuleCatalog()
        {
            return new ModuleCatalog();
        }

        protected virtual void ConfigureModuleCatalog()
        {
        }

        protected virtual IUnityContainer CreateContainer()
        {
            return new UnityContainer();
        }

        protected virtual void ConfigureContainer()
        {
            Container.RegisterInstance<IModuleCatalog>(ModuleCatalog);
            Container.RegisterType<IServiceLocator, UnityServiceLocatorAdapter>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IModuleManager, ModuleManager>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IRegionManager, RegionManager>(new ContainerControlledLifetimeManager());
        }

        /// <summary>让 ServiceLocator.Current 从本容器取对象（区域导航按名称取视图也经由它）。</summary>
        protected virtual void ConfigureServiceLocator()
        {
            var locator = Container.Resolve<IServiceLocator>();
            ServiceLocator.SetLocatorProvider(() => locator);
        }

        /// <summary>建主窗口；返回 null 则不设区域管理器、不调用 InitializeShell。</summary>
        protected abstract DependencyObject CreateShell();

        /// <summary>主窗口建好、区域管理器已设上之后调用（通常在此设 Application.MainWindow 并 Show）。</summary>
        protected virtual void InitializeShell()
        {
        }

        protected virtual void InitializeModules()
        {
            Container.Resolve<IModuleManager>().Run();
        }
    }
}
