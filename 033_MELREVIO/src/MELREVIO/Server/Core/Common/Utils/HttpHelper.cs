// 补写：首次提交缺少此类（MELREVIO.Server.Core.Common.Utils.HttpHelper），按调用方（QuhuhuCalling）写出，只有调用方用到的成员。
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace MELREVIO.Server.Core.Common.Utils
{
    public static class HttpHelper
    {
        /// <summary>
        /// 以表单（application/x-www-form-urlencoded，UTF-8）POST 参数，返回应答正文
        /// </summary>
        /// <param name="url">地址</param>
        /// <param name="parameters">表单参数</param>
        public static string Post(string url, IDictionary<string, string> parameters)
        {
            // Pairs go out in the order the dictionary enumerates them.
            StringBuilder body = new StringBuilder();
            foreach (KeyValuePair<string, string> item in parameters)
            {
                if (body.Length > 0)
                {
                    body.Append("&");
                }
                // Keys and values are URL-encoded as UTF-8, with a space becoming +, and a null
                // value is sent as an empty field. For example, name "a b" and memo null give
                // name=a+b&memo=.
                body.Append(HttpUtility.UrlEncode(item.Key, Encoding.UTF8)).Append("=").Append(HttpUtility.UrlEncode(item.Value ?? string.Empty, Encoding.UTF8));
            }
            byte[] data = Encoding.UTF8.GetBytes(body.ToString());
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            // ContentLength must be set before GetRequestStream, and it counts bytes of the UTF-8
            // body, not characters.
            request.ContentLength = data.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
            // No Timeout is set, so the HttpWebRequest default of 100 seconds applies. A
            // non-success status throws WebException from GetResponse.
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
