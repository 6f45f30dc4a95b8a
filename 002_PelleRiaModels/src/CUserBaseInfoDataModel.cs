using System.Runtime.Serialization;


namespace PelleRia.Models
{
    /// <summary>
    /// 用户基本信息
    /// </summary>
    [DataContract]
    public class CUserBaseInfoDataModel
    {

        /// <summary>
        /// 员工Id
        /// </summary>
        [DataMember]
        public string UserId { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        [DataMember]
        public string Name { get; set; }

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
