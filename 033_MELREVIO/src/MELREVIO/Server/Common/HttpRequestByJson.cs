// 补写：首次提交缺少此类（MELREVIO.Server.Common.HttpRequestByJson），按调用方
// （TvSystem、Registerbypad）写出：以 POST 提交 JSON 文本并返回应答文本，写法同 QuhuhuOrder.WebRequestPostJson。
// 网络错误、超时与 HTTP 错误状态以 WebException 抛给调用方（调用方各自 try/catch）。
using System.IO;
using System.Net;
using System.Text;

namespace MELREVIO.Server.Common
{
    /// <summary>
    /// 以 JSON 提交的 HTTP 请求
    /// </summary>
    public class HttpRequestByJson
    {
        /// <summary>
        /// post 提交Josn格式data
        /// </summary>
        /// <param name="url">url</param>
        /// <param name="postData">json 格式的value</param>
        /// <param name="timeout">超时(毫秒)</param>
        /// <returns>应答内容</returns>
        public string WebRequestPostJson(string url, string postData, int timeout)
        {
            HttpWebRequest webRequest = WebRequest.Create(url) as HttpWebRequest;
            webRequest.Method = "POST";
            webRequest.ContentType = "application/json; charset=utf-8";
            webRequest.Accept = "application/json";
            webRequest.Timeout = timeout;

            byte[] postdatabytes = Encoding.UTF8.GetBytes(postData ?? string.Empty);
            webRequest.ContentLength = postdatabytes.Length;
            using (Stream stream = webRequest.GetRequestStream())
            {
                stream.Write(postdatabytes, 0, postdatabytes.Length);
            }

            using (WebResponse response = webRequest.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// post 提交Josn格式data 到 url 下的某个操作（如 "/bar/pms/" 下的 openRoom、closeRoom、changeRoom）
        /// </summary>
        /// <param name="url">接口地址（以 / 结尾）</param>
        /// <param name="postData">json 格式的value</param>
        /// <param name="timeout">超时(毫秒)</param>
        /// <param name="method">操作名，接在 url 之后</param>
        /// <returns>应答内容</returns>
        public string WebRequestPostJson(string url, string postData, int timeout, string method)
        {
            return WebRequestPostJson(url + method, postData, timeout);
        }

        /// <summary>
        /// 拼联科技电视接口：post 提交Josn格式data，url 为对方给出的完整接口地址
        /// </summary>
        public string WebRequestPostJsonPingjie(string url, string postData, int timeout)
        {
            return WebRequestPostJson(url, postData, timeout);
        }
    }
}
