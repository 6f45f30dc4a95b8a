// 补写：首次提交缺少此类（Common.InterfaceFile.ID.AssemblyDynamicLoader），按调用方（IdInterface.ReadCard）写出。
// 036 的 ALMERO.Common 有同样的一份。在新的应用程序域中建立本部件的 RemoteLoader（MarshalByRefObject），
// 由它加载读卡器 DLL 并调用其方法，Unload 卸载该应用程序域及其中加载的 DLL。
using System;

namespace Common.InterfaceFile.ID
{
    /// <summary>
    /// 动态加载程序集（在独立的应用程序域中）
    /// </summary>
    public class AssemblyDynamicLoader
    {
        /// <summary>
        /// The separate application domain that holds the reader DLL. Unload sets it to null, which
        /// is how a second Unload call knows there is nothing left to do.
        /// </summary>
        private AppDomain appDomain;
        /// <summary>
        /// A proxy to the RemoteLoader inside appDomain. Every LoadAssembly and ExecuteMothod call
        /// goes through it across the domain boundary, and it must not be used after Unload has
        /// cleared it.
        /// </summary>
        private RemoteLoader remoteLoader;

        public AssemblyDynamicLoader()
        {
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            // The new domain gets the current base directory so that RemoteLoader's own assembly
            // can be found there when it is created inside that domain.
            appDomain = AppDomain.CreateDomain("ApplicationLoaderDomain", null, setup);
            remoteLoader = (RemoteLoader)appDomain.CreateInstanceAndUnwrap(typeof(RemoteLoader).Assembly.FullName, typeof(RemoteLoader).FullName);
        }

        /// <summary>
        /// 加载程序集
        /// </summary>
        public void LoadAssembly(string assemblyFile)
        {
            remoteLoader.LoadAssembly(assemblyFile);
        }

        /// <summary>
        /// 执行指定类型的方法
        /// </summary>
        public string ExecuteMothod(string typeName, string methodName, out object[] param)
        {
            return remoteLoader.ExecuteMothod(typeName, methodName, out param);
        }

        /// <summary>
        /// 卸载应用程序域（调用方在异常后会再调用一次，第二次不做任何事）
        /// </summary>
        public void Unload()
        {
            if (appDomain == null)
            {
                return;
            }
            // Unloading the domain releases every assembly loaded into it, so the proxy is dropped
            // as well.
            AppDomain.Unload(appDomain);
            appDomain = null;
            remoteLoader = null;
        }
    }
}
