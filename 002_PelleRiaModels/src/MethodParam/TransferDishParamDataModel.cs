/*
 * Request to move dishes between tables, carrying the dish entries, the operator record, the
 * receiving order number, and the source and destination table numbers.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PelleRia.Models.MethodParam
{
     [DataContract]
     public class TransferDishParamDataModel
     {
          [DataMember]
          public List<PelleRia.Models.Order.CYUOrderDishDataModel> DishList { get; set; }

          [DataMember]
          public PelleRia.Models.Order.CYUOperationDataModel Operation { get; set; }
          [DataMember]
          public string TransferInOrderNo { get; set; }
          [DataMember]
          public string TransferInTableNumber { get; set; }

          [DataMember]
          public string TransferOutTableNumber { get; set; }
     }
}
