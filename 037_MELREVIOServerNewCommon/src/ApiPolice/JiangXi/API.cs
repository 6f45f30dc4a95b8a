/*
 * Sends guest data to a remote endpoint whose address and key values come from an ApiPoliceType,
 * and hands back what the server replies. Each posting method follows the same path: it serializes
 * the request model to JSON with Newtonsoft.Json, encrypts it with a Crypto built from pamram1 and
 * pamram2, converts the result to Base64 and POSTs those ASCII bytes to Ipaddress.ipaddress. call
 * and getCustomers turn the reply into model objects, while checkIn, checkOut, exchange and report
 * return the raw reply text. The only state the methods share is the logger, so they can be called
 * in any order, and each posting method catches and logs its own exceptions instead of throwing
 * them.
 */
using MELREVIO.Server.NewCommon.ApiPolice.JiangXi.Model;
using log4net;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace MELREVIO.Server.NewCommon.ApiPolice.JiangXi
{
    /// <summary>
    /// An instance holds nothing but its logger, so one instance can serve any number of calls to
    /// any of its methods.
    /// </summary>
    public class API
    {
        /// <summary>
        /// 运行日志
        /// </summary>
        private ILog u_log = LogManager.GetLogger(typeof(API));
        /// <summary>
        /// 请求 旅客登记接口 
        /// </summary>
        /// <param name="api">接口对象</param>
        public response call(MELREVIO.Server.NewModel.ApiPolice.ApiPoliceType api, requestCall call)
        {
            // Built before the try so that if the request or parsing throws, the caller gets this
            // empty object rather than null.
            response i_response = new response();
            // s_result only builds the error text for the log; the method itself always returns
            // i_response.
            string s_responseFromServer = string.Empty, s_result = string.Empty;
            try
            {
                // A null address is turned into an empty string, which WebRequest.Create rejects
                // with UriFormatException. A null api or Ipaddress throws NullReferenceException
                // instead. Either way the catch below handles it.
                HttpWebRequest i_request = (HttpWebRequest)WebRequest.Create(api.Ipaddress.ipaddress ?? "");
                // A new Crypto is made for every call from the endpoint's pamram1 and pamram2, so
                // changing those values on the ApiPoliceType takes effect on the next request.
                Crypto i_crypto = Crypto.Create(Convert.ToInt16("0"), "UTF8", api.Pamram1.pamram1, api.Pamram2.pamram2);
                string s_json = Newtonsoft.Json.JsonConvert.SerializeObject(call);
                string s_encrypt = i_crypto.Encrypt(s_json);
                // The encrypted text is taken as UTF-8 bytes and turned into Base64, so the body
                // holds only ASCII characters and the ASCII encoding on the next line loses
                // nothing.
                string s_base64 = Crypto.GetBase64FromString(s_encrypt, Crypto.GetEncoding("UTF8"));
                byte[] b_requestByte = Encoding.ASCII.GetBytes(s_base64);
                i_request.Method = "POST";
                // ContentLength must be set before GetRequestStream is called, and it must equal
                // the number of bytes written, or HttpWebRequest rejects the write.
                i_request.ContentLength = b_requestByte.Length;
                u_log.Info("参数:" + s_json + ",加密:" + s_encrypt + "，64位加密:" + s_base64);
                // Disposing the request stream finishes the upload; only after that does
                // GetResponse send the request and wait for the server.
                using (Stream s_requestStream = i_request.GetRequestStream())
                {
                    s_requestStream.Write(b_requestByte, 0, b_requestByte.Length);
                }
                // GetResponse throws WebException on an HTTP error status, so error replies go to
                // the catch block and are never parsed.
                using (WebResponse i_webResponse = i_request.GetResponse())
                using (StreamReader i_reader = new StreamReader(i_webResponse.GetResponseStream()))
                {
                    s_responseFromServer = i_reader.ReadToEnd();
                }
                // This reply is parsed as plain JSON with no decryption, unlike the customer list
                // in getCustomers.
                i_response = Newtonsoft.Json.JsonConvert.DeserializeObject<response>(s_responseFromServer);
                u_log.Info("返回结果" + s_responseFromServer);
            }
            catch (Exception i_ex)
            {
                s_result = "出错：" + i_ex.ToString();
                u_log.Error(string.Format("时间:{0},结果:{1},{2}", DateTime.Now, s_result, i_ex));
            }
            // On failure this is the empty response created at the start. On success it is
            // whatever the server's JSON deserialized to.
            return i_response;
        }

        /// <summary>
        /// 向公安提供旅客入住信息
        /// </summary>
        /// <param name="api">接口地址</param>
        /// <param name="get">旅客入住信息</param>
        public List<customer> getCustomers(MELREVIO.Server.NewModel.ApiPolice.ApiPoliceType api, requestGet get)
        {
            string s_responseFromServer = string.Empty, s_result = string.Empty;
            // If the request or any decoding step throws, the caller receives this empty list.
            List<customer> i_customers = new List<customer>();
            try
            {
                HttpWebRequest i_request = (HttpWebRequest)WebRequest.Create(api.Ipaddress.ipaddress ?? "");
                Crypto i_crypto = Crypto.Create(Convert.ToInt16("0"), "UTF8", api.Pamram1.pamram1, api.Pamram2.pamram2);
                string s_json = Newtonsoft.Json.JsonConvert.SerializeObject(get);
                string s_encrypt = i_crypto.Encrypt(s_json);
                string s_base64 = Crypto.GetBase64FromString(s_encrypt, Crypto.GetEncoding("UTF8"));
                byte[] b_requestByte = Encoding.ASCII.GetBytes(s_base64);
                i_request.Method = "POST";
                i_request.ContentLength = b_requestByte.Length;
                u_log.Info("参数:" + s_json + ",加密:" + s_encrypt + "，64位加密:" + s_base64);
                using (Stream s_requestStream = i_request.GetRequestStream())
                {
                    s_requestStream.Write(b_requestByte, 0, b_requestByte.Length);
                }
                using (WebResponse i_webResponse = i_request.GetResponse())
                using (StreamReader i_reader = new StreamReader(i_webResponse.GetResponseStream()))
                {
                    s_responseFromServer = i_reader.ReadToEnd();
                }
                u_log.Info("返回结果" + s_responseFromServer);

                // Only the customers field of the reply is protected. The envelope itself is plain
                // JSON, so it is parsed before anything is decoded.
                resposeGet i_resposeGet = Newtonsoft.Json.JsonConvert.DeserializeObject<resposeGet>(s_responseFromServer);
                // The request encoding is undone in reverse order: first Base64, then decryption
                // with the same i_crypto. This works only because the server used the same pamram1
                // and pamram2 values.
                s_responseFromServer = Crypto.GetStringFromBase64(i_resposeGet.customers, Crypto.GetEncoding("UTF8"));
                s_responseFromServer = i_crypto.Decrypt(s_responseFromServer);
                u_log.Info("旅客入住信息已解密");
                // The decrypted text must be a JSON array of customer objects. Otherwise this
                // throws, and the empty list from the start is returned.
                i_customers = Newtonsoft.Json.JsonConvert.DeserializeObject<List<customer>>(s_responseFromServer);
            }
            catch (Exception i_ex)
            {
                s_result = "出错：" + i_ex.ToString();
                u_log.Error(string.Format("时间:{0},结果:{1},{2}", DateTime.Now, s_result, i_ex));
            }
            return i_customers;
        }

        /// <summary>
        /// 发送入住信息
        /// </summary>
        /// <param name="api">接口地址</param>
        /// <param name="checkIn">入住信息</param>
        public string checkIn(MELREVIO.Server.NewModel.ApiPolice.ApiPoliceType api, requestCheckIn checkIn)
        {
            // The same string carries either the server reply or the error text, so callers must
            // tell them apart by the "出错：" prefix set in the catch.
            string s_responseFromServer = string.Empty;
            string s_url = api.Ipaddress.ipaddress ?? "";
            try
            {
                HttpWebRequest i_request = (HttpWebRequest)WebRequest.Create(s_url);
                Crypto i_crypto = Crypto.Create(Convert.ToInt16("0"), "UTF8", api.Pamram1.pamram1, api.Pamram2.pamram2);
                string s_json = Newtonsoft.Json.JsonConvert.SerializeObject(checkIn);
                // Only the room name is logged here, not the whole JSON, unlike in call and
                // report.
                u_log.Info("chckin参数："+checkIn.room_name);
                string s_encrypt = i_crypto.Encrypt(s_json);
                string s_base64 = Crypto.GetBase64FromString(s_encrypt, Crypto.GetEncoding("UTF8"));
                byte[] b_requestByte = Encoding.ASCII.GetBytes(s_base64);
                i_request.Method = "POST";
                i_request.ContentLength = b_requestByte.Length;
                u_log.Info("加密:" + s_encrypt + "，64位加密:" + s_base64);
                using (Stream s_requestStream = i_request.GetRequestStream())
                {
                    s_requestStream.Write(b_requestByte, 0, b_requestByte.Length);
                }
                using (WebResponse i_webResponse = i_request.GetResponse())
                using (StreamReader i_reader = new StreamReader(i_webResponse.GetResponseStream()))
                {
                    s_responseFromServer = i_reader.ReadToEnd();
                }
                u_log.Info("返回结果" + s_responseFromServer);
            }
            catch (Exception i_ex)
            {
                // The exception text replaces any partial reply, so a failure after the body was
                // read still returns the error string.
                s_responseFromServer = "出错：" + i_ex.ToString();
                u_log.Error(string.Format("时间:{0},结果:{1},{2}", DateTime.Now, s_responseFromServer, i_ex));
            }
            return s_responseFromServer;
        }

        /// <summary>
        /// 发送退房信息
        /// </summary>
        /// <param name="api">接口地址</param>
        /// <param name="checkOut">退房信息</param>
        public string checkOut(MELREVIO.Server.NewModel.ApiPolice.ApiPoliceType api, requestCheckOut checkOut)
        {
            // Follows the same encrypt, Base64 and POST round trip as checkIn. Only the serialized
            // model differs.
            string s_responseFromServer = string.Empty;
            string s_url = api.Ipaddress.ipaddress ?? "";
            try
            {
                HttpWebRequest i_request = (HttpWebRequest)WebRequest.Create(s_url);
                Crypto i_crypto = Crypto.Create(Convert.ToInt16("0"), "UTF8", api.Pamram1.pamram1, api.Pamram2.pamram2);
                string s_json = Newtonsoft.Json.JsonConvert.SerializeObject(checkOut);
                string s_encrypt = i_crypto.Encrypt(s_json);
                string s_base64 = Crypto.GetBase64FromString(s_encrypt, Crypto.GetEncoding("UTF8"));
                byte[] b_requestByte = Encoding.ASCII.GetBytes(s_base64);
                i_request.Method = "POST";
                i_request.ContentLength = b_requestByte.Length;
                u_log.Info("加密:" + s_encrypt + "，64位加密:" + s_base64);
                using (Stream s_requestStream = i_request.GetRequestStream())
                {
                    s_requestStream.Write(b_requestByte, 0, b_requestByte.Length);
                }
                using (WebResponse i_webResponse = i_request.GetResponse())
                using (StreamReader i_reader = new StreamReader(i_webResponse.GetResponseStream()))
                {
                    s_responseFromServer = i_reader.ReadToEnd();
                }
                u_log.Info("返回结果" + s_responseFromServer);
            }
            catch (Exception i_ex)
            {
                // As in checkIn, the returned string starts with "出错：" when the call failed.
                s_responseFromServer = "出错：" + i_ex.ToString();
                u_log.Error(string.Format("时间:{0},结果:{1},{2}", DateTime.Now, s_responseFromServer, i_ex));
            }
            return s_responseFromServer;
        }

        /// <summary>
        /// 发送换房信息
        /// </summary>
        /// <param name="api">接口地址</param>
        /// <param name="exchange">换房信息</param>
        public string exchange(MELREVIO.Server.NewModel.ApiPolice.ApiPoliceType api, requestExchange exchange)
        {
            // The request model is serialized and sent exactly as in checkIn. The parameter
            // shadows the method name, so inside the body exchange means the request object.
            string s_responseFromServer = string.Empty;
            string s_url = api.Ipaddress.ipaddress ?? "";
            try
            {
                HttpWebRequest i_request = (HttpWebRequest)WebRequest.Create(s_url);
                Crypto i_crypto = Crypto.Create(Convert.ToInt16("0"), "UTF8", api.Pamram1.pamram1, api.Pamram2.pamram2);
                string s_json = Newtonsoft.Json.JsonConvert.SerializeObject(exchange);
                string s_encrypt = i_crypto.Encrypt(s_json);
                string s_base64 = Crypto.GetBase64FromString(s_encrypt, Crypto.GetEncoding("UTF8"));
                byte[] b_requestByte = Encoding.ASCII.GetBytes(s_base64);
                i_request.Method = "POST";
                i_request.ContentLength = b_requestByte.Length;
                u_log.Info("加密:" + s_encrypt + "，64位加密:" + s_base64);
                using (Stream s_requestStream = i_request.GetRequestStream())
                {
                    s_requestStream.Write(b_requestByte, 0, b_requestByte.Length);
                }
                using (WebResponse i_webResponse = i_request.GetResponse())
                using (StreamReader i_reader = new StreamReader(i_webResponse.GetResponseStream()))
                {
                    s_responseFromServer = i_reader.ReadToEnd();
                }
                u_log.Info("返回结果" + s_responseFromServer);
            }
            catch (Exception i_ex)
            {
                // Failures return the error text rather than throwing, matching checkIn and
                // checkOut.
                s_responseFromServer = "出错：" + i_ex.ToString();
                u_log.Error(string.Format("时间:{0},结果:{1},{2}",DateTime.Now, s_responseFromServer,i_ex));
            }
            return s_responseFromServer;
        }

        /// <summary>
        /// 发送报告事件
        /// </summary>
        /// <param name="api">接口地址</param>
        /// <param name="report">报告事件信息</param>
        public string report(MELREVIO.Server.NewModel.ApiPolice.ApiPoliceType api, requestReport report)
        {
            // Same round trip as the other string-returning methods, but like call it logs the
            // plain JSON beside the encrypted forms.
            string s_responseFromServer = string.Empty;
            string s_url = api.Ipaddress.ipaddress ?? "";
            try
            {
                HttpWebRequest i_request = (HttpWebRequest)WebRequest.Create(s_url);
                Crypto i_crypto = Crypto.Create(Convert.ToInt16("0"), "UTF8", api.Pamram1.pamram1, api.Pamram2.pamram2);
                string s_json = Newtonsoft.Json.JsonConvert.SerializeObject(report);
                string s_encrypt = i_crypto.Encrypt(s_json);
                string s_base64 = Crypto.GetBase64FromString(s_encrypt, Crypto.GetEncoding("UTF8"));
                byte[] b_requestByte = Encoding.ASCII.GetBytes(s_base64);
                i_request.Method = "POST";
                i_request.ContentLength = b_requestByte.Length;
                u_log.Info("参数:" + s_json + ",加密:" + s_encrypt + "，64位加密:" + s_base64);
                using (Stream s_requestStream = i_request.GetRequestStream())
                {
                    s_requestStream.Write(b_requestByte, 0, b_requestByte.Length);
                }
                using (WebResponse i_webResponse = i_request.GetResponse())
                using (StreamReader i_reader = new StreamReader(i_webResponse.GetResponseStream()))
                {
                    s_responseFromServer = i_reader.ReadToEnd();
                }
                u_log.Info("返回结果" + s_responseFromServer);
            }
            catch (Exception i_ex)
            {
                // The error text is both logged and returned, so it reaches the caller in place of
                // a server reply.
                s_responseFromServer = "出错：" + i_ex.ToString();
                u_log.Error(string.Format("时间:{0},结果:{1},{2}", DateTime.Now, s_responseFromServer, i_ex));
            }
            return s_responseFromServer;
        }

        /// <summary>
        /// 转换证件类型
        /// </summary>
        /// <param name="type">证件类型</param>
        public int getIDCardType(int type)
        {
            // Starts at 0, and only case 414 ever changes it.
            int n_type = 0;
            // For example, 414 gives 3 and 111 gives 0. The cases 113 and 990 break without
            // assigning, so they also give 0, as does any value not listed. Only 414 yields a
            // nonzero result.
            switch (type)
            {
                case 111:
                    n_type = 0;
                    break;
                case 414:
                    n_type = 3;
                    break;
                case 113:
                    break;
                case 990:
                    break;
                default:
                    n_type = 0;
                    break;

            }
            return n_type;
        }
    }
}
