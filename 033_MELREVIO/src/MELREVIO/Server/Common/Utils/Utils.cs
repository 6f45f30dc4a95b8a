// 补写：首次提交缺少本部分的服务端通用工具类（MELREVIO.Server.Common.Utils.Utils），按调用方（033 ServerInfo、TvSystem 等，019 Common.Utils.Utils）写出；
// 这里只有调用方用到、且不依赖服务端数据库的成员，行为按调用处与名称推定。
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;

namespace MELREVIO.Server.Common.Utils
{
    public class Utils
    {
        /// <summary>
        /// 执行程序名称（不含 .exe）
        /// </summary>
        public static string CallExeName
        {
            get
            {
                // GetEntryAssembly can be null when the process starts from unmanaged code, so the
                // executing assembly stands in. The match on .exe is case-sensitive; for example,
                // Shop.exe gives Shop.
                string location = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location;
                return Path.GetFileName(location).Replace(@".exe", "");
            }
        }

        /// <summary>
        /// 程序版本
        /// </summary>
        public static Version CurrentVersion
        {
            get { return (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version; }
        }

        /// <summary>
        /// 程序目录
        /// </summary>
        public static string CurrentApplicationDirectory
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>
        /// 时间戳（1970-01-01 UTC 起的秒数）
        /// </summary>
        public static Int64 GetTimeSpan()
        {
            // Subtraction ignores DateTimeKind, so this epoch still counts from midnight UTC.
            // Convert.ToInt64 rounds to the nearest second instead of cutting, so x.6 seconds
            // gives x+1.
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
        }

        /// <summary>
        /// 时间戳转本地时间
        /// </summary>
        public static DateTime TimeSpanToDateTime(Int64 timeSpan)
        {
            // Adds the seconds to a UTC epoch, then shifts the result by the server's time zone.
            // This reverses GetTimeSpan up to that rounding.
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(timeSpan).ToLocalTime();
        }

        /// <summary>
        /// MD5 摘要（UTF-8，32 位小写十六进制）
        /// </summary>
        public static string MD5(string str)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                // A null input hashes as the empty string instead of throwing. "x2" turns the 16
                // bytes into 32 lowercase hex characters.
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(str ?? string.Empty));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Base64 编码
        /// </summary>
        /// <param name="source">原文</param>
        /// <param name="encodeType">字符编码名，如 utf-8</param>
        public static string EncodeBase64(string source, string encodeType)
        {
            // GetEncoding throws ArgumentException for an encoding name it does not know.
            return Convert.ToBase64String(Encoding.GetEncoding(encodeType).GetBytes(source));
        }

        /// <summary>
        /// GET 请求，返回应答正文（UTF-8）
        /// </summary>
        /// <param name="url">地址</param>
        /// <param name="queryString">查询参数，a=1&amp;b=2</param>
        public static string HttpGet(string url, string queryString)
        {
            // The query string is not encoded. For example, h/p with a=2 gives h/p?a=2, and
            // h/p?x=1 with a=2 gives h/p?x=1&a=2.
            string fullUrl = string.IsNullOrEmpty(queryString) ? url : url + (url.Contains("?") ? "&" : "?") + queryString;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(fullUrl);
            request.Method = "GET";
            // GetResponse throws WebException on a failed connection or a non-success status, so
            // no error body reaches the caller.
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        // 补写：首次提交缺少以下成员，按调用方（018 BatchUploadVM.CheckData：逐个文件名拼回“文件夹\名称”读取，并以去掉扩展名的名称比对菜品编号）写出
        /// <summary>
        /// 文件夹下各文件的文件名（含扩展名，不含路径；不含子文件夹）
        /// </summary>
        /// <param name="path">文件夹</param>
        public static List<string> GetFiles(string path)
        {
            List<string> names = new List<string>();
            // Only the top level is listed, in no guaranteed order; a missing folder throws
            // DirectoryNotFoundException.
            foreach (string file in Directory.GetFiles(path))
            {
                // Only the name is kept, so callers must join it back with the same folder to open
                // the file.
                names.Add(Path.GetFileName(file));
            }
            return names;
        }
    }
}
