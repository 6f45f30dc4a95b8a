/*
 * Client for a cloud HTTP service: each public wrapper calls one endpoint under newupload/newpms
 * relative to Url and returns the response body as text. The wrappers go through one of three
 * request methods: Request with a single named field, RequestMorePara with a dictionary, or static
 * Request<T> with an object's properties. Each of these sets the process-wide certificate
 * callback, adds the static key as a "ticket" header and executes the call with RestSharp. Request
 * failures are rethrown as a new Exception. The string wrappers catch them, log them and return an
 * empty string, while heartBeatMon returns false.
 */
using log4net;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace MELREVIO.Server.Common
{
    public class HttpResetClient
    {

        /// <summary>
        /// Base address each endpoint path is appended to; it is public and mutable, so changing it
        /// redirects later calls on that instance, including the shared Instance.
        /// </summary>
        public string Url;

        ILog log = log4net.LogManager.GetLogger(typeof(HttpResetClient));

        /// <summary>
        /// Reads the CloudUploadUrl app setting; Url stays null if the setting is absent.
        /// </summary>
        public HttpResetClient()
        {
            Url = ConfigurationManager.AppSettings["CloudUploadUrl"];
        }

        public HttpResetClient(string url)
        {
            Url = url;
        }

        /// <summary>
        /// Built with the parameterless constructor when the type is first initialized, so it uses
        /// the CloudUploadUrl setting as it was at that moment.
        /// </summary>
        private static readonly HttpResetClient Instance = new HttpResetClient();
        public static HttpResetClient GetResetClient()
        {
            return Instance;
        }

        /// <summary>
        /// Sends a GET to the heart endpoint with an empty parameter name and value. Returns true
        /// only when the body is exactly "0", and false for any other body or any exception, which
        /// is not logged.
        /// </summary>
        public bool heartBeatMon()
        {
            bool res = true;
            try
            {
                string result = this.Request("", "", Url, "newupload/newpms/heart", Method.GET);
                if (result.Equals("0"))
                {
                    res = true;
                }
                else
                {
                    res = false;
                }
            }
            catch (Exception err)
            {
                res = false;
            }
            return res;
        }
        /// <summary>
        /// Sent as the "ticket" header by all three request methods; being static, it is shared by
        /// every instance and subclass.
        /// </summary>
        public static string key = "YOUR_TICKET_KEY";
        /// <summary>
        /// 初始化所有表数据
        /// </summary>
        /// <param name="hotelcode"></param>
        /// <returns></returns>
        public string initSwapData_new(string hotelcode, string initMember = "initMemeber")
        {
            string res = string.Empty;
            try
            {
                var dic = new Dictionary<string, string>();
                dic.Add("hotelCode", hotelcode);
                dic.Add("initMemeber", initMember);

                res = RequestMorePara(dic, Url, "newupload/newpms/initSwapData_new", Method.POST);
            }
            catch (Exception err)
            {
                log.Error("云端完全数据初始化失败:" + err.Message, err);
            }
            return res;
        }


        /// <summary>
        /// 初始化会员数据
        /// </summary>
        /// <param name="hotelcode"></param>
        /// <returns></returns>
        public string initMemberData_new(string hotelcode)
        {
            string res = string.Empty;
            try
            {
                res = Request("hotelCode", hotelcode, Url, "newupload/newpms/initMemberData_new", Method.POST);
            }
            catch (Exception err)
            {
                log.Error("云端完全数据初始化失败:" + err.Message, err);
            }
            return res;
        }


        /// <summary>
        /// 初始化营业数据根据指定的酒店code
        /// </summary>
        /// <param name="hotelcode"></param>
        /// <returns></returns>
        public string initBusinessSwapData(string hotelcode)
        {
            string res = string.Empty;
            try
            {
                res = Request("hotelCode", hotelcode, Url, "newupload/newpms/initBusinessSwapData", Method.POST);
            }
            catch (Exception err)
            {
                log.Error("云端营业数据初始化失败:" + err.Message, err);
            }
            return res;
        }


        /// <summary>
        /// Posts the text as the multipart field named xml; an empty result means either an empty
        /// response or a logged failure.
        /// </summary>
        public string upload(string xml)
        {
            string res = string.Empty;
            try
            {
                res = Request("xml", xml, Url, "newupload/newpms/xml", Method.POST);
            }
            catch (Exception err)
            {
                log.Error("数据上传云端失败:" + err.Message, err);
            }
            return res;
        }


        /// <summary>
        /// 积分换房上传到云端
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public string uploadIntegralRoomTarget(string xml)
        {
            string res = string.Empty;
            try
            {
                res = Request("xml", xml, Url, "newupload/newpms/integral/xml", Method.POST);
            }
            catch (Exception err)
            {
                log.Error("积分换房上传云端失败:" + err.Message, err);
            }
            return res;

        }


        public string getNewVerionhotelCode(string tel)
        {
            string res = string.Empty;
            try
            {
                res = Request("telPhone", tel, Url, "newupload/newpms/hotel/tel", Method.POST);
            }
            catch (Exception err)
            {
                log.Error("通过手机号获取云端代码失败:" + err.Message, err);
            }
            return res;
        }

        /// <summary>
        /// Request
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pamars"></param>
        /// <param name="uri"></param>
        /// <param name="method"></param>
        /// <param name="meode"></param>
        /// <returns></returns>
        public static string Request<T>(T pamars, string uri, string method, Method meode)
        {
            try
            {
                // The callback is a static, process-wide setting, so each request replaces
                // whatever callback was set elsewhere for HTTPS traffic in the process.
                ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
                var client = new RestClient(uri);
                // Forms an absolute address by joining with a slash, e.g. uri "X" and method "a/b"
                // give "X/a/b"; a trailing slash on uri would produce "//".
                var request = new RestRequest(new Uri(uri + "/" + method), meode);
                // Adds one parameter per public property of the compile-time type T, named after
                // the property and valued with its current value, so an object passed as its base
                // type sends only the base properties.
                foreach (var item in typeof(T).GetProperties())
                {
                    request.AddParameter(item.Name, item.GetValue(pamars, null));
                }
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("charset", "utf-8");
                request.AddHeader("ticket", key);
                IRestResponse response = client.Execute(request);
                return response.Content.ToString();
            }
            catch (Exception err)
            {
                // Only the original message is kept; the caught exception is not attached as the
                // inner exception.
                throw new Exception("请求底层ResetClient异常:" + err.Message);
            }
        }

        /// <summary>
        /// 证书验证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="certificate"></param>
        /// <param name="chain"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            // Accepts a server certificate only when no SSL policy error was reported.
            return errors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Request
        /// </summary>
        /// <param name="pamarsname"></param>
        /// <param name="pamarmcontent"></param>
        /// <param name="url"></param>
        /// <param name="method"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public string Request(string pamarsname, string pamarmcontent, string url, string method, Method mode)
        {
            try
            {
                ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
                var client = new RestClient(url);
                // The relative resource "/" + method is resolved against the client's base url.
                var request = new RestRequest("/" + method, mode);
                if (mode == Method.POST)
                {
                    // For POST the body is one hand-built multipart/form-data part: the boundary
                    // line, a Content-Disposition naming pamarsname, a blank line, the raw content
                    // and the closing boundary. For example, name "xml" and content "<a/>" yield a
                    // body whose only field is xml with value <a/>.
                    string content_type = "multipart/form-data; boundary=----WebKitFormBoundary7MA4YWxkTrZu0gW";
                    string content = "------WebKitFormBoundary7MA4YWxkTrZu0gW\r\nContent-Disposition: form-data; name=\"" + pamarsname + "\"" + "\r\n\r\n";
                    string endBoundary = "\r\n------WebKitFormBoundary7MA4YWxkTrZu0gW--";
                    content += (pamarmcontent + endBoundary);
                    // With ParameterType.RequestBody, RestSharp takes the parameter name as the
                    // body's content type, which is why content_type is passed as the name.
                    request.AddParameter(content_type, content, ParameterType.RequestBody);
                }
                else if (mode == Method.GET)
                {
                    request.AddParameter(pamarsname, pamarmcontent);
                }
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("ticket", key);
                request.AddHeader("charset", "utf-8");
                IRestResponse response = client.Execute(request);
                return response.Content.ToString();
            }
            catch (Exception err)
            {
                throw new Exception("请求底层ResetClient异常:" + err.Message);
            }
        }

        /// <summary>
        /// Adds every dictionary entry as a parameter on an absolute address built as in
        /// Request&lt;T&gt;, in the dictionary's enumeration order.
        /// </summary>
        public string RequestMorePara(Dictionary<string, string> paraTabel, string url, string method, Method mode)
        {
            try
            {
                ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
                var client = new RestClient(url);
                var request = new RestRequest(new Uri(url + "/" + method), mode);
                foreach (var item in paraTabel)
                {
                    request.AddParameter(item.Key, item.Value);
                }
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("ticket", key);
                request.AddHeader("charset", "utf-8");
                IRestResponse response = client.Execute(request);
                return response.Content.ToString();
            }
            catch (Exception err)
            {
                throw new Exception("请求底层ResetClient异常:" + err.Message);
            }
        }
    }
}
