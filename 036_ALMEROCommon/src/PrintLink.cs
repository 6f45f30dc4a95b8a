using ALMERO.Common.Config;
using System.IO;

namespace ALMERO.Common
{
   public class PrintLink
    {
        //判断是否存在配置
       public static bool IsExistKey(string key)
        {
            return GetProperties().ContainsKey(key);
        }

        /// <summary>
        /// 初始化GetProperties读取文件
        /// </summary>
        /// <returns></returns>
        private static PropertiesUtil GetProperties()
        {
            // Relative path, resolved against the current working directory.
            return new PropertiesUtil(Constants.PrintLinkName);
        }
        /// <summary>
        /// 插入配置
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static PropertiesUtil InsertProperties(string key)
        {
            return new PropertiesUtil(Constants.PrintLinkName, key);
        }

        /// <summary>
        /// 获取配置
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetValue(string key)
        {
            if (GetProperties().ContainsKey(key))
            {
                return GetProperties()[key].ToString();
            }
            return string.Empty;
        }

        //打印链接IP
        public static string GetPrintLinkIp()
        {
            return GetValue("PrintLink.IP");

        }
        //打印链接Port
        public static string GetPrintLinkProt()
        {
            return GetValue("PrintLink.Port");

        }

          /// <summary>
        /// 更新属性文件值
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        public static void SetValue(string ip, string port)
        {
            // FileMode.OpenOrCreate creates the file when it does not exist yet; it is truncated to zero
            // length first so the two lines below replace the whole file, dropping any other keys.
            FileStream fs = new FileStream("PrintLink.properties", FileMode.OpenOrCreate, FileAccess.ReadWrite);
            fs.SetLength(0);
            fs.Close();
            // The literal file name here must match Constants.PrintLinkName or reads and writes go
            // to different files.
            StreamWriter sw = File.AppendText("PrintLink.properties");
            sw.WriteLine("PrintLink.IP=" + ip);
            sw.WriteLine("PrintLink.Port=" + port);
            sw.Close();
        }

    }
}
