using MELREVIO.Server.Core.Common.Utils;
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace MELREVIO.Server.Common
{
    /// <summary>
    /// .config配置文件属性操作封装类
    /// </summary>
    public class ConfigProperties
    {
        /// <summary>
        /// 获得Socket监听端口
        /// </summary>
        /// <returns></returns>
        public static string GetSocketPort()
        {
            return GetValue("Socket.Port");
        }

        /// <summary>
        /// 获得升级路径
        /// </summary>
        /// <returns></returns>
        public static string GetUpdateUrl()
        {
            return GetValue("Update.Url");
        }

        /// <summary>
        /// 获得服务IP
        /// </summary>
        /// <returns></returns>
        public static string GetWebServiceIp()
        {
            return GetValue("WebService.IP");
        }

        /// <summary>
        /// 获得服务端口
        /// </summary>
        /// <returns></returns>
        public static string GetWebServicePort()
        {
            return GetValue("WebService.Port");
        }

        /// <summary>
        /// 获得服务TCP通信端口
        /// </summary>
        /// <returns></returns>
        public static string GetWebServiceTcpPort()
        {
            return GetValue("WebService.TcpPort");
        }

        /// <summary>
        /// 获得.config配置文件属性集合
        /// </summary>
        /// <returns></returns>
        private static PropertiesUtil GetProperties()
        {
            string path = AppDomain.CurrentDomain.BaseDirectory + Constants.ConfigName;
            return new PropertiesUtil(path);
        }

        /// <summary>
        /// 读取配置文件
        /// </summary>
        /// <param name="key"></param>
        public static string GetValue(string key)
        {
            // Each lookup builds a new PropertiesUtil from the file path, so edits made elsewhere
            // are seen on the next call.
            if (GetProperties()[key] == null) return null;
            else
                return GetProperties()[key].ToString();
        }

        /// <summary>
        /// 设置配置文件
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void SetValue(string key, string value)
        {
            GetProperties().Update(AppDomain.CurrentDomain.BaseDirectory + Constants.ConfigName, key, value);
        }

        /// <summary>
        /// 设置默认TCP服务通讯端口为:4530
        /// </summary>
        public static void SetDefualtTcpPort()
        {
            // Runs only when the key is absent or empty, so an existing port value is never
            // overwritten.
            if (string.IsNullOrEmpty(GetValue("WebService.TcpPort")))
            {
                // This path is under the application base directory, as used by GetProperties.
                string path = AppDomain.CurrentDomain.BaseDirectory + Constants.ConfigName;
                FileStream fs = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                byte[] data = new byte[fs.Length];
                fs.Read(data, 0, data.Length);
                string[] strR = Encoding.UTF8.GetString(data).Split('\n');
                // A trailing newline leaves an empty last element after Split('\n'), for example
                // "a\nb\nc\n" gives four elements.
                if (string.IsNullOrEmpty(strR.Last().Trim()))
                {
                    // The file is emptied and all lines except the trailing empty one are written back.
                    fs.SetLength(0);
                    fs.Close();
                    for (int i = 0; i < strR.Length - 1; i++)
                    {
                        StreamWriter sw = File.AppendText(path);
                        sw.WriteLine(strR[i]);
                        sw.Close();
                    }
                }
                fs.Close();
                StreamWriter sr = File.AppendText(path);
                // The new line is appended at the end of the file, after whatever content remains.
                sr.WriteLine("WebService.TcpPort=4530");
                sr.Close();
            }
        }
    }
}
