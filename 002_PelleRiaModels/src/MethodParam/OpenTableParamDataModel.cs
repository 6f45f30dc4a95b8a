/*
 * Request to open a table, carrying a full order record, a reservation number and the operator
 * record, each serialized under its property name.
 */
using System.Runtime.Serialization;

namespace PelleRia.Models.MethodParam
{
     [DataContract]
     public class OpenTableParamDataModel
     {
          /// <summary>
          /// 开单订单内容
          /// </summary>
          [DataMember]
          public PelleRia.Models.Order.CYUOrderDataModel Order { get; set; }

          /// <summary>
          /// 预订编号
          /// </summary>
          [DataMember]
          public string ReserveNo { get; set; }

          /// <summary>
          /// 操作资料
          /// </summary>
          [DataMember]
          public PelleRia.Models.Order.CYUOperationDataModel Operation { get; set; }          
     }
}
