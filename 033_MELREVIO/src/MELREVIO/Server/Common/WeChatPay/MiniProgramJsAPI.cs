/*
 * Configures and calls WeChat Pay for one hotel. The constructor reads the hotel's pay settings,
 * captures them in a closure and applies them to the static WxPayConfig. Because WxPayConfig is
 * shared by every instance, each unified order or refund takes the same static lock, re-applies
 * this instance's closure and then calls WxPayAPI, so another instance's settings cannot be
 * swapped in mid-call. The public methods only fix the order description or turn amounts into text
 * before delegating to private overloads.
 */
using System;
using System.Web;
using MELREVIO.Server.Common.Utils;
using MELREVIO.Server.NewModel.Hotel;
using WxPayAPI;

namespace MELREVIO.Server.Common.WeChatPay
{
    /// <summary>
    /// Sets up WeChat Pay for one hotel's mini-program. The settings go into the static
    /// WxPayConfig, so each call re-applies this instance's settings under a shared lock.
    /// </summary>
    public class MiniProgramJsAPI
    {
        /// <summary>
        /// Passed by ref to Refund.Run, so after a refund it holds whatever that call writes back.
        /// </summary>
        public string wechatRefundOrderNo;

        private static readonly object ConfigLock = new object();

        /// <summary>
        /// Stays null when APPID or APPSECRET is blank. Calls then run with whatever WxPayConfig
        /// already holds.
        /// </summary>
        private Action applyConfig;
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="hotelCode"></param>
        public MiniProgramJsAPI(string hotelCode)
        {
            InitParams(hotelCode);
        }


        /// <summary>
        /// 初始化
        /// </summary>
        private void InitParams(string ellato_hotelcode)
        {
            System.Collections.Hashtable table = new System.Collections.Hashtable();
            // table is passed in and also returned through out. A null result stops construction
            // with an exception.
            AlixmlService.AliInint(ellato_hotelcode, out table, hotel.ConfigType.WechatPay, string.Empty, table);
            if (table == null)
            {
                throw (new Exception("微信支付初始化失败，请确认是否开通微信支付；如果已开通微信支付，请检查网络是否畅通！"));
            }

            var appId = Utils.Utils.GetCustomizedConfig("APPID");
            var appSubId = Utils.Utils.GetCustomizedConfig("SUB_APPID");
            var appSecret = Utils.Utils.GetCustomizedConfig("APPSECRET");
            var merchantId = Utils.Utils.GetCustomizedConfig("MCHID");
            var merchantSubId = Utils.Utils.GetCustomizedConfig("SUB_MCHID");
            var merchantSubKey = Utils.Utils.GetCustomizedConfig("SUB_KEY");
            var key = Utils.Utils.GetCustomizedConfig("KEY");

            if (!string.IsNullOrWhiteSpace(appId) &&
                !string.IsNullOrWhiteSpace(appSecret))
            {
                // A table without the WechatPayCERT_PATH key throws NullReferenceException here,
                // before any setting is applied.
                var certPath = table["WechatPayCERT_PATH"].ToString();
                applyConfig = () =>
                {
                    WxPayConfig.APPID = appId;
                    WxPayConfig.APPSECRET = appSecret;
                    WxPayConfig.SUB_APPID = appSubId;
                    WxPayConfig.MCHID = merchantId;
                    WxPayConfig.SUB_MCHID = merchantSubId;
                    WxPayConfig.KEY = key;
                    // The certificate password is set to the same value as the merchant id.
                    WxPayConfig.SSLCERT_PASSWORD = merchantId;
                    WxPayConfig.SSLCERT_PATH = certPath;
                };
                // The settings are applied once under the lock here, and again before every
                // payment or refund call.
                lock (ConfigLock)
                {
                    applyConfig();
                }
            }

        }




        /// <summary>
        /// 微信支付请求参数
        /// </summary>
        /// <param name="openid"></param>
        /// <param name="total_fee"></param>
        /// <returns></returns>
        public string WechatParameter(string openid, int total_fee)
        {
            // Uses a fixed order description for every payment request.
            return WechatParameter("微信点餐消费", openid, total_fee);
        }


        /// <summary>
        /// 微信支付退款  
        /// </summary>
        public WxPayData WechatRefund(string out_trade_no, int total_fee, int refund_fee, string refund_account)
        {
            // Amounts are passed on as their integer text, so their units are whatever the caller
            // uses.
            return WechatRefund(out_trade_no, total_fee.ToString(), refund_fee.ToString(), refund_account);
        }

        /// <summary>
        /// 微信请求参数
        /// </summary>
        /// <param name="body"></param>
        /// <param name="openid"></param>
        /// <param name="total_fee"></param>
        /// <returns></returns>
        private string WechatParameter(string body, string openid, int total_fee)
        {
            // The lock is held through the network call, so payments and refunds from all
            // instances run one at a time.
            lock (ConfigLock)
            {
                if (applyConfig != null) applyConfig();
                // A new Page is created for JsApiPay's constructor. The unified order result is
                // stored on jsApiPay before its JSAPI parameters are built and returned.
                System.Web.UI.Page page = new System.Web.UI.Page();
                JsApiPay jsApiPay = new JsApiPay(page);
                jsApiPay.total_fee = total_fee;
                jsApiPay.body = body;
                jsApiPay.openid = openid;
                //调用微信统一下单
                jsApiPay.unifiedOrderResult = jsApiPay.GetUnifiedOrderResult();
                return jsApiPay.GetJsApiParameters();
            }
        }


        /// <summary>
        /// 微信退款
        /// </summary>
        /// <param name="out_trade_no"></param>
        /// <param name="total_fee"></param>
        /// <param name="refund_fee"></param>
        /// <param name="refund_account"></param>
        /// <param name="out_refund_no"></param>
        /// <returns></returns>
        private WxPayData WechatRefund(string out_trade_no, string total_fee, string refund_fee, string refund_account, string out_refund_no = "")
        {
            WxPayData refundresult = new WxPayData();
            lock (ConfigLock)
            {
                if (applyConfig != null) applyConfig();
                // The first argument is an empty literal, and out_refund_no stays empty unless a
                // caller supplies it; the public overload never does.
                refundresult = WxPayAPI.Refund.Run("", out_trade_no, total_fee, refund_fee, ref wechatRefundOrderNo, refund_account, out_refund_no);
            }
            return refundresult;
        }
    }
}
