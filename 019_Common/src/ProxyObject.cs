/*
 * Loads an assembly from a file path and calls methods by name on one instance of its
 * LockNameSpace.LockInterfaceInvoke type, returning the results as strings. Deriving from
 * MarshalByRefObject lets callers use it across an application domain boundary. LoadAssembly must
 * succeed before Invoke; until then Invoke returns an empty string.
 */
using System;
using System.IO;
using System.Reflection;

namespace Common
{
    public class ProxyObject : MarshalByRefObject
    {
        /// <summary>
        /// assembly of the DLL
        /// </summary>
        private Assembly MyAssembly;
        /// <summary>
        /// 实例化对象
        /// </summary>
        private Object instanceObject;

        /// <summary>
        /// 加载DLL
        /// </summary>
        /// <param name="dllFilePath">DLL完整路劲</param>
        /// <returns></returns>
        public string LoadAssembly(string dllFilePath)
        {
            string result = "Success";

            if (File.Exists(dllFilePath) == true)
            {
                MyAssembly = Assembly.LoadFrom(dllFilePath);
            }
            else
            {
                // A missing file returns Constants.LockerFileNotExists instead of "Success" and
                // leaves any previously loaded assembly in place.
                result = Constants.LockerFileNotExists;
            }
            return result;
        }

        /// <summary>
        /// 反射调用方法
        /// </summary>
        /// <param name="methodName">调用的方法名</param>
        /// <param name="args">参数</param>
        /// <returns></returns>
        public string Invoke(string methodName, Object[] args)
        {
            string result = "";

            if (MyAssembly == null)
            {
                return result;
            }


            Type t = MyAssembly.GetType("LockNameSpace.LockInterfaceInvoke");
          
            MethodInfo methodInfo = t.GetMethod(methodName);

            if (methodInfo != null)
            {

                if (instanceObject == null)
                {
                    // The instance is created on the first successful lookup and reused for every
                    // later call, so state kept by that type persists between Invoke calls. An
                    // unknown method name returns an empty string.
                    instanceObject = Activator.CreateInstance(t);
                }
                result = methodInfo.Invoke(instanceObject, args).ToString();
            }

            return result;
        }
    }
}
