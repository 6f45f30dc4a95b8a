using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Common.Utils;

namespace Common
{
    /// <summary>
    /// Reads and writes key=value settings in the file named by Constants.WebServiceConfigName.
    /// </summary>
    public class ConfigProperties
    {
        /// <summary>
        /// 获取SOCKET服务端的端口
        /// </summary>
        /// <returns></returns>
        public static string GetSocketPort()
        {
            return GetValue("Socket.Port");
        }

        /// <summary>
        /// 获取更新WEB地址
        /// </summary>
        /// <returns></returns>
        public static string GetUpdateUrl()
        {
            return GetValue("Update.Url");
        }

        /// <summary>
        /// 获取WEBSERVICE的IP地址
        /// </summary>
        /// <returns></returns>
        public static string GetWebServiceIp()
        {
            return GetValue("WebService.IP");
        }
        /// <summary>
        /// 获取WEBSERVICE的端口
        /// </summary>
        /// <returns></returns>
        public static string GetWebServicePort()
        {
            return GetValue("WebService.Port");
        }

        /// <summary>
        /// 获取tcpip连接端口
        /// </summary>
        /// <returns></returns>
        public static string GetWebServiceTcpPort()
        {
            return GetValue("WebService.TcpPort");
        }

        private static PropertiesUtil GetProperties()
        {
            return new PropertiesUtil(Constants.WebServiceConfigName);
        }

        private static PropertiesUtil GetProperties(string filename)
        {
            return new PropertiesUtil(Constants.WebServiceConfigName, "", "", "");
        }

        private static PropertiesUtil GetProperties(string key, string value)
        {
            return new PropertiesUtil(Constants.WebServiceConfigName, key, value);
        }

        /// <summary>
        /// A new PropertiesUtil is built on every call, so values come from the file as it is now.
        /// Returns null when the key is absent.
        /// </summary>
        public static string GetValue(string key)
        {
            if (GetProperties()[key] == null)
            {
                return null;
            }
            return GetProperties()[key].ToString();
        }

        /// <summary>Rewrites the file, replacing the lines of the given keys and keeping all other lines.</summary>
        private static void WriteEntries(Dictionary<string, string> entries)
        {
            var lines = File.ReadAllLines(Constants.WebServiceConfigName).Where(l => l.IndexOf('=') < 0 || !entries.ContainsKey(l.Substring(0, l.IndexOf('=')).Trim())).ToList();
            lines.AddRange(entries.Select(e => e.Key + "=" + e.Value));
            File.WriteAllLines(Constants.WebServiceConfigName, lines.ToArray());
        }

        public static void SetValue(string key, string value)
        {
            // Appends the entry when the settings file is empty; otherwise replaces any line for
            // the key and keeps the other lines.
            if (GetProperties().PropertiesFileEmpty(Constants.WebServiceConfigName))
            {
                GetProperties(key, value);
            }
            else
            {
                WriteEntries(new Dictionary<string, string> { { key, value } });
            }
        }

        public static void SetValue(string ip, string port, string tcpport)
        {
            // Replaces the three WebService lines and keeps any other settings. Reading throws if
            // the file does not exist.
            WriteEntries(new Dictionary<string, string> { { "WebService.IP", ip }, { "WebService.Port", port }, { "WebService.TcpPort", tcpport } });
        }


        /// <summary>
        /// When the file has content but no usable TcpPort, "WebService.TcpPort=4530" is added. If
        /// the first line is WebService.IP, only the first two lines are kept before it.
        /// </summary>
        public static void SetDefualtTcpPort()
        {
            if (!GetProperties().PropertiesFileEmpty(Constants.WebServiceConfigName))
            {
                if (String.IsNullOrEmpty(GetValue("WebService.TcpPort")))
                {
                    FileStream fs = new FileStream(Constants.WebServiceConfigName, FileMode.Open, FileAccess.ReadWrite);
                    byte[] bt = new byte[fs.Length];
                    fs.Read(bt, 0, bt.Length);
                    string str = Encoding.UTF8.GetString(bt);
                    // Lines split on '\n' keep any trailing '\r'.
                    string[] arr = str.Split('\n');
                    if (arr[0].Contains("WebService.IP"))
                    {
                        fs.SetLength(0);
                        fs.Close();
                        for (int i = 0; i < Math.Min(2, arr.Length); i++)
                        {
                            StreamWriter new2 = File.AppendText(Constants.WebServiceConfigName);
                            new2.WriteLine(arr[i]);
                            new2.Close();
                        }
                        fs.Close();
                        StreamWriter new1 = File.AppendText(Constants.WebServiceConfigName);
                        new1.WriteLine("WebService.TcpPort=4530");
                        new1.Close();
                    }
                    else
                    {
                        // When the first line is not WebService.IP, every line is kept.
                        fs.Close();
                        WriteEntries(new Dictionary<string, string> { { "WebService.TcpPort", "4530" } });
                    }
                }
            }
            else
            {
                // The file is empty here. Opening it still requires that it exist.
                FileStream fs2 = new FileStream(Constants.WebServiceConfigName, FileMode.Open, FileAccess.ReadWrite);
                fs2.SetLength(0);
                fs2.Close();
            }
        
        }
        /// <summary>
        ///功能：保存文件
        /// 参数filePath:文件完整路径
        ///      dict：保存的数据，key=value格式
        /// 返回值：成功true，失败false
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="dict"></param>
        /// <returns></returns>
        public static bool Save(string filePath,Dictionary<string,string> dict)
        {
            // File.Create replaces any existing file. Each entry is written as one key=value line,
            // in the dictionary's enumeration order.
            FileStream fs = File.Create(filePath);
            StreamWriter sw = new StreamWriter(fs);

            try
            {
                foreach (var kvp in dict)
                {
                    
                    string kvpValue = kvp.Key + "=" + kvp.Value;
                    sw.WriteLine(kvpValue);
                }

                // Never returns false. Write failures propagate to the caller after both streams
                // are closed in finally.
                return true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                sw.Close();
                fs.Close();
            }
        }

    }
}
