/*
 * Wraps the Alipay open API client for one hotel's face-to-face payments: barcode payment, refund,
 * trade query, cancel with retry, and the pre-authorisation freeze, unfreeze, cancel, detail query
 * and authorisation-to-payment calls. The constructor loads the hotel's configuration and key file
 * paths, then builds one SDK client that every request method reuses. Each public operation has a
 * private builder make its business model or JSON body, executes it through that client, logs the
 * request and reply, and returns the SDK response. Builders that generate merchant numbers store
 * them in public fields so the caller can read the number after the call. The polling methods
 * repeat queries with a sleep before each attempt, and the cancel retry runs on its own thread.
 */
using MELREVIO.Server.Common.Model;
using MELREVIO.Server.Common.Model.F2FPay;
using MELREVIO.Server.NewModel.Hotel;
using log4net;
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;

namespace MELREVIO.Server.Common
{
    using RestSharp.Serializers;
    using System.Threading;


    /// <summary>
    /// An instance is tied to one hotel code and holds mutable result fields, so the numbers it
    /// exposes always belong to whichever call ran last on it.
    /// </summary>
    public class Alif2fAPI
    {
        /// <summary>
        /// Log4Net 日志记录器
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(Alif2fAPI));
        /// <summary>
        /// 支付宝公钥
        /// </summary>
        public string alipay_public_key;

        /// <summary>
        /// 商户的私钥
        /// </summary>
        private string merchant_private_key;


        /// <summary>
        /// Path of the hotel's merchant public key file, set in InitParams alongside the two other
        /// key paths.
        /// </summary>
        private string merchant_public_key;


        /// <summary>
        /// Application id from the AliMerchantAppid setting; it goes to the client and is also
        /// copied into secondaryMerchantId for the freeze extra parameters.
        /// </summary>
        private string appId;

        /// <summary>
        /// 卖家的ID 号
        /// </summary>
        private string sellerId = string.Empty;

        /// <summary>
        /// 卖家的登陆名
        /// </summary>
        private string sellerNo = string.Empty;

        /// <summary>
        /// 二级商户ID
        /// </summary>
        private string secondaryMerchantId = string.Empty;

        /// <summary>
        /// 二级商户门店编号
        /// </summary>
        private string outStoreCode = string.Empty;

        /// <summary>
        /// 当面付二级商户简称
        /// </summary>
        private string outStoreAlias = string.Empty;

        /// <summary>
        /// 服务的请求地址
        /// </summary>
        private string serverUrl;


        private string mapiUrl;


        private string monitorUrl;

        /// <summary>
        /// 接入的合作者Id (PartnerId) 合作者身份者ID 2088 开头的16位纯数字
        /// </summary>
        private string pid;

        /// <summary>
        /// 字符编码格式 目前支持 utf-8
        /// </summary>
        private string charset;

        /// <summary>
        /// 签名方式 不需修改
        /// </summary>
        private string sign_type;

        /// <summary>
        /// Interface version handed to the client; InitParams sets it to 1.0.
        /// </summary>
        private string version;
        /// <summary>
        ///当面付SDK
        /// </summary>
        private Aop.Api.IAopClient f2fClient;

        /// <summary>
        /// Last merchant number produced by a builder: BuildPayContent, BuildFreezeContent,
        /// BuildUnFreezeContent and BuildAuthPayContent each overwrite it. A caller that needs the
        /// number must read it after the call that produced it and before the next call on the same
        /// instance.
        /// </summary>
        public string f2fPayOrderNo;

        /// <summary>
        /// Refund request number from the latest BuildRefundContent call: refund, a 14-digit
        /// timestamp, 0000, then 1 to 4 random digits.
        /// </summary>
        public string f2fRefundRequestNo;

        /// <summary>
        /// Copied from HotelAliPayKey and then into sellerId, which becomes the payee on freezes
        /// and the seller on authorisation payments.
        /// </summary>
        private string merchantPid = string.Empty;

        public Alif2fAPI(string hotelcode)
        {
            // InitParams must run first because the client below is built from the fields it sets.
            // If the configuration cannot be loaded, the exception it throws stops construction
            // before any client exists.
            InitParams(hotelcode);
            // The key fields now hold pem file paths, not key text. They go to the client together
            // with the json format, version 1.0 and the chosen sign type, and this one client
            // serves every request method on the instance.
            f2fClient = new Aop.Api.DefaultAopClient(serverUrl, appId, merchant_private_key, "json", version, sign_type,
                alipay_public_key, charset, true);
        }

        /// <summary>
        /// 初始化 当面付参数
        /// </summary>
        /// <param name="qly_hotelcode"></param>
        private void InitParams(string qly_hotelcode)
        {
            // config is both passed in and received through out; whatever AliInint leaves in it is
            // what the reads below use, and a null result ends construction with the exception
            // below.
            Hashtable config = new Hashtable();
            AlixmlService.AliInint(qly_hotelcode, out config, hotel.ConfigType.PC, string.Empty, config);
            if (config == null)
            {
                throw new Exception("当面付初始化失败，请确认是否开通当面付；如果已开通当面付，请检查网络是否畅通！");
            }
            // The first five values use ToString, so each of those keys must be present or a
            // NullReferenceException is thrown. The four values read with Convert.ToString may be
            // missing and then become empty strings.
            string AliPaypublicKey = config["AliPaypublicKey"].ToString();
            string MerchantPublicKey = config["MerchantPublicKey"].ToString();
            string MerchantPrivateKey = config["MerchantPrivateKey"].ToString();
            string AliParterId = config["AliParterId"].ToString();
            string AliMerchantAppid = config["AliMerchantAppid"].ToString();
            string IsAliOpen = Convert.ToString(config["IsAliOpen"]);
            string AliPayNo = Convert.ToString(config["AliPayNo"]);
            string AliPayName = Convert.ToString(config["AliPayName"]);
            string HotelAliPayKey = Convert.ToString(config["HotelAliPayKey"]);
            log.Info("当面付：AliPaypublicKey:" + AliPaypublicKey + " MerchantPublicKey:" + MerchantPublicKey + " AliParterId:" + AliParterId + " AliMerchantAppid:" + AliMerchantAppid);
            // The three key fields become paths in the Key folder under the application base
            // directory, named by hotel code plus a fixed suffix, so each hotel needs its own pem
            // files there. The key text read from config is not stored.
            alipay_public_key = AppDomain.CurrentDomain.BaseDirectory + "\\Key\\" + qly_hotelcode + "alipay_rsa_public_key_dev.pem";
            merchant_private_key = AppDomain.CurrentDomain.BaseDirectory + "\\Key\\" + qly_hotelcode + "rsa_private_key_dev.pem";
            merchant_public_key = AppDomain.CurrentDomain.BaseDirectory + "\\Key\\" + qly_hotelcode + "rsa_public_key_dev.pem";
            appId = AliMerchantAppid;
            pid = AliParterId;
            outStoreCode = AliPayNo;
            outStoreAlias = AliPayName;
            merchantPid = HotelAliPayKey;
            // Seller and secondary merchant ids have no settings of their own: sellerId repeats
            // HotelAliPayKey and secondaryMerchantId repeats the app id.
            sellerId = merchantPid;
            secondaryMerchantId = appId;
            serverUrl = "https://openapi.alipay.com/gateway.do";
            mapiUrl = "https://mapi.alipay.com/gateway.do";
            charset = "utf-8";
            // Only the length of the configured private key text picks the signature type: more
            // than 1090 characters gives RSA2, and 1090 or fewer gives RSA.
            if (MerchantPrivateKey.Length > 1090)
            {
                sign_type = "RSA2";
            }
            else
            {
                sign_type = "RSA";
            }
            version = "1.0";
        }


        /// <summary>
        /// 当面付支付
        /// </summary>
        /// <param name="orderNo">订单号</param>
        /// <param name="authCode">付款码</param>
        /// <param name="totalAmount">付款金额</param>
        /// <param name="operatorId">操作员id</param>
        /// <param name="storeId">门店ID</param>
        /// <returns></returns>
        public Aop.Api.Response.AlipayTradePayResponse AliF2FPay(string orderNo, string authCode, decimal totalAmount, string operatorId, string hotelName, string storeId)
        {
            //1:构造支付接口请求参数
            Aop.Api.Request.AlipayTradePayRequest aliRequest = new Aop.Api.Request.AlipayTradePayRequest();
            // The store sent is always the configured outStoreCode from InitParams.
            AlipayTradePayContentBuilder content = BuildPayContent(orderNo, authCode, totalAmount, operatorId, hotelName, outStoreCode);
            JsonSerializer sez = new JsonSerializer();
            // The builder travels as a JSON string in BizContent, and the same text is logged
            // before the call.
            aliRequest.BizContent = sez.Serialize(content);
            log.Info("AliF2FPay:" + aliRequest.BizContent);
            //执行支付
            Aop.Api.Response.AlipayTradePayResponse response = f2fClient.Execute<Aop.Api.Response.AlipayTradePayResponse>(aliRequest);
            // A null reply is only logged and then returned, so callers must check for null as
            // well as the response code. Exceptions from Execute are not caught here, unlike in
            // AliF2FRefund.
            if (response == null)
            {
                log.Info("AliF2FPay:返回为空");
            }
            else
            {
                log.Info("AliF2FPay:" + response.ToXmlPrintString());
            }
            return response;
        }

        /// <summary>
        /// 创建Payrequest
        /// </summary>
        /// <param name="orderNo">订单号</param>
        /// <param name="authCode">付款码</param>
        /// <param name="totalAmount">总金额</param>
        /// <param name="operatorId">操作员</param>
        /// <param name="storeId">门店</param>
        /// <returns></returns>
        private AlipayTradePayContentBuilder BuildPayContent(string orderNo, string authCode, decimal totalAmount, string operatorId, string hotelName, string storeId)
        {
            string orderId = "";
            if (string.IsNullOrEmpty(orderNo))
            {
                // With no order number, one is generated: a 14-digit local timestamp, then 0000,
                // then a random number from 1 to 9999 with no padding, so the id is 19 to 22
                // characters long.
                orderId = DateTime.Now.ToString("yyyyMMddHHmmss") + "0000" + new Random().Next(1, 10000);
            }
            else
            {
                // Supplied numbers are trimmed, so both the number sent and the one stored in
                // f2fPayOrderNo are in trimmed form.
                orderId = orderNo.Trim();
            }
            // The number is stored before the request is built, so the caller can read it even if
            // the payment call then fails.
            f2fPayOrderNo = orderId;
            // Math.Round on a decimal rounds half to even, so 12.345 becomes 12.34 and 12.355
            // becomes 12.36, and ToString keeps the value's scale, so 12.5 stays 12.5. authCode
            // must not be null because Trim is called on it. timeout_express gives the trade two
            // minutes.
            AlipayTradePayContentBuilder content = new AlipayTradePayContentBuilder()
            {
                out_trade_no = orderId,
                scene = "bar_code", //当面付条码付款
                auth_code = authCode.Trim(),//付款码
                total_amount = Math.Round(totalAmount, 2).ToString(),
                discountable_amount = null,
                undiscountable_amount = null,
                operator_id = operatorId,//商户操作员编号
                subject = hotelName + "条码支付",
                timeout_express = "2m", //全局超时时间
                body = "房费+消费",
                store_id = storeId,//商户门店编号
                seller_id = null,
                goods_detail = null
            };
            // The partner id from AliParterId goes into extend_params as the system service
            // provider id, so every barcode payment carries it.
            ExtendParams extend = new ExtendParams();
            extend.sys_service_provider_id = pid;
            content.extend_params = extend;
            return content;

        }

        /// <summary>
        /// 当面付退款
        /// </summary>
        /// <param name="orderNo">订单号</param>
        /// <param name="refundAmout">退款金额</param>
        /// <param name="refundReason">退款原因</param>
        /// <returns></returns>
        public Aop.Api.Response.AlipayTradeRefundResponse AliF2FRefund(string orderNo, double refundAmout, string refundReason)
        {
            // Any exception while building or executing, including a null orderNo in
            // BuildRefundContent, becomes a response with Code -1 and the exception message. This
            // method therefore returns null only when Execute itself returns null.
            try
            {
                //1:构造支付接口请求参数
                Aop.Api.Request.AlipayTradeRefundRequest aliRequest = new Aop.Api.Request.AlipayTradeRefundRequest();
                AlipayTradeRefundContentBuilder content = BuildRefundContent(orderNo, refundAmout, refundReason);
                JsonSerializer sez = new JsonSerializer();
                aliRequest.BizContent = sez.Serialize(content);
                log.Info("AliF2FRefund:" + aliRequest.BizContent);
                //执行退款
                Aop.Api.Response.AlipayTradeRefundResponse response = f2fClient.Execute<Aop.Api.Response.AlipayTradeRefundResponse>(aliRequest);
                if (response == null)
                {
                    log.Info("AliF2FRefund:返回为空");
                }
                else
                {
                    log.Info("AliF2FRefund:" + response.ToXmlPrintString());
                }
                return response;
            }
            catch (Exception ex)
            {
                Aop.Api.Response.AlipayTradeRefundResponse response = new Aop.Api.Response.AlipayTradeRefundResponse();
                response.Code = "-1";
                response.Msg = ex.Message;
                response.SubMsg = "";
                return response;
            }
        }

        /// <summary>
        ///退款数据
        /// </summary>
        /// <param name="orderNo">订单号</param>
        /// <param name="refundAmout">退款金额</param>
        /// <param name="refundReason">退款原因</param>
        /// <returns></returns>
        private AlipayTradeRefundContentBuilder BuildRefundContent(string orderNo, double refundAmout, string refundReason)
        {
            //订单号一般有两种情况，一种是订单号，一种是支付宝交易号 字符窜长度小于28，为订单号，大于28为交易号
            AlipayTradeRefundContentBuilder content = new AlipayTradeRefundContentBuilder();
            // The length and characters decide which identifier is sent: under 28 characters, or
            // containing any non-digit, it is treated as the merchant order number; 28 or more
            // digits only as the platform trade number.
            if (orderNo.Length < 28 || !orderNo.All(char.IsDigit))
            {
                // For example, a 22-character id from BuildPayContent and an id that starts with
                // Freeze both end up here. A 28-digit number goes to trade_no. A null orderNo
                // throws at the Length check.
                content.out_trade_no = orderNo;
            }
            else
            {
                content.trade_no = orderNo;
            }
            // Each call makes a new request number of 25 to 28 characters: refund, a 14-digit
            // timestamp, 0000, then 1 to 9999. Two calls for the same order therefore send
            // different request numbers unless both the second and the random part coincide.
            string refundrequestNo = "refund" + DateTime.Now.ToString("yyyyMMddHHmmss") + "0000" + new Random().Next(1, 10000);
            content.out_request_no = refundrequestNo;
            f2fRefundRequestNo = refundrequestNo;
            // The double is formatted with its default ToString, without the two-place rounding
            // applied to payment amounts.
            content.refund_amount = refundAmout.ToString();
            content.refund_reason = refundReason;
            return content;
        }

        /// <summary>
        /// 轮询查询支付宝订单状态
        /// </summary>
        /// <param name="out_trade_no">支付宝内部订单号</param>
        /// <param name="count">轮询查询次数</param>
        /// <param name="interval">轮询查询间隔(毫秒)</param>
        /// <returns></returns>
        public Aop.Api.Response.AlipayTradeQueryResponse LoopQuery(string out_trade_no, int count, int interval)
        {
            //轮询查询结果
            Aop.Api.Response.AlipayTradeQueryResponse query_response = null;

            // The sleep comes before each query, so even the first check waits interval
            // milliseconds. With count 3 and interval 5000, the loop takes up to 15 seconds plus
            // request time. A count of 0 or less sends no query and returns null.
            for (int i = 1; i <= count; i++)
            {
                System.Threading.Thread.Sleep(interval);//间隔查询
                // sendTradeQuery returns null on any exception, and here that only uses up one
                // attempt.
                Aop.Api.Response.AlipayTradeQueryResponse qresponse = sendTradeQuery(out_trade_no);
                if (qresponse != null && string.Compare(qresponse.Code, "10000") == 0)
                {
                    // Any reply with code 10000 is kept even while its trade is still open, so the
                    // result may carry a non-final status such as WAIT_BUYER_PAY. The result stays
                    // null only if no attempt returned code 10000.
                    query_response = qresponse;
                    //这些状态都说明支付有结果了 可以跳出轮询了
                    if (qresponse.TradeStatus == "TRADE_FINISHED" || qresponse.TradeStatus == "TRADE_SUCCESS" || qresponse.TradeStatus == "TRADE_CLOSED")
                    {
                        return qresponse;
                    }
                }
            }
            return query_response;
        }

        /// <summary>
        /// 当面付查询订单状况
        /// </summary>
        /// <param name="outTradeNo"></param>
        /// <returns></returns>
        public Aop.Api.Response.AlipayTradeQueryResponse sendTradeQuery(string outTradeNo)
        {
            try
            {
                // Only out_trade_no is set, so this query looks the trade up by merchant number,
                // not by platform trade number.
                AlipayTradeQueryContentBuilder builder = new AlipayTradeQueryContentBuilder();
                builder.out_trade_no = outTradeNo;

                Aop.Api.Request.AlipayTradeQueryRequest aliRequest = new Aop.Api.Request.AlipayTradeQueryRequest();
                JsonSerializer sez = new JsonSerializer();
                aliRequest.BizContent = sez.Serialize(builder);

                //执行查询
                return f2fClient.Execute<Aop.Api.Response.AlipayTradeQueryResponse>(aliRequest);
            }
            catch (Exception e)
            {
                // Exceptions are swallowed and reported as null, the same as a missing reply.
                return null;
            }
        }

        /// <summary>
        /// 失败重试机制
        /// </summary>
        /// <param name="out_trade_no"></param>
        /// <returns></returns>
        public Aop.Api.Response.AlipayTradeCancelResponse CancelAndRetry(string out_trade_no)
        {
            Aop.Api.Response.AlipayTradeCancelResponse response = null;
            // One cancel is sent synchronously. A null reply, or code 40004 with RetryFlag Y,
            // starts a separate thread that keeps trying, while this method returns the first
            // reply at once, so the caller never sees the outcome of the retries.
            response = tradeCancel(out_trade_no);
            if (response == null || (response.Code == "40004" && response.RetryFlag == "Y"))
            {
                Thread thread = new Thread(new ParameterizedThreadStart(cancelThreadFunc));
                thread.Start(out_trade_no);
            }
            return response;
        }

        private void cancelThreadFunc(object o)
        {
            // Up to 10 attempts, each after a 10-second sleep, so retrying lasts at most about 100
            // seconds plus request time. It stops on code 10000 or on 40004 with RetryFlag N; a
            // null reply or any other code leads to another attempt.
            int maxCount = 10;
            int baseSleepTime = 10000;
            for (int i = 0; i < maxCount; i++)
            {
                System.Threading.Thread.Sleep(baseSleepTime);
                Aop.Api.Request.AlipayTradeCancelRequest req = new Aop.Api.Request.AlipayTradeCancelRequest();
                string out_trade_no = o.ToString();
                Aop.Api.Response.AlipayTradeCancelResponse response = tradeCancel(out_trade_no);
                if (response != null && ((response.Code == "40004" && response.RetryFlag == "N") || response.Code == "10000"))
                {
                    break;
                }
            }
        }
        /// <summary>
        /// 交易撤销
        /// </summary>
        /// <returns></returns>
        private Aop.Api.Response.AlipayTradeCancelResponse tradeCancel(string outTradeNo)
        {
            try
            {
                //订单号
                Aop.Api.Request.AlipayTradeCancelRequest req = new Aop.Api.Request.AlipayTradeCancelRequest();
                System.Text.StringBuilder BizContent = new System.Text.StringBuilder();
                // The body is built as a JSON string by concatenation, with outTradeNo inserted as
                // given rather than through the serializer used by the other methods.
                BizContent.Append("{\"out_trade_no\":\"" + outTradeNo + "\"}");

                req.BizContent = BizContent.ToString();
                return f2fClient.Execute<Aop.Api.Response.AlipayTradeCancelResponse>(req);
            }
            catch
            {
                // Any exception becomes null, which both CancelAndRetry and cancelThreadFunc treat
                // as a reason to retry.
                return null;
            }
        }

        /// <summary>
        /// 将 AlipayTradeQueryResponse 转 AlipayTradePayResponse
        /// </summary>
        /// <param name="queryResponse"></param>
        /// <returns></returns>
        public Aop.Api.Response.AlipayTradePayResponse toTradePayResponse(Aop.Api.Response.AlipayTradeQueryResponse queryResponse)
        {
            // Only a reply with code 10000 is converted; anything else, including null, gives
            // null.
            if (queryResponse == null || queryResponse.Code != "10000")
            {
                return null;
            }

            Aop.Api.Response.AlipayTradePayResponse payResponse = new Aop.Api.Response.AlipayTradePayResponse();
            // The trade status decides the code: WAIT_BUYER_PAY maps to 10003, TRADE_FINISHED and
            // TRADE_SUCCESS to 10000, and TRADE_CLOSED to 40004. Any other status leaves Code at
            // the new object's default, while the fields below are still copied.
            if (queryResponse.TradeStatus == "WAIT_BUYER_PAY")
            {
                payResponse.Code = "10003";
            }

            if (queryResponse.TradeStatus == "TRADE_FINISHED" || queryResponse.TradeStatus == "TRADE_SUCCESS")
            {
                payResponse.Code = "10000";
            }

            if (queryResponse.TradeStatus == "TRADE_CLOSED")
            {
                payResponse.Code = "40004";
            }
            // Message, buyer, fund and amount fields are copied one by one; fields not listed here
            // are not carried over.
            payResponse.Msg = queryResponse.Msg;
            payResponse.SubCode = queryResponse.SubCode;
            payResponse.SubMsg = queryResponse.SubMsg;
            payResponse.Body = queryResponse.Body;
            payResponse.BuyerLogonId = queryResponse.BuyerLogonId;
            payResponse.FundBillList = queryResponse.FundBillList;
            payResponse.OpenId = queryResponse.OpenId;
            payResponse.OutTradeNo = queryResponse.OutTradeNo;
            payResponse.ReceiptAmount = queryResponse.ReceiptAmount;
            payResponse.TotalAmount = queryResponse.TotalAmount;
            payResponse.TradeNo = queryResponse.TradeNo;
            return payResponse;
        }


        /// <summary>
        /// 当面付预授权冻结
        /// </summary>
        /// <returns></returns>
        public Aop.Api.Response.AlipayFundAuthOrderFreezeResponse AliF2FFreeze(string authCode, decimal totalAmount, string hotelName)
        {
            //1:构造支付接口请求参数
            Aop.Api.Request.AlipayFundAuthOrderFreezeRequest aliRequest = new Aop.Api.Request.AlipayFundAuthOrderFreezeRequest();
            // The title is the hotel name plus a fixed suffix, and the configured outStoreAlias is
            // passed as the store short name.
            Aop.Api.Domain.AlipayFundAuthOrderFreezeModel bizModel = BuildFreezeContent(authCode, totalAmount, hotelName + "预授权冻结", outStoreAlias);
            aliRequest.SetBizModel(bizModel);
            log.Info("AliF2FFreeze:" + aliRequest.ToXmlPrintString());
            //执行预授权冻结
            Aop.Api.Response.AlipayFundAuthOrderFreezeResponse response = f2fClient.Execute<Aop.Api.Response.AlipayFundAuthOrderFreezeResponse>(aliRequest);
            // As in AliF2FPay, a null reply is logged and returned, and exceptions from Execute
            // reach the caller.
            if (response == null)
            {
                log.Info("AliF2FFreeze:返回为空");
            }
            else
            {
                log.Info("AliF2FFreeze:" + response.ToXmlPrintString());
            }
            return response;
        }

        /// <summary>
        /// 构建预授权输入参数
        /// </summary>
        /// <param name="authCode">买家支付宝付款条码。</param>
        /// <param name="totalAmount">冻结金额</param>
        /// <param name="title">订单标题</param>
        /// <param name="outStoreAlias">门店简称</param>
        /// <returns></returns>
        private Aop.Api.Domain.AlipayFundAuthOrderFreezeModel BuildFreezeContent(string authCode, decimal totalAmount, string title, string outStoreAlias)
        {
            // The generated id is Freeze, a 14-digit timestamp, 0000, then 1 to 9999, for 25 to 28
            // characters. It is stored in f2fPayOrderNo and used as both OutOrderNo and
            // OutRequestNo below, so the caller needs only this one number to look the freeze up
            // later with AliF2FAuthQuery.
            string orderId = "Freeze" + DateTime.Now.ToString("yyyyMMddHHmmss") + "0000" + new Random().Next(1, 10000);
            f2fPayOrderNo = orderId;
            // The store and secondary merchant details are serialized to JSON and sent as
            // ExtraParam text, with the category fixed to HOTEL.
            FreezeExtendParams freeExtend = new FreezeExtendParams();
            freeExtend.secondaryMerchantId = secondaryMerchantId;
            freeExtend.category = "HOTEL"; //行业
            freeExtend.outStoreCode = outStoreCode;
            freeExtend.outStoreAlias = outStoreAlias;
            JsonSerializer sez = new JsonSerializer();
            string extraParam = sez.Serialize(freeExtend);
            // The payee is sellerId, copied from HotelAliPayKey. sellerNo is never assigned in
            // this class, so PayeeLogonId is always the empty string. The amount is rounded half
            // to even to two places as in BuildPayContent, and the buyer has five minutes to pay.
            Aop.Api.Domain.AlipayFundAuthOrderFreezeModel model = new Aop.Api.Domain.AlipayFundAuthOrderFreezeModel()
            {
                AuthCode = authCode,
                AuthCodeType = "bar_code",
                OutOrderNo = orderId,
                OutRequestNo = orderId,
                OrderTitle = title,
                Amount = Math.Round(totalAmount, 2).ToString(),
                PayeeUserId = sellerId,
                PayeeLogonId = sellerNo,
                PayTimeout = "5m",
                ProductCode = "PRE_AUTH",
                ExtraParam = extraParam

            };
            return model;
        }


        /// <summary>
        /// 当面付预授权转交易解冻
        /// </summary>
        /// <returns></returns>
        public Aop.Api.Response.AlipayFundAuthOrderUnfreezeResponse AliF2FUnFreeze(string authNo, decimal totalAmount, string hotelName)
        {
            //1:构造支付接口请求参数
            Aop.Api.Request.AlipayFundAuthOrderUnfreezeRequest aliRequest = new Aop.Api.Request.AlipayFundAuthOrderUnfreezeRequest();
            // The remark sent is the hotel name plus a fixed suffix.
            Aop.Api.Domain.AlipayFundAuthOrderUnfreezeModel bizModel = BuildUnFreezeContent(authNo, totalAmount, hotelName + ",支付宝预授权解冻");
            aliRequest.SetBizModel(bizModel);
            log.Info("AliF2FUnFreeze:" + aliRequest.ToXmlPrintString());
            //执行预授权解冻
            Aop.Api.Response.AlipayFundAuthOrderUnfreezeResponse response = f2fClient.Execute<Aop.Api.Response.AlipayFundAuthOrderUnfreezeResponse>(aliRequest);
            if (response == null)
            {
                log.Info("AliF2FUnFreeze:返回为空");
            }
            else
            {
                log.Info("AliF2FUnFreeze:" + response.ToXmlPrintString());
            }
            return response;
        }

        /// <summary>
        /// 生成预授权解冻参数
        /// </summary>
        /// <returns></returns>
        private Aop.Api.Domain.AlipayFundAuthOrderUnfreezeModel BuildUnFreezeContent(string authNo, decimal totalAmount, string remark)
        {
            // Each unfreeze gets a new request number of 27 to 30 characters: UnFreeze, a 14-digit
            // timestamp, 0000, then 1 to 9999. It also replaces f2fPayOrderNo, and the freeze
            // itself is identified only by authNo.
            string orderId = "UnFreeze" + DateTime.Now.ToString("yyyyMMddHHmmss") + "0000" + new Random().Next(1, 10000);
            f2fPayOrderNo = orderId;
            // Amount is the sum to release, rounded half to even to two places.
            Aop.Api.Domain.AlipayFundAuthOrderUnfreezeModel model = new Aop.Api.Domain.AlipayFundAuthOrderUnfreezeModel()
            {
                AuthNo = authNo,
                OutRequestNo = orderId,
                Amount = Math.Round(totalAmount, 2).ToString(),
                Remark = remark
            };
            return model;
        }


        /// <summary>
        /// 当面付预授权撤销
        /// </summary>
        /// <param name="authNo">需要变更的预授权资金ID。注：数据库视图中定义为“资金授权订单号”</param>
        /// <param name="operationId">操作流水号。标识某次具体的预授权操作（如付款操作、解冻操作）的唯一ID，商户内不能重复。</param>
        /// <param name="outOrderNo">外部订单号，由商家自定义。需要申请预授权时传入的商户订单号。</param>
        /// <param name="outRequestNo">商户本次资金操作的请求流水号，用于标示请求流水的唯一性，由商家自定义。需要申请预授权时传入的商家请求流水的唯一性。</param>
        /// <param name="remark">操作备注</param>
        /// <returns></returns>
        public Aop.Api.Response.AlipayFundAuthOperationCancelResponse AliF2FAuthCancel(string authNo, string operationId, string outOrderNo, string outRequestNo, string remark, string hotelName)
        {
            //1:构造支付接口请求参数
            Aop.Api.Request.AlipayFundAuthOperationCancelRequest aliRequest = new Aop.Api.Request.AlipayFundAuthOperationCancelRequest();
            // The remark sent is built from hotelName plus a fixed suffix.
            Aop.Api.Domain.AlipayFundAuthOperationCancelModel bizModel = BuildAuthCancelContent(authNo, operationId, outOrderNo, outRequestNo, hotelName + "撤销支付宝预授权");
            aliRequest.SetBizModel(bizModel);
            log.Info("AliF2FAuthCancel:" + aliRequest.ToXmlPrintString());
            //执行预授权撤销
            Aop.Api.Response.AlipayFundAuthOperationCancelResponse response = f2fClient.Execute<Aop.Api.Response.AlipayFundAuthOperationCancelResponse>(aliRequest);
            if (response == null)
            {
                log.Info("AliF2FAuthCancel:返回为空");
            }
            else
            {
                log.Info("AliF2FAuthCancel:" + response.ToXmlPrintString());
            }
            return response;
        }

        /// <summary>
        /// Copies the four identifiers unchanged; no number is generated here and f2fPayOrderNo is
        /// left as it was.
        /// </summary>
        private Aop.Api.Domain.AlipayFundAuthOperationCancelModel BuildAuthCancelContent(string authNo, string operationId, string outOrderNo, string outRequestNo, string remark)
        {
            Aop.Api.Domain.AlipayFundAuthOperationCancelModel model = new Aop.Api.Domain.AlipayFundAuthOperationCancelModel()
            {
                AuthNo = authNo,
                OperationId = operationId,
                OutOrderNo = outOrderNo,
                OutRequestNo = outRequestNo,
                Remark = remark
            };
            return model;
        }



        /// <summary>
        /// 当面付查询预授权冻结详情
        /// </summary>
        /// <param name="authNo">需要变更的预授权资金ID。注：数据库视图中定义为“资金授权订单号”</param>
        /// <param name="operationId">操作流水号。标识某次具体的预授权操作（如付款操作、解冻操作）的唯一ID，商户内不能重复。</param>
        /// <param name="outOrderNo">外部订单号，由商家自定义。需要申请预授权时传入的商户订单号。</param>
        /// <param name="outRequestNo">商户本次资金操作的请求流水号，用于标示请求流水的唯一性，由商家自定义。需要申请预授权时传入的商家请求流水的唯一性。</param>
        /// <returns></returns>
        public Aop.Api.Response.AlipayFundAuthOperationDetailQueryResponse AliF2FAuthQuery(string authNo, string operationId, string outOrderNo, string outRequestNo)
        {
            //1:构造支付接口请求参数
            Aop.Api.Request.AlipayFundAuthOperationDetailQueryRequest aliRequest = new Aop.Api.Request.AlipayFundAuthOperationDetailQueryRequest();
            Aop.Api.Domain.AlipayFundAuthOperationDetailQueryModel bizModel = BuildAuthDetailContent(authNo, operationId, outOrderNo, outRequestNo);
            aliRequest.SetBizModel(bizModel);
            // Only the model is logged here, and the reply is logged only when it is null.
            log.Info("AliF2FAuthQuery:" + bizModel.ToXmlPrintString());
            //执行预授权查询详情
            Aop.Api.Response.AlipayFundAuthOperationDetailQueryResponse response = f2fClient.Execute<Aop.Api.Response.AlipayFundAuthOperationDetailQueryResponse>(aliRequest);
            if (response == null)
            {
                log.Info("AliF2FAuthQuery:返回为空");
            }
            return response;
        }

        /// <summary>
        /// Passes the identifiers straight through; the caller decides which of them to supply to
        /// find the operation.
        /// </summary>
        private Aop.Api.Domain.AlipayFundAuthOperationDetailQueryModel BuildAuthDetailContent(string authNo, string operationId, string outOrderNo, string outRequestNo)
        {
            Aop.Api.Domain.AlipayFundAuthOperationDetailQueryModel model = new Aop.Api.Domain.AlipayFundAuthOperationDetailQueryModel()
            {
                AuthNo = authNo,
                OperationId = operationId,
                OutOrderNo = outOrderNo,
                OutRequestNo = outRequestNo,
            };
            return model;
        }


        /// <summary>
        /// 当面付预授权支付
        /// </summary>
        /// <param name="authNo">执行预授权时返回的授权码</param>
        /// <param name="totalAmount">订单总金额</param>
        /// <param name="hotelName">酒店名</param>
        /// <param name="buyerId">买家支付宝用户ID</param>
        /// <param name="isComplete">授权确认模式</param>
        /// <returns></returns>
        public Aop.Api.Response.AlipayTradePayResponse AliF2AuthFPay(string authNo, decimal totalAmount, string hotelName, string buyerId, bool isComplete, string outTradeNo = "")
        {
            //1:构造支付接口请求参数
            Aop.Api.Request.AlipayTradePayRequest aliRequest = new Aop.Api.Request.AlipayTradePayRequest();
            // outTradeNo defaults to empty, and then BuildAuthPayContent generates the merchant
            // number; either way the number ends up in f2fPayOrderNo.
            Aop.Api.Domain.AlipayTradePayModel bizModel = BuildAuthPayContent(authNo, totalAmount, hotelName, buyerId, outTradeNo, isComplete);
            aliRequest.SetBizModel(bizModel);
            log.Info("AliF2AuthFPay:" + aliRequest.ToXmlPrintString());
            //执行预授权转支付
            Aop.Api.Response.AlipayTradePayResponse response = f2fClient.Execute<Aop.Api.Response.AlipayTradePayResponse>(aliRequest);
            if (response == null)
            {
                log.Info("AliF2AuthFPay:返回为空");
            }
            else
            {
                log.Info("AliF2AuthFPay:" + response.ToXmlPrintString());
            }
            return response;
        }

        private Aop.Api.Domain.AlipayTradePayModel BuildAuthPayContent(string authNo, decimal totalAmount, string hotelName, string buyerId, string outTradeNo, bool isComplete)
        {
            if (string.IsNullOrEmpty(outTradeNo))
            {
                // A generated number is AuthPay, a 14-digit timestamp, 0000, then 1 to 9999, for
                // 26 to 29 characters. Unlike in BuildPayContent, a supplied number is used
                // without trimming.
                string orderId = "AuthPay" + DateTime.Now.ToString("yyyyMMddHHmmss") + "0000" + new Random().Next(1, 10000);
                f2fPayOrderNo = orderId;
            }
            else
            {
                f2fPayOrderNo = outTradeNo;
            }
            // The model reads f2fPayOrderNo, so the field must be set above first. isComplete true
            // sends COMPLETE and false sends NOT_COMPLETE. The seller is sellerId and the store is
            // the configured outStoreCode.
            Aop.Api.Domain.AlipayTradePayModel model = new Aop.Api.Domain.AlipayTradePayModel()
            {
                OutTradeNo = f2fPayOrderNo,
                TotalAmount = Math.Round(totalAmount, 2).ToString(),
                ProductCode = "PRE_AUTH",
                AuthNo = authNo,
                Subject = hotelName + "预授权转支付",
                BuyerId = buyerId,
                SellerId = sellerId,
                StoreId = outStoreCode,
                AuthConfirmMode = isComplete ? "COMPLETE" : "NOT_COMPLETE"
            };
            return model;

        }

        /// <summary>
        /// 轮询查询预授权冻结是否成功，成功的标识是：status=SUCCESS
        /// </summary>
        /// <param name="authNo"></param>
        /// <param name="operationId"></param>
        /// <param name="outOrderNo"></param>
        /// <param name="outRequestNo"></param>
        /// <param name="count"></param>
        /// <param name="interval"></param>
        /// <returns></returns>
        public Aop.Api.Response.AlipayFundAuthOperationDetailQueryResponse LoopQueryFreeze(string authNo, string operationId, string outOrderNo, string outRequestNo, int count, int interval)
        {
            //轮询查询结果
            Aop.Api.Response.AlipayFundAuthOperationDetailQueryResponse query_response = null;

            // Same shape as LoopQuery: sleep first, then query, up to count times. A count of 0 or
            // less returns null with no query.
            for (int i = 1; i <= count; i++)
            {
                System.Threading.Thread.Sleep(interval);//间隔查询
                // AliF2FAuthQuery does not catch exceptions, so one thrown during polling ends the
                // loop and reaches the caller. In LoopQuery, by contrast, a failed query becomes
                // null and only uses up an attempt.
                Aop.Api.Response.AlipayFundAuthOperationDetailQueryResponse qresponse = AliF2FAuthQuery(authNo, operationId, outOrderNo, outRequestNo);
                if (qresponse != null && string.Compare(qresponse.Code, "10000") == 0)
                {
                    query_response = qresponse;
                    // Only Status SUCCESS ends the loop early. Otherwise, the last code-10000
                    // reply is returned after all attempts, or null if no attempt returned code
                    // 10000.
                    if (qresponse.Status == "SUCCESS")
                    {
                        break;
                    }
                }

            }
            return query_response;
        }


    }

}
