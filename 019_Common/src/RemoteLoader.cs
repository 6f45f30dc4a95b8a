/*
 * Loads an assembly from a file path, then creates instances of its types or invokes a named
 * method on a fresh instance. Deriving from MarshalByRefObject lets it live in another AppDomain
 * behind a proxy. LoadAssembly must run first, because both other methods return null while no
 * assembly is loaded.
 */
using System;
using System.Collections;
using System.Reflection;
using Model.Common;
using log4net;

namespace Common
{
    public class RemoteLoader :MarshalByRefObject
    {
        private Assembly _assembly;
        private ILog log = LogManager.GetLogger(typeof(RemoteLoader));

        public void LoadAssembly(string assemblyFile)
        {
            try
            {
                _assembly = Assembly.LoadFrom(assemblyFile);
            }
            catch (Exception ex)
            {
                throw ex;
            }
         
        }

        public T GetInstance<T>(string typeName)where T:class
        {
            if (_assembly == null) return null;
            Type type = _assembly.GetType(typeName);
            if (type == null) return null;
            return Activator.CreateInstance(type) as T;
        }


        public string ExecuteMothod(string typeName,string methodName, out  object[] param)
        {
            string result = null;
           
                var pramApplicationCaption = new Hashtable();
                //重点说明，这里的硬件名称，必须硬件接口设计文件ini.config中的名称一致
                string ApplicationCaption = "USB";
                // param is filled before the null check, so the out argument is set on every
                // return, and because the same array goes to Invoke, the caller can read the
                // Hashtable afterwards.
                param = new object[] { ApplicationCaption, pramApplicationCaption };

                if (_assembly == null) return result;
                Type instanceType = _assembly.GetType(typeName);
                object temp = Activator.CreateInstance(instanceType);
                MethodInfo method = instanceType.GetMethod(methodName);
                if (method != null) result = method.Invoke(temp, param).ToString();
            
            return result;
        }
    }
}
