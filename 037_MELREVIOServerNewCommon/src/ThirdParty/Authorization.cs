/*
 * Checks an incoming WCF web request's Authorization header against an HMAC-SHA1 signature built
 * from hotel, room and timestamp values and an app secret. The values go into a SortedDictionary,
 * which orders them by key. FilterPara then drops sign parameters and empty values, and
 * CreateLinkString joins the rest as key=value pairs separated by &. Finally buildMeiTuanHMAC
 * hashes that string and Base64-encodes the result. The header must equal "MWS appid:signature"
 * exactly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ServiceModel.Web;
using System.Security.Cryptography;
using System.Web;
using System.Net;

namespace MELREVIO.Server.NewCommon.ThirdParty
{
    public class Authorization
    {
        #region 鉴权：美团

        

        /// <summary>
        /// 鉴权（美团）
        /// </summary>
        public static bool CheckAuthorization(string appid, string appsecret, string hotelid, string roomid, string timestmp)
        {
            // Must run inside a WCF web operation, where WebOperationContext.Current is set.
            WebOperationContext cxt = WebOperationContext.Current;
            string clientAuth=cxt.IncomingRequest.Headers[HttpRequestHeader.Authorization];

            SortedDictionary<string, string> dic = new SortedDictionary<string, string>();

            dic.Add("hotelId", hotelid);
            dic.Add("roomId", roomid);
            dic.Add("timestamp", timestmp);

            // Null or empty values are filtered out before signing, so hotelId=12, roomId=3 and
            // timestamp=T sign "hotelId=12&roomId=3&timestamp=T", and an empty roomId is simply
            // left out.
            string serverAuth =buildMeiTuanHMAC(dic, appsecret);

            string realString = string.Format("MWS {0}:{1}", appid, serverAuth);
            if (string.IsNullOrEmpty(clientAuth) || clientAuth != realString) 
            {
                // A missing or mismatched header sets status 405 on the response and returns
                // false.
                cxt.OutgoingResponse.StatusCode = HttpStatusCode.MethodNotAllowed;
                return false;
            }

            return true;
        }

        #region" 转换时间戳 "
        public static String createDatetime(DateTime dt)
        {
            DateTime utc = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0));
            // Ticks count 100 ns units, so dividing by 10000 gives milliseconds since the epoch;
            // Substring needs the value to have at least 13 digits.
            return ((dt.Ticks - utc.Ticks) / 10000).ToString().Substring(0, 13);
        }

        

        #endregion

        #region" 过滤签名数组 "
        /// <summary>
        /// 除去数组中的空值和签名参数
        /// </summary>
        /// <param name="dicArrayPre">过滤前的参数组</param>
        /// <returns>过滤后的参数组</returns>
        public static Dictionary<string, string> FilterPara(SortedDictionary<string, string> dicArrayPre)
        {
            Dictionary<string, string> dicArray = new Dictionary<string, string>();

            foreach (KeyValuePair<string, string> temp in dicArrayPre)
            {
                // sign and sign_type are matched case-insensitively, and pairs whose values are
                // null or empty are dropped.
                if (temp.Key.ToLower() != "sign" && temp.Key.ToLower() != "sign_type" && temp.Value != "" && temp.Value != null)
                {
                    dicArray.Add(temp.Key, temp.Value);
                }
            }
            return dicArray;
        }
        #endregion

        #region" 生成签名 "

        public static String buildMeiTuanHMAC(SortedDictionary<string, string> paramMap, string signKey)
        {
            Dictionary<string, string> sPara = new Dictionary<string, string>();
            sPara = FilterPara(paramMap);
            string prestr = CreateLinkString(sPara); 

            // The secret's UTF-8 bytes are the HMAC key.
            HMACSHA1 hmacsha1 = new HMACSHA1(Encoding.UTF8.GetBytes(signKey));

            byte[] rawBytes = Encoding.UTF8.GetBytes(prestr);

            
            return Convert.ToBase64String(hmacsha1.ComputeHash(rawBytes));
        }
        #endregion

        #region" 签名数组转换字符串 "
        /// <summary>
        /// 把数组所有元素，按照“参数=参数值”的模式用“&amp;”字符拼接成字符串
        /// </summary>
        /// <param name="dicArray">需要拼接的数组</param>
        /// <returns>拼接完成以后的字符串</returns>
        public static string CreateLinkString(Dictionary<string, string> dicArray)
        {
            StringBuilder prestr = new StringBuilder();
            foreach (KeyValuePair<string, string> temp in dicArray)
            {
                prestr.Append(temp.Key + "=" + temp.Value + "&");
            }

            int nLen = prestr.Length;
            // Drops the trailing &; this needs at least one pair, because an empty input makes
            // Remove throw ArgumentOutOfRangeException.
            prestr.Remove(nLen - 1, 1);

            return prestr.ToString();
        }
        #endregion

        #endregion

    }
}
