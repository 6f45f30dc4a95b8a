/*
 * Request to return or give away dishes, pairing several dish entries with a single reason, an
 * operator record and a table number.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using PelleRia.Models.Order;

namespace PelleRia.Models.MethodParam
{
     /// <summary>
     /// The one Reason field covers the whole list, while the dish model also has its own
     /// GivingReason and ReturnReason members.
     /// </summary>
     [DataContract]
     public class ReturnOrGiftDishParamDataModel
     {
          /// <summary>
          /// 退/赠菜品数据
          /// </summary>
          [DataMember]
          public List<PelleRia.Models.Order.CYUOrderDishDataModel> DishList { get; set; }

          /// <summary>
          /// 退赠菜品原因
          /// </summary>
          [DataMember]
          public string Reason { get; set; }
          /// <summary>
          /// 操作员资料
          /// </summary>
          [DataMember]
          public PelleRia.Models.Order.CYUOperationDataModel Operation { get; set; }
          /// <summary>
          /// 成功后台数据推送的桌台号
          /// </summary>
          [DataMember]
          public string TableNumber { get; set; }
     }

     
}
