/*
 * Alipay refund request content. The property names are snake case, so name-based JSON
 * serialization yields these exact keys. Amounts are strings, so their number formatting rests
 * with the caller.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using MELREVIO.Server.Common.Model;
using MELREVIO.Server.Common.Model.F2FPay;
using Newtonsoft.Json;

namespace MELREVIO.Server.Common.Model.F2FPay
{
    internal class AlipayTradeRefundContentBuilder
    {
        public String out_request_no { get; set; }
        public String out_trade_no { get; set; }
        public String refund_amount { get; set; }
        public String refund_reason { get; set; }
        public String trade_no { get; set; }

        public String refund_currency { get; set; }
        public String operator_id { get; set; }
        public String store_id { get; set; }
        public String terminal_id { get; set; }
        /// <summary>
        /// Reuses GoodsInfo from the pay builder to give per-item refund detail.
        /// </summary>
        public List<GoodsInfo> goods_detail { get; set; }
    }
}
