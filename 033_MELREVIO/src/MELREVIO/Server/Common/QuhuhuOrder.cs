/*
 * Reports accept and refuse decisions, check-in, check-out and room changes for orders to a remote
 * service, signing each request with HmacHelper.buildMyHMAC over a sorted parameter set and the
 * TOKEN field. ConfirmOrder and RefuseOrder send their fields as a form-encoded string through
 * Post, while CheckIn, CheckOut and ChangeRoom stamp version, pmsId and hmac onto a
 * QunarCheckOrderModel and send it as JSON through WebRequestPostJson. Every non-empty reply is
 * parsed as a JSON object whose code "0" means Constants.SUCCESS, otherwise its msg is returned.
 * Every address is the configured url, then pmsId, then the endpoint path.
 */
using MELREVIO.Server.Core.Common;
using MELREVIO.Server.Models;
using MELREVIO.Server.Models.Utils;
using log4net;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.IO;
using System.Net.Security;
using System.Web;
using System.Web.Script.Serialization;
using System.Xml.Serialization;
using MELREVIO.Server.Core.Common.Utils;

namespace MELREVIO.Server.Common
{
    public class QuhuhuOrder
    {
        /// <summary>
        /// Request payloads are written through this logger at Error level, which log4net emits
        /// under any threshold up to Error.
        /// </summary>
        ILog log = LogManager.GetLogger(typeof(QuhuhuOrder));
        /// <summary>
        /// url, version and pmsId are read once when the type initializes; a missing setting is
        /// null, which concatenates as empty in addresses but is added as a null value to the
        /// signed and sent sets.
        /// </summary>
        private static string url = System.Configuration.ConfigurationManager.AppSettings["QuhuhuUrl"];
        private static string version = System.Configuration.ConfigurationManager.AppSettings["QuhuhuVersion"];
        private static string pmsId = System.Configuration.ConfigurationManager.AppSettings["QuhuhuPmsId"];
        /// <summary>
        /// Key passed to HmacHelper.buildMyHMAC for every request this class signs; it is never
        /// added to the sent fields.
        /// </summary>
        private static string TOKEN = "YOUR_TOKEN";

        public QuhuhuOrder()
        { }

        #region 确认预定订单
        /// <summary>
        /// 确认预定订单
        /// </summary>
        /// <param name="channelCode">渠道代码</param>
        /// <param name="holteCode">门店代码</param>
        /// <param name="channelOrderNo">渠道订单号</param>
        /// <param name="confirmNo">确认编号</param>
        /// <param name="operatorGuid">操作人ID</param>
        /// <param name="operatorName">操作人姓名</param>
        /// <returns></returns>
        public string ConfirmOrder(string channelCode, string holteCode, string channelOrderNo, string confirmNo, string operatorGuid, string operatorName)
        {
            // With pmsId "P1" the address becomes url + "P1/order/confirmOrder.do", so url must
            // end with a separator.
            String URL = url + pmsId + "/order/confirmOrder.do";
            // SortedDictionary gives a stable key order for the signature, which is computed over
            // these exact key strings.
            SortedDictionary<string, string> sParaTemp = new SortedDictionary<string, string>();
            sParaTemp.Add("version", version);
            sParaTemp.Add("pmsId", pmsId);
            sParaTemp.Add("channelCode", channelCode);
            sParaTemp.Add("hotelNo", holteCode);
            sParaTemp.Add("channelOrderNo", channelOrderNo);
            sParaTemp.Add("confirmNo", confirmNo);
            sParaTemp.Add("operatorGuid", operatorGuid);
            sParaTemp.Add("operatorName", operatorName);

            // hmac is not in sParaTemp, so the signature covers only the eight business fields.
            String signHmac = HmacHelper.buildMyHMAC(sParaTemp, TOKEN);
            // The sent set repeats the signed keys character for character. If either copy
            // changes, the signature and the sent fields no longer match.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("version", version);
            dic.Add("pmsId", pmsId);
            dic.Add("channelCode", channelCode);
            dic.Add("hotelNo", holteCode);
            dic.Add("channelOrderNo", channelOrderNo);
            dic.Add("confirmNo", confirmNo);
            dic.Add("operatorGuid", operatorGuid);
            dic.Add("operatorName", operatorName);
            // Added only to the sent set, after signing, because it is the signature over the
            // other fields.
            dic.Add("hmac", signHmac);
            // HmacHelper.CreateLinkString turns dic into the string that Post writes as the
            // request body.
            string strPara = HmacHelper.CreateLinkString(dic);
            try
            {
                log.Error("-----qunar order ConfirmOrder start-------");
                log.Error(strPara);
                log.Error("-----qunar order ConfirmOrder end-------");
                // 15000 is the timeout in milliseconds. Post returns an exception's message
                // instead of throwing, and that text is normally not valid JSON, so the
                // deserializer throws and this method returns Constants.ERROR0.
                String strText = Post(URL, strPara, 15000);
                if (string.IsNullOrEmpty(strText) == false)
                {
                    JavaScriptSerializer jsss = new JavaScriptSerializer();
                    Dictionary<String, Object> ls_objDictionary = (Dictionary<string, object>)jsss.DeserializeObject(strText);
                    // ContainsKey guards the code lookup, so a reply without code falls to msg; if
                    // msg is also missing, or code is null, the lookup throws and the catch
                    // returns Constants.ERROR0. Example: {"code":"1","msg":"room full"} returns
                    // "room full".
                    if (ls_objDictionary.ContainsKey("code") && ls_objDictionary["code"].ToString() == "0")
                    {
                        return Constants.SUCCESS;
                    }
                    else
                        return ls_objDictionary["msg"].ToString();
                }
                // Reached only when Post returns null or an empty body; a failed post returns a
                // non-empty message instead.
                return Constants.SUCCESS;
            }
            catch (Exception )
            {
                return Constants.ERROR0;
            }
        }
        #endregion

        #region 拒绝预定订单
        /// <summary>
        /// 拒绝预定订单
        /// </summary>
        /// <param name="channelCode">渠道代码</param>
        /// <param name="holteCode">门店代码</param>
        /// <param name="channelOrderNo">渠道订单号</param>
        /// <param name="confirmNo">确认编号</param>
        /// <param name="reasonType">拒绝原因类型</param>
        /// <param name="reason">拒绝原因</param>
        /// <param name="operatorGuid">操作人ID</param>
        /// <param name="operatorName">操作人姓名</param>
        /// <returns></returns>
        public string RefuseOrder(string channelCode, string holteCode, string channelOrderNo, string confirmNo, string reasonType, string reason, string operatorGuid, string operatorName)
        {
            // Same signing and sending steps as ConfirmOrder, with reasonType and reason added to
            // both the signed and the sent sets, which must keep identical keys and values.
            String URL = url + pmsId + "/order/refuseOrder.do";
            SortedDictionary<string, string> sParaTemp =new SortedDictionary<string, string>();
            sParaTemp.Add("version", version);
            sParaTemp.Add("pmsId", pmsId);
            sParaTemp.Add("channelCode", channelCode);
            sParaTemp.Add("hotelNo", holteCode);
            sParaTemp.Add("channelOrderNo", channelOrderNo);
            sParaTemp.Add("confirmNo", confirmNo);
            sParaTemp.Add("reasonType", reasonType);
            sParaTemp.Add("reason", reason);
            sParaTemp.Add("operatorGuid", operatorGuid);
            sParaTemp.Add("operatorName", operatorName);

            String signHmac = HmacHelper.buildMyHMAC(sParaTemp, TOKEN);

            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("version", version);
            dic.Add("pmsId", pmsId);
            dic.Add("channelCode", channelCode);
            dic.Add("hotelNo", holteCode);
            dic.Add("channelOrderNo", channelOrderNo);
            dic.Add("confirmNo", confirmNo);
            dic.Add("reasonType", reasonType);
            dic.Add("reason", reason);
            dic.Add("operatorGuid", operatorGuid);
            dic.Add("operatorName", operatorName);
            dic.Add("hmac", signHmac);
            string strPara = HmacHelper.CreateLinkString(dic);
            try
            {
                log.Error("-----qunar order RefuseOrder start-------");
                log.Error(strPara);
                log.Error("-----qunar order RefuseOrder end-------");

                String strText = Post(URL, strPara, 15000);
                if (string.IsNullOrEmpty(strText) == false)
                {
                    JavaScriptSerializer jsss = new JavaScriptSerializer();
                    Dictionary<String, Object> ls_objDictionary = (Dictionary<string, object>)jsss.DeserializeObject(strText);
                    // A reply of {"code":0} also succeeds, because the number 0 becomes "0"
                    // through ToString.
                    if (ls_objDictionary.ContainsKey("code") && ls_objDictionary["code"].ToString() == "0")
                    {
                        return Constants.SUCCESS;
                    }
                    else
                        return ls_objDictionary["msg"].ToString();
                }
                return Constants.SUCCESS;
            }
            catch (Exception )
            {
                return Constants.ERROR0;
            }
        }
        #endregion

        #region 入住
        /// <summary>
        /// 入住
        /// </summary>
        /// <param name="qunarCheckOrder">订单信息</param>
        /// <returns></returns>
        public string CheckIn(QunarCheckOrderModel qunarCheckOrder)
        {
            String URL = url + pmsId + "/order/checkInAudit.do";
            // version and pmsId are overwritten on the caller's model, so the JSON carries the
            // configured values whatever the caller set, and the model keeps them after the call.
            qunarCheckOrder.version = version;
            qunarCheckOrder.pmsId = pmsId;
            // Only these five values enter the signature; changing any of them on the model after
            // this point would make the sent JSON disagree with the hmac.
            SortedDictionary<string, string> sParaTemp = new SortedDictionary<string, string>();
            sParaTemp.Add("version", version);
            sParaTemp.Add("pmsId", pmsId);
            sParaTemp.Add("channelCode", qunarCheckOrder.channelCode);
            sParaTemp.Add("hotelNo", qunarCheckOrder.hotelNo);
            sParaTemp.Add("channelOrderNo", qunarCheckOrder.channelOrderNo);
            String signHmac = HmacHelper.buildMyHMAC(sParaTemp, TOKEN);
            // Set before serializing so the signature travels inside the JSON body.
            qunarCheckOrder.hmac = signHmac;

            JavaScriptSerializer jss = new JavaScriptSerializer();
            // JavaScriptSerializer writes the model's member names as JSON keys, so version, pmsId
            // and hmac go out under exactly those names.
            string data = jss.Serialize(qunarCheckOrder);
            try
            {
                log.Error("-----qunar order CheckIn start-------");
                log.Error(data);
                log.Error("-----qunar order CheckIn end-------");
                // Unlike Post, WebRequestPostJson lets exceptions through, and the catch below
                // returns the exception message itself, not Constants.ERROR0, for network and
                // parse failures.
                string strText = WebRequestPostJson(URL, data, 15000);
                if (string.IsNullOrEmpty(strText) == false)
                {
                    Dictionary<String, Object> ls_objDictionary = (Dictionary<string, object>)jss.DeserializeObject(strText);
                    if (ls_objDictionary.ContainsKey("code") && ls_objDictionary["code"].ToString() == "0")
                    {
                        return Constants.SUCCESS;
                    }
                    else
                        return ls_objDictionary["msg"].ToString();
                }
                return Constants.SUCCESS;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        #endregion

        #region 离店
        /// <summary>
        /// 离店
        /// </summary>
        /// <param name="qunarCheckOrder">订单信息</param>
        /// <returns></returns>
        public string CheckOut(QunarCheckOrderModel qunarCheckOrder)
        {
            // Identical to CheckIn apart from the checkOutAudit endpoint and the log labels.
            String URL = url + pmsId + "/order/checkOutAudit.do";
            qunarCheckOrder.version = version;
            qunarCheckOrder.pmsId = pmsId;
            SortedDictionary<string, string> sParaTemp = new SortedDictionary<string, string>();
            sParaTemp.Add("version", version);
            sParaTemp.Add("pmsId", pmsId);
            sParaTemp.Add("channelCode", qunarCheckOrder.channelCode);
            sParaTemp.Add("hotelNo", qunarCheckOrder.hotelNo);
            sParaTemp.Add("channelOrderNo", qunarCheckOrder.channelOrderNo);
            String signHmac = HmacHelper.buildMyHMAC(sParaTemp, TOKEN);
            qunarCheckOrder.hmac = signHmac;

            JavaScriptSerializer jss = new JavaScriptSerializer();
            string data = jss.Serialize(qunarCheckOrder);
            try
            {
                log.Error("-----qunar order CheckOut start-------");
                log.Error(data);
                log.Error("-----qunar order CheckOut end-------");
                string strText = WebRequestPostJson(URL, data, 15000);
                if (string.IsNullOrEmpty(strText) == false)
                {
                    Dictionary<String, Object> ls_objDictionary = (Dictionary<string, object>)jss.DeserializeObject(strText);
                    if (ls_objDictionary.ContainsKey("code") && ls_objDictionary["code"].ToString() == "0")
                    {
                        return Constants.SUCCESS;
                    }
                    else
                        return ls_objDictionary["msg"].ToString();
                }
                return Constants.SUCCESS;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        #endregion

        #region 换房
        /// <summary>
        /// 换房
        /// </summary>
        /// <param name="qunarCheckOrder">订单信息</param>
        /// <returns></returns>
        public string ChangeRoom(QunarCheckOrderModel qunarCheckOrder)
        {
            // Sends to the checkInAudit address, as CheckIn does, so the request differs from
            // CheckIn only in the model's field values; nothing is logged here.
            String URL = url + pmsId + "/order/checkInAudit.do";
            qunarCheckOrder.version = version;
            qunarCheckOrder.pmsId = pmsId;
            SortedDictionary<string, string> sParaTemp = new SortedDictionary<string, string>();
            sParaTemp.Add("version", version);
            sParaTemp.Add("pmsId", pmsId);
            sParaTemp.Add("channelCode", qunarCheckOrder.channelCode);
            sParaTemp.Add("hotelNo", qunarCheckOrder.hotelNo);
            sParaTemp.Add("channelOrderNo", qunarCheckOrder.channelOrderNo);
            String signHmac = HmacHelper.buildMyHMAC(sParaTemp, TOKEN);
            qunarCheckOrder.hmac = signHmac;

            JavaScriptSerializer jss = new JavaScriptSerializer();
            string data = jss.Serialize(qunarCheckOrder);
            try
            {
                string strText = WebRequestPostJson(URL, data, 15000);
                if (string.IsNullOrEmpty(strText) == false)
                {
                    Dictionary<String, Object> ls_objDictionary = (Dictionary<string, object>)jss.DeserializeObject(strText);
                    if (ls_objDictionary.ContainsKey("code") && ls_objDictionary["code"].ToString() == "0")
                    {
                        return Constants.SUCCESS;
                    }
                    else
                        return ls_objDictionary["msg"].ToString();
                }
                return Constants.SUCCESS;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        #endregion
        #region post
        /// <summary>
        /// post 提交Josn格式data
        /// </summary>
        /// <param name="url">url</param>
        /// <param name="postData">json 格式的value</param>
        /// <param name="timeout">time out</param>
        /// <returns></returns>
        public string WebRequestPostJson(string url, string postData, int timeout)
        {
            HttpWebRequest webRequest = null;
            // The as-cast yields null for a non-HTTP address, and the next line would then throw.
            webRequest = WebRequest.Create(url) as HttpWebRequest;
            webRequest.Method = "POST";
            webRequest.ContentType = "application/json; charset=utf-8";
            webRequest.Accept = "application/json";
            // Timeout is in milliseconds and bounds both GetRequestStream and GetResponse.
            webRequest.Timeout = timeout;

            // Encoded as UTF-8 to match the charset declared in ContentType.
            byte[] postdatabytes = Encoding.GetEncoding("utf-8").GetBytes(postData);
            Stream stream = webRequest.GetRequestStream();
            stream.Write(postdatabytes, 0, postdatabytes.Length);
            // The request stream is closed before the response is requested, which completes the
            // body.
            stream.Close();

            string responseData = WebResponseGet(webRequest);
            webRequest = null;
            return responseData;


        }

        /// <summary>
        /// 读取响应内容
        /// </summary>
        /// <param name="webRequest"></param>
        /// <returns></returns>
        public string WebResponseGet(HttpWebRequest webRequest)
        {
            StreamReader responseReader = null;
            String responseData = String.Empty;
            try
            {
                // An HTTP error status makes GetResponse throw WebException, which is rethrown to
                // the caller; the body is read with StreamReader's default UTF-8 decoding.
                responseReader = new StreamReader(webRequest.GetResponse().GetResponseStream());
                responseData = responseReader.ReadToEnd();
            }
            catch
            {
                throw;
            }
            finally
            {
                webRequest.GetResponse().GetResponseStream().Close();
                responseReader.Close();
                responseReader = null;
            }
            return responseData;
        }

        /// <summary>
        /// Form-post wrapper that never throws: any failure, including an error status or a
        /// timeout, comes back as the exception message in place of a body, so callers can tell the
        /// two apart only by parsing.
        /// </summary>
        public string Post(string url, string postData, int timeout)
        {
            try
            {
                return GetResponseString(CreatePostHttpResponse(url, postData, timeout));
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Writes parameters as the body exactly as given, in UTF-8, with no URL escaping, and
        /// returns the open response for GetResponseString to read and close.
        /// </summary>
        private static HttpWebResponse CreatePostHttpResponse(string url, string parameters, int timeout)
        {
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.Timeout = timeout;
            byte[] data = Encoding.GetEncoding("utf-8").GetBytes(parameters);
            Stream reqStream = request.GetRequestStream();
            reqStream.Write(data, 0, data.Length);
            reqStream.Close();
            // An error status makes GetResponse throw WebException, which Post turns into a
            // message.
            return request.GetResponse() as HttpWebResponse;
        }
        /// <summary>
        /// Decodes the body as UTF-8 whatever charset the response declares; the using block closes
        /// the response stream after reading.
        /// </summary>
        public static string GetResponseString(HttpWebResponse webresponse)
        {
            using (Stream s = webresponse.GetResponseStream())
            {
                StreamReader reader = new StreamReader(s, Encoding.UTF8);
                return reader.ReadToEnd();
            }
        }
        #endregion
    }
}
