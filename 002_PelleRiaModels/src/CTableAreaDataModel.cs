using System.Runtime.Serialization;

namespace PelleRia.Models
{
    /// <summary>
    /// 餐厅区域数据实体
    /// </summary>
    [DataContract]
    public class CTableAreaDataModel
    {
        #region 表中字段属性

        /// <summary>
        /// 餐厅区域代码(主键)
        /// </summary>
        [DataMember]
        public string AreaCode { get; set; }


        /// <summary>
        /// 餐厅区域名称
        /// </summary>
        [DataMember]
        public string AreaName { get; set; }


        /// <summary>
        /// 附加费代码
        /// </summary>
        [DataMember]
        public string SurchargeCode { get; set; }


        /// <summary>
        /// 经营点代码(主键)
        /// </summary>
        [DataMember]
        public string SiteCode { get; set; }


        /// <summary>
        /// 酒店代码(主键)
        /// </summary>
        [DataMember]
        public string HotelCode { get; set; }

        #endregion
    }

}
