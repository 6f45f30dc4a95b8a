/*
 * Request content for an Alipay face-to-face pay call: AlipayTradePayContentBuilder holds the
 * order fields, a list of GoodsInfo items and an ExtendParams object. Every class is internal and
 * uses snake-case names, so name-based JSON serialization emits these keys unchanged. GoodsInfo is
 * also used by the refund builder.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using MELREVIO.Server.Common.Model;
using MELREVIO.Server.Common.Model.F2FPay;
using Newtonsoft.Json;

namespace MELREVIO.Server.Common.Model.F2FPay
{
    #region 扩展内容
    //sys_service_provider_id:商户的合作伙伴身份
    internal class ExtendParams
    {
        public String sys_service_provider_id { get; set; }
    }

    //商品详细列表
    internal class GoodsInfo
    {
        public String body { get; set; }
        public String goods_category { get; set; }
        public String goods_id { get; set; }
        public String goods_name { get; set; }
        /// <summary>
        /// Price and quantity are strings, so their number format is set by whoever fills them.
        /// </summary>
        public String price { get; set; }
        public String quantity { get; set; }
        public String show_url { get; set; }
        public String alipay_goods_id { get; set; }
    }

    internal class AlipayTradePayContentBuilder
    {
        public String auth_code { get; set; }
        public String body { get; set; }
        public String discountable_amount { get; set; }
        public List<GoodsInfo> goods_detail { get; set; }
        public String operator_id { get; set; }
        public String out_trade_no { get; set; }
        public String scene { get; set; }
        public String seller_id { get; set; }
        public String store_id { get; set; }
        public String subject { get; set; }
        public String terminal_id { get; set; }
        public String timeout_express { get; set; }
        public String total_amount { get; set; }
        public String undiscountable_amount { get; set; }
        public String product_code { get; set; }
        public String buyer_id { get; set; }
        /// <summary>
        /// This is a public field, not a property. JavaScriptSerializer and Json.NET both serialize
        /// public fields by default, so it is still emitted.
        /// </summary>
        public ExtendParams extend_params;
    }

   


    #endregion
}
