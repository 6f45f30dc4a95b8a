/*
 * Request to place dishes on an order, carrying the dish list, a waiting flag, the operator
 * record, a dish consumption value, a table code and an attached order-info object. That object
 * holds a subset of the fields of CYUOrderInfoDataModel and has no site, area, table or
 * creation-time members.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PelleRia.Models.MethodParam
{
     [DataContract]
     public class PlaceOrderParamDataModel
     {
          /// <summary>
          /// Null unless assigned, because no getter creates an empty list as the dish model's own
          /// lists do.
          /// </summary>
          [DataMember]
          public List<PelleRia.Models.Order.CYUOrderDishDataModel> OrderDishList { get; set; }
          /// <summary>
          /// Nullable, so a request that omits it deserializes to null rather than 0.
          /// </summary>
          [DataMember]
          public Int16? IsWaiting { get; set; }
          [DataMember]
          public PelleRia.Models.Order.CYUOperationDataModel Operation { get; set; }
          [DataMember]
          public int? DishConsume { get; set; }
          [DataMember]
          public string TableCode { get; set; }
          /// <summary>
          /// 结账订单信息
          /// </summary>
          [DataMember]
          public COrderInfoParamDataModel OrderInfo { get; set; }
     }
     /// <summary>
     /// 结账订单信息
     /// </summary>
     public class COrderInfoParamDataModel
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
          public string HotelCode { get; set; }

          [DataMember]
          public string Remark { get; set; }
     }
}
