using System.Runtime.Serialization;

namespace PelleRia.Models
{
    /// <summary>
    /// 经营点数据实体
    /// </summary>
    [DataContract]
    public class CBusinessSiteDataModel
    {
        #region 表中字段属性

        /// <summary>
        /// 酒店代码(主键)
        /// </summary>
        [DataMember]
        public string HotelCode { get; set; }

        /// <summary>
        /// 经营点名称
        /// </summary>
        [DataMember]
        public string SiteName { get; set; }

        /// <summary>
        /// 经营点代码(主键)
        /// </summary>
        [DataMember]
        public string SiteCode { get; set; }

        #endregion

    }

}
