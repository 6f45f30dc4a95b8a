using System.Runtime.Serialization;

namespace PelleRia.Models
{
    /// <summary>
    /// 酒店数据模型
    /// </summary>
    [DataContract]
    public class CHotelModel
    {

        #region 字段属性
        /// <summary>
        /// 酒店代码
        /// </summary>
        [DataMember]
        public string HotelCode { get; set; }

        /// <summary>
        /// 酒店名
        /// </summary>
        [DataMember]
        public string Name { get; set; }
        #endregion
    }
}
