/*
 * Alipay trade-query request content; the snake-case property names serialize by name as these
 * exact keys.
 */
using System;
using System.Web.Script.Serialization;
using MELREVIO.Server.Common.Model;
using MELREVIO.Server.Common.Model.F2FPay;
using Newtonsoft.Json;

namespace MELREVIO.Server.Common.Model.F2FPay
{   
    public class AlipayTradeQueryContentBuilder
    {
        public String trade_no { get; set; }
        public String out_trade_no { get; set; }
    }
}
