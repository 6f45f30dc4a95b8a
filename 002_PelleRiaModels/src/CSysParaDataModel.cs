using System.Runtime.Serialization;

namespace PelleRia.Models
{
    /// <summary>
    /// 系统参数数据模型
    /// </summary>
    [DataContract]
    public class CSysParaDataModel
    {
        #region 字段属性

        /// <summary>
        /// 系统参数代码
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// 系统参数名称
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// 系统参数类型
        /// </summary>
        [DataMember]
        public string Type { get; set; }

        /// <summary>
        /// 第一个值
        /// </summary>
        [DataMember]
        public string FirstValue { get; set; }

        /// <summary>
        /// 酒店编码
        /// </summary>
        [DataMember]
        public string HotelCode { get; set; }

        /// <summary>
        /// 站点编码
        /// </summary>
        [DataMember]
        public string SiteCode { get; set; }

        #endregion
    }
}
