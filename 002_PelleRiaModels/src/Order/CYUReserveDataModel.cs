/*
 * Data-contract record of a reservation, holding guest name and mobile, arrival time as text,
 * reserved table, member and protocol unit numbers, market type, and both an order number and a
 * reservation number. MarketType is the only value type and is nullable, and every other member is
 * a string that stays null when absent.
 */
using System;
using System.Runtime.Serialization;

namespace PelleRia.Models.Order
{
     [DataContract]
     public class CYUReserveDataModel
     {
          [DataMember]
          public string OrderNo { get; set; }
          [DataMember]
          public string SiteCode { get; set; }
          [DataMember]
          public string HotelCode { get; set; }
          [DataMember]
          public string Name { get; set; }
          [DataMember]
          public string Mobile { get; set; }
          [DataMember]
          public string InTime { get; set; }//yyyy-MM-dd HH:mm
          [DataMember]
          public string ReserveTable { get; set; }//预订桌台编码
          [DataMember]
          public string MemberNo { get; set; }
          [DataMember]
          public string ProtocolunitNo { get; set; }
          [DataMember]
          public Int16? MarketType { get; set; }//市场类型
          [DataMember]
          public string ReserveOrderNo { get; set; }//预订编号
     }
}
