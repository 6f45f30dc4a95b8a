/*
 * Reads and writes key=value settings in WebService.properties, a relative path resolved against
 * the current directory. Every getter goes through GetValue, which builds a fresh PropertiesUtil
 * and so re-reads the file on each call; nothing is cached between calls. Writes take two routes.
 * An empty file gets a line appended through the PropertiesUtil constructor that inserts a key. A
 * non-empty file is rewritten by WriteEntries, which drops the lines of the given keys and appends
 * the new ones at the end. SetDefualtTcpPort fills in a default TCP port of 4530 when the file has
 * none.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ALMERO.Common.Config
{
    /// <summary>WebService文件相关类</summary>
    public class ConfigProperties
    {
        /// <summary>获取Socket端口号</summary>
        public static string GetSocketPort()
        {
            return GetValue("Socket.Port");
        }

        /// <summary>获取YApp.UpdateService的地址</summary>
        /// <returns>http://127.0.0.1/YApp/YApp.UpdateService</returns>
        public static string GetUpdateUrl()
        {
            return GetValue("Update.Url");
        }

        /// <summary>获取WebService的IP地址</summary>
        /// <returns>127.0.0.1</returns>
        public static string GetWebServiceIp()
        {
            return GetValue("WebService.IP");
        }

        /// <summary>获取WebService的端口号</summary>
        /// <returns>80</returns>
        public static string GetWebServicePort()
        {
            return GetValue("WebService.Port");
        }

        /// <summary>获取WebService的TCP端口号</summary>
        /// <returns>4530</returns>
        public static string GetWebServiceTcpPort()
        {
            return GetValue("WebService.TcpPort");
        }

        private static PropertiesUtil GetProperties()
        {
            // The one-argument constructor loads the file at once, so a missing file throws
            // FileNotFoundException here.
            var strFileName = "WebService.properties";
            return new PropertiesUtil(strFileName);
        }

        private static PropertiesUtil GetProperties(string filename)
        {
            var strFileName = "WebService.properties";
            // Uses the constructor that only records the file name, so the returned table holds no
            // entries.
            return new PropertiesUtil(strFileName, string.Empty, string.Empty, string.Empty);
        }

        private static PropertiesUtil GetProperties(string key, string value)
        {
            var strFileName = "WebService.properties";
            // Constructing with a key and value appends "key=value" to the file as a side effect;
            // the returned object holds no loaded entries.
            return new PropertiesUtil(strFileName, key, value);
        }

        /// <summary>Rewrites the file, replacing the lines of the given keys and keeping all other lines.</summary>
        private static void WriteEntries(string fileName, Dictionary<string, string> entries)
        {
            var lines = new List<string>();
            foreach (var line in File.ReadAllLines(fileName))
            {
                // Only '=' marks a key here; a line without one, such as a blank line or a '#'
                // comment, is kept. Example: with entries {A: 9}, the lines "A=1", "#x", "B=2"
                // become "#x", "B=2", "A=9", so replaced keys move to the end.
                var index = line.IndexOf('=');
                if (index < 0 || !entries.ContainsKey(line.Substring(0, index).Trim()))
                    lines.Add(line);
            }
            foreach (var item in entries)
                lines.Add(item.Key + "=" + item.Value);
            // WriteAllLines replaces the whole file content with the collected lines.
            File.WriteAllLines(fileName, lines.ToArray());
        }

        /// <summary>获取是否启用会员读卡器参数值</summary>
        /// <returns>true 启用  false 不启用</returns>
        public static string GetLocalSettingIsReaderMember()
        {
            return GetValue("LocalSetting.IsReaderMember");
        }

        /// <summary>获取会员读卡器类型参数值</summary>
        /// <returns>1 U8-0002读卡器  2 U8-0004读卡器</returns>
        public static string GetLocalSettingMemberReaderType()
        {
            return GetValue("LocalSetting.MemberReaderType");
        }

        /// <summary>获取会员读卡器串口参数值</summary>
        /// <returns>COM1等</returns>
        public static string GetLocalSettingMemberReaderCom()
        {
            return GetValue("LocalSetting.MemberReaderCom");
        }

        /// <summary>获取一个属性值</summary>
        /// <param name="key">根属性，如WebService.IP</param>
        /// <returns>key不为null时返回key的值，否则返回null</returns>
        public static string GetValue(string key)
        {
            // Builds and loads the table twice, so the file is read twice per call; a key absent
            // from the file yields null.
            return GetProperties()[key] != null ? GetProperties()[key].ToString() : null;
        }

        /// <summary>保存WebService文件</summary>
        /// <param name="key">根属性，如WebService.IP</param>
        /// <param name="value">值</param>
        public static void SetValue(string key, string value)
        {
            // Appends the entry when the file is empty; otherwise replaces any existing line for
            // the key and keeps the other lines.
            var strFileName = "WebService.properties";
            //如果文件为空则保存新值到文件
            if (GetProperties().PropertiesFileEmpty(strFileName))
            {
                // The returned object is discarded; its constructor has already appended the line.
                GetProperties(key, value);
            }
            else
            {
                WriteEntries(strFileName, new Dictionary<string, string> { { key, value } });
            }
        }

        /// <summary>保存WebService文件</summary>
        /// <param name="ip">IP地址</param>
        /// <param name="port">端口号</param>
        /// <param name="tcpport">TCP端口号</param>
        public static void SetValue(string ip,string port,string tcpport)
        {
            // Replaces the three WebService lines and keeps any other settings; the file must
            // already exist or reading it throws.
            var strFileName = "WebService.properties";
            //write
            WriteEntries(strFileName, new Dictionary<string, string>
            {
                { "WebService.IP", ip },
                { "WebService.Port", port },
                { "WebService.TcpPort", tcpport }
            });
        }

        /// <summary>设置TCP端口号</summary>
        public static void SetDefualtTcpPort()
        {
            var strFileName = "WebService.properties";
            //如果文件不为空
            if (!GetProperties().PropertiesFileEmpty(strFileName))
            {
                //没有WebService.properties TcpPort设置
                if (string.IsNullOrEmpty(GetValue("WebService.TcpPort")))
                {
                    // Reached only when the file has content but no non-empty WebService.TcpPort
                    // value.
                    var fs = new FileStream(strFileName, FileMode.Open, FileAccess.ReadWrite);
                    Byte[] bytes = new Byte[fs.Length];
                    fs.Read(bytes, 0, bytes.Length);
                    var str = Encoding.UTF8.GetString(bytes).Split('\n');

                    if (str[0].Contains("WebService.IP"))
                    {
                        //1清空数据
                        fs.SetLength(0);
                        fs.Close();
                        // Math.Min covers a one-line file, where only that line is written back.
                        for (var i = 0; i < Math.Min(2, str.Length); i++)
                        {
                            var sw1 = File.AppendText(strFileName);
                            sw1.WriteLine(str[i]);
                            sw1.Close();
                        }
                        fs.Close();
                        var sw2 = File.AppendText(strFileName);
                        sw2.WriteLine("WebService.TcpPort=4530");
                        sw2.Close();
                    }
                    else
                    {
                        // Any other layout keeps its lines and gets the default TCP port 4530.
                        fs.Close();
                        // An existing TcpPort line with an empty value is dropped by WriteEntries
                        // and replaced, not duplicated.
                        WriteEntries(strFileName, new Dictionary<string, string> { { "WebService.TcpPort", "4530" } });
                    }
                }
            } //如果文件不为空 结束
            else
            {
                //清空数据
                var deleteStream = new FileStream(strFileName, FileMode.Open, FileAccess.ReadWrite);
                // The file has no readable content here, so truncation leaves it empty; a missing
                // file has already thrown when GetProperties loaded it.
                deleteStream.SetLength(0);
                deleteStream.Close();
            }
        }

        /// <summary>保存新配置文件</summary>
        /// <param name="filePath">要保存的路径</param>
        /// <param name="dict">要保存的的键值对</param>
        /// <returns>保存是否成功。</returns>
        public static bool Save(string filePath, Dictionary<string, string> dict)
        {
            // File.Create truncates an existing file, so the file ends up holding only the pairs
            // in dict, in the dictionary's enumeration order.
            var fileStream = File.Create(filePath);
            var streamWriter = new StreamWriter(fileStream);
            try
            {
                foreach (var item in dict)
                {
                    //  写入键值对
                    streamWriter.WriteLine(item.Key + "=" + item.Value);
                }
                // True is the only value returned; a write failure surfaces as the rethrown
                // exception after finally has closed both objects.
                return true;
            }
            catch
            {
                throw;
            }
            finally
            {
                 // Closing the writer flushes its buffered lines to the file.
                 streamWriter.Close();
                 fileStream.Close();
            }
        }
    }
}
