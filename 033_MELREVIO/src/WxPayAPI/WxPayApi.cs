// 补写：首次提交缺少微信支付 SDK 中的 WxPayApi，按调用方（OrderQuery）写出，只有调用方用到的成员：订单查询。
using System;
using System.IO;
using System.Net;
using System.Text;

namespace WxPayAPI
{
    public class WxPayApi
    {
        /// <summary>
        /// 查询订单
        /// </summary>
        /// <param name="inputObj">须含 out_trade_no 或 transaction_id</param>
        /// <param name="timeOut">超时（秒）</param>
        /// <returns>微信的应答</returns>
        public static WxPayData OrderQuery(WxPayData inputObj, int timeOut = 6)
        {
            string url = "https://api.mch.weixin.qq.com/pay/orderquery";
            // IsSet counts a key stored as null as missing, and either of the two ids alone is
            // enough.
            if (!inputObj.IsSet("out_trade_no") && !inputObj.IsSet("transaction_id"))
            {
                throw new WxPayException("订单查询接口中，out_trade_no、transaction_id至少填一个！");
            }
            // appid and mch_id always come from WxPayConfig, replacing any value the caller set.
            inputObj.SetValue("appid", WxPayConfig.APPID);
            inputObj.SetValue("mch_id", WxPayConfig.MCHID);
            // 服务商模式才带子商户
            if (!string.IsNullOrEmpty(WxPayConfig.SUB_APPID))
            {
                inputObj.SetValue("sub_appid", WxPayConfig.SUB_APPID);
            }
            if (!string.IsNullOrEmpty(WxPayConfig.SUB_MCHID))
            {
                inputObj.SetValue("sub_mch_id", WxPayConfig.SUB_MCHID);
            }
            // A fresh nonce is made on each call. MakeSign ignores an earlier sign field, so the
            // same inputObj can be sent again.
            inputObj.SetValue("nonce_str", GenerateNonceStr());
            // Signing must follow every other SetValue, because MakeSign covers only the fields
            // present at this moment.
            inputObj.SetValue("sign", inputObj.MakeSign());

            string xml = inputObj.ToXml();
            Log.Info("WxPayApi", "OrderQuery request : " + xml);
            string response = Post(xml, url, timeOut);
            Log.Info("WxPayApi", "OrderQuery response : " + response);

            WxPayData result = new WxPayData();
            // FromXml throws on an empty reply and checks the signature only when return_code is
            // SUCCESS. Other replies come back unverified, so callers must read return_code first.
            result.FromXml(response);
            return result;
        }

        /// <summary>
        /// 随机串（32 位）
        /// </summary>
        public static string GenerateNonceStr()
        {
            // The N format gives 32 hex digits with no hyphens.
            return Guid.NewGuid().ToString("N");
        }

        private static string Post(string xml, string url, int timeout)
        {
            byte[] data = Encoding.UTF8.GetBytes(xml);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            // Converts seconds to milliseconds; the default 6 gives 6000.
            request.Timeout = timeout * 1000;
            request.ContentType = "text/xml";
            request.ContentLength = data.Length;
            using (Stream reqStream = request.GetRequestStream())
            {
                reqStream.Write(data, 0, data.Length);
            }
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                // Trim removes surrounding whitespace before the XML is parsed. A non-success HTTP
                // status throws WebException from GetResponse instead.
                return sr.ReadToEnd().Trim();
            }
        }
    }
}
