using System;
using System.Runtime.Serialization;

namespace PelleRia.Models.Order
{
    /// <summary>
    /// 门店菜品类型编码实体
    /// </summary>
    [DataContract]
    public class CDishTypeDataModel
    {
        #region 表中字段属性
        /// <summary>
        /// 类型代码
        /// </summary>
        [DataMember]
        public string TypeCode { get; set; }

        /// <summary>
        /// 类型名称
        /// </summary>
        [DataMember]
        public string TypeName { get; set; }

        /// <summary>
        /// 酒店代码
        /// </summary>
        [DataMember]
        public string HotelCode { get; set; }

        /// <summary>
        /// 经营点代码
        /// </summary>
        [DataMember]
        public string SideCode { get; set; }
        #endregion
    }
}
