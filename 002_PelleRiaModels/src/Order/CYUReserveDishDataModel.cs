/*
 * Data-contract record of one reserved dish, carrying the same MenuCode, MenuAndDetailGuid and
 * CookAndDishGuid keys as the order dish model, but flat, with no nested lists.
 */
using System;
using System.Runtime.Serialization;

namespace PelleRia.Models.Order
{
     [DataContract]
     public class CYUReserveDishDataModel
     {
          [DataMember]
          public string DishCode { get; set; }
          [DataMember]
          public string UnitName { get; set; }//单位
          /// <summary>
          /// Amount and UnitPrice are non-nullable int, so a payload that omits them deserializes
          /// to 0, and a missing value cannot be told from an explicit zero.
          /// </summary>
          [DataMember]
          public int Amount { get; set; }
          [DataMember]
          public int UnitPrice { get; set; }
          [DataMember]
          public string Remark { get; set; }
          [DataMember]
          public string DishName { get; set; }
          /// <summary>
          /// Price is int? and sits alongside UnitPrice, and the class does not relate the two
          /// values.
          /// </summary>
          [DataMember]
          public int? Price { get; set; }



          [DataMember]
          public string TypeCode { get; set; }
          [DataMember]
          public string TypeName { get; set; }
          [DataMember]
          public string MenuCode { get; set; }//套餐编码
          [DataMember]
          public string MenuAndDetailGuid { get; set; }//套餐与具体菜品的绑定Guid

          [DataMember]
          public int? OrderNumber { get; set; }

          [DataMember]
          public int? DishFlag { get; set; }

          [DataMember]
          public string CookAndDishGuid { get; set; }
          [DataMember]
          public int? IsWeighDish { get; set; }//是否称重
          [DataMember]
          public int? IsTemporary { get; set; }//是否临时菜品
     }
}
