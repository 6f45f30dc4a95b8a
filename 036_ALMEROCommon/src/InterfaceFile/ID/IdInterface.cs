/*
 * Reads an ID card through a reader plugin DLL chosen at run time and copies the fields it returns
 * into a TUGuest. FileExists must run first: it sets the static dllName and connectPort that
 * GetDllFilePath and ReadCard use, and reports whether IDReader\<dllName>\<dllName>.dll exists.
 * ReadCard calls LoadAssembly, ExecuteMothod and Unload on an AssemblyDynamicLoader with that path
 * and the type <dllName>.IDInterfaceInvoke. RemoteLoader is a MarshalByRefObject that loads an
 * assembly, creates types from it and invokes a method by name.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using MELREVIO.Server.Models.User;

namespace ALMERO.Common.InterfaceFile.ID
{
    public class IdInterface
    {
        //动态绑定部分
        static string dllName = string.Empty;
        static string connectPort = string.Empty;
        //绝对路径
        static string absolutePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

        /// <summary>
        /// 动态绑定接口文件是否存在
        /// </summary>
        /// <param name="isCY"></param>
        /// <returns></returns>
        public static bool FileExists(int isCY = 1)
        {
            // With isCY equal to 1 both settings are cleared to empty strings; any other value
            // reads them from the local configuration.
            if (isCY == 1)
            {
                dllName = "";
                connectPort = "";
            }
            else
            {
                dllName = LocalConfigProperties.GetLocalSettingIdReaderType();
                connectPort = LocalConfigProperties.GetLocalSettingIdReaderCom();
            }

            if (!File.Exists(GetDllFilePath()))
            {
                return false;
            }
            return true;
        }

        private static string GetDllFilePath()
        {

            var fullDllPath = absolutePath + "IDReader\\" + dllName + "\\" + dllName + ".dll";
            return fullDllPath;
        }

        /// <summary>
        /// The guest model is returned even when reading fails, so callers must check that result
        /// is "Success" first. Any exception, such as a missing Name, CertNo or Address key, is
        /// caught and turned into the result text.
        /// </summary>
        public static TUGuest ReadCard(out string result)
        {
            string returnRes = null;
            var hs = new Hashtable();
            var model = new TUGuest();
            AssemblyDynamicLoader adyLoad = new AssemblyDynamicLoader();
            try
            {
                adyLoad.LoadAssembly(GetDllFilePath());
                object[] paramArray = { connectPort, hs };
                returnRes = adyLoad.ExecuteMothod(dllName + ".IDInterfaceInvoke", "ReadCardId", out paramArray);

                if (returnRes.Equals("Success"))
                {
                    hs = (Hashtable)paramArray[1];

                    model.Name = hs["Name"].ToString().Trim();
                    // These casts unbox the exact types the plugin stored (short, DateTime and
                    // byte[]); any other boxed type throws InvalidCastException, which ends up in
                    // result.
                    model.Sex = (short?)hs["Sex"];
                    model.CertNo = hs["CertNo"].ToString().Trim();
                    model.Birthday = (DateTime?)hs["Birthday"];
                    model.Address = hs["Address"].ToString().Trim();
                    model.Photo = (byte[])hs["Photo"];

                    // Nationlity, Nation and Picture are optional and are copied only when
                    // present.
                    if (hs["Nationlity"] != null)
                        model.Nationality = hs["Nationlity"].ToString().Trim();
                    if (hs["Nation"] != null)
                        model.Nation = hs["Nation"].ToString().Trim();


                    //极速识别仪扫描大头照Picture
                    if (hs["Picture"] != null)
                        model.Picture = (byte[])hs["Picture"];

                }
            }
            catch (Exception ex)
            {
                adyLoad.Unload();
                // The message is followed by "----" and the inner exception's text, which is empty
                // when there is none.
                returnRes = ex.Message + "----" + ex.InnerException;
            }
            adyLoad.Unload();
            result = returnRes;
            return model;
        }
    }

    /// <summary>
    /// 表示来自另一个应用程序域的对象。
    /// 由于 所有需要从另一个DLL加载的实例需要从这个类型继承
    /// DLL  所在的Domain 需要实现 MarshalByRefObject。
    /// </summary>
    public class RemoteLoader : MarshalByRefObject
    {
        private Assembly _assembly;

        /// <summary>
        /// 加载程序集
        /// </summary>
        /// <param name="assemblyFile">程序集文件路径</param>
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
        /// <summary>
        /// 创建指定类型的实例
        /// </summary>
        /// <typeparam name="T">实例类型</typeparam>
        /// <param name="typeName">类型全名</param>
        /// <returns>实例，未找到时为null</returns>
        public T GetInstance<T>(string typeName) where T : class
        {
            // Returns null when no assembly has been loaded or the type is not in it; the as T
            // cast also gives null when the instance is not a T.
            if (_assembly == null)
                return null;
            Type type = _assembly.GetType(typeName);
            if (type == null)
                return null;
            return Activator.CreateInstance(type) as T;
        }
        /// <summary>
        /// 执行指定类型的方法
        /// </summary>
        /// <param name="typeName">类型全名</param>
        /// <param name="methodName">方法名</param>
        /// <param name="param">方法参数</param>
        /// <returns>方法返回结果</returns>
        public string ExecuteMothod(string typeName, string methodName, out object[] param)
        {
            // ExecuteMothod ignores what the caller passed and builds its own arguments, "USB" and
            // an empty Hashtable that the invoked method can fill; the same array is handed back
            // through param.
            string returnRes = null;
            var hs = new Hashtable();
            string connectPort = "USB";
            param = new object[] { connectPort, hs };
            // param is assigned before this check, so the out value is set even when no assembly
            // is loaded and null is returned.
            if (_assembly == null)
                return returnRes;
            Type type = _assembly.GetType(typeName);
            object obj = Activator.CreateInstance(type);
            MethodInfo method = type.GetMethod(methodName);
            if (method != null)
            {
                returnRes = method.Invoke(obj, param).ToString();
            }
            return returnRes;
        }
    }
}
