/*
 * Bundles the operator record, a table number and one dish entry to cancel as a gift into a single
 * data-contract request.
 */
using PelleRia.Models.Order;
using System.Runtime.Serialization;

namespace PelleRia.Models.MethodParam
{
     [DataContract]
     public class CancelGiftDishParamDataModel
     {
          /// <summary>
          /// Has no Name on DataMember, so it is serialized under the key Opertarion.
          /// </summary>
          [DataMember]
          public CYUOperationDataModel Opertarion { get; set; }

          [DataMember]
          public string TableNumber { get; set; }
          [DataMember]
          public CYUOrderDishDataModel CancelDishItem { get; set; }
     }

}
