// Stand-in for Prism 4's Microsoft.Practices.Prism.Modularity, written from this project's callers:
// MainModulesNew is an IModule; the start's bootstrapper lists modules in a ModuleCatalog, and the
// ModuleManager makes each one through the service locator and calls Initialize, in catalog order.
using System;
using System.Collections.Generic;
using Microsoft.Practices.ServiceLocation;

namespace Microsoft.Practices.Prism.Modularity
{
    public interface IModule
    {
        void Initialize();
    }

    /// <summary>一个模块：按其类型（程序集限定名）创建；名称不留（没有调用方读它）。</summary>
    public class ModuleInfo
    {
        public ModuleInfo(string name, string type)
        {
            ModuleType = type;
        }

        public string ModuleType { get; private set; }
    }

    public interface IModuleCatalog
    {
        IEnumerable<ModuleInfo> Modules { get; }

        void AddModule(ModuleInfo moduleInfo);
    }

    public class ModuleCatalog : IModuleCatalog
    {
        private readonly List<ModuleInfo> _modules = new List<ModuleInfo>();

        public IEnumerable<ModuleInfo> Modules
        {
            get { return _modules; }
        }

        public void AddModule(ModuleInfo moduleInfo)
        {
            _modules.Add(moduleInfo);
        }
    }

    public interface IModuleManager
    {
        /// <summary>按目录顺序创建并初始化全部模块。</summary>
        void Run();
    }

    public class ModuleManager : IModuleManager
    {
        private readonly IModuleCatalog _moduleCatalog;
        private readonly IServiceLocator _serviceLocator;

        public ModuleManager(IModuleCatalog moduleCatalog, IServiceLocator serviceLocator)
        {
            _moduleCatalog = moduleCatalog;
            _serviceLocator = serviceLocator;
        }

        public void Run()
        {
            foreach (var moduleInfo in _moduleCatalog.Modules)
            {
                var moduleType = Type.GetType(moduleInfo.ModuleType, true);
                var module = (IModule)_serviceLocator.GetInstance(moduleType);
                module.Initialize();
            }
        }
    }
}
