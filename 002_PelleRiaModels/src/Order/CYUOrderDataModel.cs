/*
 * Flat data-contract record of one order, holding identifiers, table and site codes, guest count,
 * status flags, charge and discount amounts, staff and reservation data, and merged-table data.
 * Every value-type member is nullable, so a member missing from incoming data stays null and
 * callers must check HasValue before using it. No DataMember sets Name or Order, so each member is
 * serialized under its property name, and renaming a property changes the wire format.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace PelleRia.Models.Order
{
     [DataContract]
     public class CYUOrderDataModel
     {
          [DataMember]
          public global::System.String RelaCode { get; set; }
          [DataMember]
          public global::System.String OrderNo { get; set; }
          [DataMember]
          public global::System.String TableCode { get; set; }
          [DataMember]
          public global::System.String TableNumber { get; set; }

          [DataMember]
          public global::System.Int32? SerialNumber { get; set; }
          [DataMember]
          public global::System.Int32? DinerNum { get; set; }
          [DataMember]
          public global::System.Int32? DinnerTime { get; set; }
          [DataMember]
          public global::System.Int16? IsInformkitchen { get; set; }
          [DataMember]
          public global::System.Int16? IsWaiting { get; set; }
          /// <summary>
          /// The charge and balance amounts are Int32?, not decimal, so a fractional value must be
          /// scaled before it is stored here.
          /// </summary>
          [DataMember]
          public global::System.Int32? Servicecharge { get; set; }
          [DataMember]
          public global::System.Int32? Mincharge { get; set; }
          [DataMember]
          public global::System.Int32? MinchargeBalance { get; set; }
          [DataMember]
          public global::System.Int32? RoomCharge { get; set; }
          [DataMember]
          public global::System.String BillingMethodCode { get; set; }
          [DataMember]
          public global::System.Int32? DishConsume { get; set; }
          [DataMember]
          public global::System.Int32? ConsumeMoney { get; set; }
          [DataMember]
          public global::System.Int32? Discounts { get; set; }
          [DataMember]
          public global::System.String MemberNo { get; set; }
          /// <summary>
          /// State and the Is... flags are Int16?, not bool, so they can hold more than two codes,
          /// and the class attaches no meaning to those codes.
          /// </summary>
          [DataMember]
          public global::System.Int16? State { get; set; }
          [DataMember]
          public global::System.String Remark { get; set; }
          [DataMember]
          public global::System.Int16? IsUndoCheckout { get; set; }
          [DataMember]
          public global::System.Int16? UnionInFlag { get; set; }
          [DataMember]
          public global::System.Int64? UnionInId { get; set; }
          [DataMember]
          public global::System.String Waiter { get; set; }
          [DataMember]
          public global::System.String Creater { get; set; }
          [DataMember]
          public global::System.String SiteCode { get; set; }
          [DataMember]
          public global::System.String SiteName { get; set; }
          [DataMember]
          public global::System.String HotelCode { get; set; }
          [DataMember]
          public global::System.String TableName { get; set; }
          [DataMember]
          public global::System.String AreaCode { get; set; }
          [DataMember]
          public global::System.String Waitername { get; set; }
          [DataMember]
          public global::System.Int16? BatchNumber { get; set; }
          [DataMember]
          public String ReserveName { get; set; }
          /// <summary>
          /// InTime is a DateTime? here, whereas the reservation model carries its arrival time as
          /// a string.
          /// </summary>
          [DataMember]
          public global::System.DateTime? InTime { get; set; }
          [DataMember]
          public global::System.Int16? MarketType { get; set; }
          [DataMember]
          public string ProtocolunitNo { get; set; }

          /// <summary>
          /// Null unless assigned, because no getter creates an empty list, so callers must check
          /// it before iterating.
          /// </summary>
          [DataMember]
          public List<string> MegerTableList { get; set; }
          [DataMember]
          public string MegerTableNo { get; set; }
          
     }
}
