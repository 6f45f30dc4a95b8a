/*
 * Data-contract record of one dish line on an order, also reused for nested entries.
 * MenuDishDetail and CookList hold further instances of this same class, so one entry can carry a
 * tree of sub-entries. Both list properties are backed by private fields and create an empty list
 * on first read. Reading them therefore never yields null, even after deserialization, which runs
 * no field initializers, or after null is assigned. Quantities are decimal?, while prices and
 * money totals are Int32?.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PelleRia.Models.Order
{
     [DataContract]
     public class CYUOrderDishDataModel
     {          
          [DataMember]
          public global::System.Int64? Id { get; set; }
          [DataMember]
          public global::System.String OrderNo { get; set; }
          [DataMember]
          public global::System.String DishCode { get; set; }
          [DataMember]
          public global::System.Int16? DishFlag { get; set; }
          [DataMember]
          public global::System.String DishName { get; set; }
          [DataMember]
          public global::System.String DishNumber { get; set; }
          /// <summary>
          /// ViewAmount and Amount are decimal?, so quantities can be fractional, while Price and
          /// Discount below are whole Int32? values.
          /// </summary>
          [DataMember]
          public decimal? ViewAmount { get; set; }
          [DataMember]
          public decimal? Amount { get; set; }
          [DataMember]
          public global::System.Int32? Price { get; set; }
          [DataMember]
          public global::System.Int32? Discount { get; set; }
          [DataMember]
          public global::System.String CookingRemark { get; set; }
          [DataMember]
          public global::System.Int16? IsWaiting { get; set; }
          [DataMember]
          public global::System.Int16? IsGiving { get; set; }
          [DataMember]
          public global::System.String DishTypeCode { get; set; }
          [DataMember]
          public global::System.String DishTypeName { get; set; }
          [DataMember]
          public global::System.String UnitTitle { get; set; }
          [DataMember]
          public global::System.String GivingReason { get; set; }
          [DataMember]
          public global::System.Int16? ReturnDishesFslag { get; set; }
          [DataMember]
          public global::System.Int16? TurnInDishFlag { get; set; }
          /// <summary>
          /// TurnInRelaId and RelaId share the Int64? type of Id, so copying an Id into them needs
          /// no narrowing.
          /// </summary>
          [DataMember]
          public global::System.Int64? TurnInRelaId { get; set; }
          [DataMember]
          public global::System.Int16? TurnOutDishFlag { get; set; }
          [DataMember]
          public global::System.String Operator { get; set; }
          [DataMember]
          public global::System.Int32? SumMoney { get; set; }
          [DataMember]
          public global::System.Int32? SumDiscountMoney { get; set; }
          [DataMember]
          public global::System.Int16? IsAllowGive { get; set; }
          [DataMember]
          public global::System.Int32? IsOutwarehouse { get; set; }


          /// <summary>
          /// Has no DataMember attribute, so DataContractSerializer neither writes nor reads it,
          /// and its value stays in the local object.
          /// </summary>
          public global::System.String CreateShift { get; set; }
          [DataMember]
          public global::System.Int64? RelaId { get; set; }
          [DataMember]
          public global::System.Decimal? SurplusAmount { get; set; }
          [DataMember]
          public global::System.Int32? IsDiscount { get; set; }
          [DataMember]
          public global::System.String ReturnReason { get; set; }//退菜原因

          [DataMember]
          public string MenuCode { get; set; }//套餐编码
          [DataMember]
          public string MenuAndDetailGuid { get; set; }//套餐与具体菜品的绑定Guid
          private List<CYUOrderDishDataModel> _menuDish_detail;//套餐明细
          [DataMember]
          public List<CYUOrderDishDataModel> MenuDishDetail
          {
               // For example, after MenuDishDetail = null, the next read stores and returns a new
               // empty list, so serializing writes an empty collection rather than null.
               get { return this._menuDish_detail ?? (this._menuDish_detail = new List<CYUOrderDishDataModel>()); }
               set { this._menuDish_detail = value; }
          }

          [DataMember]
          public int? OrderNumber { get; set; }//订单菜品数量

          [DataMember]
          public string CookAndDishGuid { get; set; }//菜品与加工方式的绑定Guid

          [DataMember]
          public string HotelCode { get; set; }//酒店编码
          [DataMember]
          public string SiteCode { get; set; }//站点编码

          private List<CYUOrderDishDataModel> _cookList;
          [DataMember]
          public List<CYUOrderDishDataModel> CookList
          {
               // Uses the same lazy pattern as MenuDishDetail. The first read creates and keeps
               // the list, so later Add calls on the returned list go into the stored instance.
               get { return this._cookList ?? (this._cookList = new List<CYUOrderDishDataModel>()); }
               set { this._cookList = value; }
          }

          /// <summary>
          /// A separate member from ReturnDishesFslag, with its own serialized name and type (int?
          /// versus Int16?), so setting one leaves the other unchanged.
          /// </summary>
          [DataMember]
          public int? ReturnDishesFlag { get; set; }//退菜状态：1已退，0未退
          [DataMember]
          public int? DiscountPrice { get; set; }//折后价

          [DataMember]
          public string Modifier { get; set; }
          [DataMember]
          public int? IsWeighDish { get; set; }//是否称重菜
          [DataMember]
          public int? IsWeigh { get; set; }//是否称重 0否 1是
     }
}
