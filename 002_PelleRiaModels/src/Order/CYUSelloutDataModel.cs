/*
 * Data-contract record of a sold-out entry that ties a dish code to a site and hotel, with an
 * optional count that stays null when not supplied.
 */
using System;
using System.Runtime.Serialization;

namespace PelleRia.Models.Order
{
     /// <summary>
     /// 沽清
     /// </summary>
     [DataContract]
     public class CYUSelloutDataModel
     {
          [DataMember]
          public String SelloutCode { get; set; }
          [DataMember]
          public String DishCode { get; set; }
          [DataMember]
          public Int32? SelloutNum { get; set; }
          [DataMember]
          public String SiteCode { get; set; }
          [DataMember]
          public String HotelCode { get; set; }   
     }
}
