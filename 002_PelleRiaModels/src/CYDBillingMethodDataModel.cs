using System.Runtime.Serialization;

namespace PelleRia.Models
{
    /// <summary>
    /// 营业点结账方式数据实体
    /// </summary>
    [DataContract]
    public class CYDBillingMethodDataModel
    {
     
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

        /// <summary>
        /// 区域代码
        /// </summary>
        [DataMember]
        public string TableAreaCode { get; set; }

        /// <summary>
        /// 结账方式名称
        /// </summary>
        [DataMember]
        public string BillingMethodName { get; set; }

        /// <summary>
        /// 结账方式代码
        /// </summary>
        [DataMember]
        public string BillingMethodCode { get; set; }

    }


    

}
