/*
 * Data-contract header for an order without its dish lines. It holds the order number, guest
 * count, waiter, billing method, site, hotel, area and table identifiers, and a remark. CreateTime
 * is a string, so its format is whatever the sender writes, and nothing here parses or checks it.
 */
using System.Runtime.Serialization;

namespace PelleRia.Models.Order
{
     /// <summary>
     /// 订单信息
     /// </summary>
     [DataContract]
     public class CYUOrderInfoDataModel
     {
          [DataMember]
          public string OrderNo { get; set; }

          [DataMember]
          public int? DinerNum { get; set; }

          [DataMember]
          public string Waiter { get; set; }
          [DataMember]
          public string WaiterName { get; set; }

          [DataMember]
          public string BillingMethodCode { get; set; }

          [DataMember]
          public string SiteCode { get; set; }
          [DataMember]
          public string HotelCode { get; set; }

          [DataMember]
          public string Remark { get; set; }
          [DataMember]
          public string AreaCode { get; set; }

          [DataMember]
          public string TableName { get; set; }
          [DataMember]
          public string TableNumber { get; set; }
          [DataMember]
          public string TableCode { get; set; }

          [DataMember]
          public string CreateTime { get; set; }
     }
}
