/*
 * Looks up one payment order by building a request keyed by a single order number and sending it
 * through WxPayApi.OrderQuery. It then logs the raw XML reply and returns it as printable text.
 */
namespace WxPayAPI
{
    public class OrderQuery
    {
        /// <summary>
        /// 订单查询业务
        /// </summary>
        /// <param name="transaction_id">微信订单号</param>
        /// <param name="out_trade_no">商户订单号</param>
        /// <returns></returns>
        public static string Run(string transaction_id, string out_trade_no)
        {
            Log.Info("OrderQuery", "OrderQuery is processing...");

            WxPayData data = new WxPayData();
            // The payment transaction id is used when it is given. Otherwise the merchant order
            // number is sent as it is, even if it is empty.
            if (!string.IsNullOrEmpty(transaction_id))
            {
                data.SetValue("transaction_id", transaction_id);
            }
            else 
            {
                data.SetValue("out_trade_no", out_trade_no);
            }

            WxPayData result = WxPayApi.OrderQuery(data, 6);//提交订单查询
            Log.Info("OrderQuery", "OrderQuery process complete, result : " + result.ToXml());
            return result.ToPrintStr();
        }
    }
}
