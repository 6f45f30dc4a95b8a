/*
 * Loads an assembly from a file path and calls public methods by name on one fixed type in it,
 * reusing a single instance that is created on the first successful call. Because it derives from
 * MarshalByRefObject, it can be used across application domain boundaries through a proxy.
 * LoadAssembly must succeed first, otherwise Invoke returns an empty string.
 */
using System;
using System.Reflection;

namespace MELREVIO.Server.NewCommon
{
    public class ProxyObject:MarshalByRefObject
    {
        private Assembly MyAssembly;
        private object instanceObject;

        public string LoadAssembly(string dllFilePath)
        {
            string result="success";
            if (System.IO.File.Exists(dllFilePath))
            {
                MyAssembly = Assembly.LoadFrom(dllFilePath);
            }
            else
            {
                result = "不存在该文件";
            }
            return result;
        }

        public string Invoke(string methodName,object[]args){

            string returnValue="";
            if(MyAssembly==null)
            {
                return returnValue;
            }

            Type T = MyAssembly.GetType("PoliceNamePace.PoliceInterFaceInvoke");

            MethodInfo Method = T.GetMethod(methodName);
            if (Method != null)
            {
                if (instanceObject == null)
                    instanceObject = Activator.CreateInstance(T);
                returnValue = Method.Invoke(instanceObject, args).ToString();
            }

            return returnValue;
        }
    }
}
