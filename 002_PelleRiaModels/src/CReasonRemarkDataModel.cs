using System.Runtime.Serialization;

namespace PelleRia.Models
{
    /// <summary>
    ///  原因备注实体
    /// </summary>
    [DataContract]
    public class CReasonRemarkDataModel
    {
        #region 表中字段属性
        /// <summary>
        /// 备注类型代码
        /// </summary>
        [DataMember]
        public string ReasonTypeCode { get; set; }

        /// <summary>
        /// 备注内容
        /// </summary>
        [DataMember]
        public string ReasonDetails { get; set; }

        /// <summary>
        /// 经营点代码
        /// </summary>
        [DataMember]
        public string SiteCode { get; set; }

        /// <summary>
        /// 酒店代码
        /// </summary>
        [DataMember]
        public string HotelCode { get; set; }
        #endregion
    }
}
