using System.Runtime.Serialization;

namespace PelleRia.Models.Order
{
    /// <summary>
    /// 菜品做法明细设置实体
    /// </summary>
    [DataContract]
    public class CDishCookDetailDataModel
    {
        #region 表中字段属性
        /// <summary>
        /// 做法代码
        /// </summary>
        [DataMember]
        public string CookCode { get; set; }

        /// <summary>
        /// 菜品代码
        /// </summary>
        [DataMember]
        public string DishCode { get; set; }

        /// <summary>
        /// 做法名称
        /// </summary>
        [DataMember]
        public string CookName { get; set; }

        /// <summary>
        /// 加价
        /// </summary>
        [DataMember]
        public int? AddMoney { get; set; }
        #endregion
    }
}
