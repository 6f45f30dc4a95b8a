/*
 * Holds four merchant and store strings. Unlike the other F2FPay models, the names are camelCase,
 * so serialized keys come out camelCase.
 */
using System;
using System.Web.Script.Serialization;
using MELREVIO.Server.Common.Model;
using MELREVIO.Server.Common.Model.F2FPay;
using Newtonsoft.Json;

namespace MELREVIO.Server.Common.Model.F2FPay
{
    internal class FreezeExtendParams
    {
        public String secondaryMerchantId { get; set; }
        public String category { get; set; }
        public String outStoreCode { get; set; }
        public String outStoreAlias { get; set; }
    }
}
