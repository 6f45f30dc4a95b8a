/*
 * Query parameters for dish sales: a time range plus hotel and site codes.
 */
using System;
using System.Runtime.Serialization;

namespace PelleRia.Models.Order
{
    [DataContract]
    public class CDishSalePamarDataModel
    {
        /// <summary>
        /// StartTime and EndTime have no DataMember, so a data contract serializer leaves them out
        /// and sends only HotelCode and SiteCode.
        /// </summary>
        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        /// <summary>
        /// 酒店代码
        /// </summary>
        [DataMember]
        public string HotelCode { get; set; }

        /// <summary>
        /// 经营点代码
        /// </summary>
        [DataMember]
        public string SiteCode { get; set; }

    }
}
