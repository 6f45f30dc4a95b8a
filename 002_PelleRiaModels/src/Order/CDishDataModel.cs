using System.Runtime.Serialization;

namespace PelleRia.Models.Order
{
    /// <summary>
    /// 即点菜数据实体
    /// </summary>
    [DataContract]
    public class CDishDataModel
    {
        #region 表中字段属性

        /// <summary>
        /// 菜品代码(主键)
        /// </summary>
        [DataMember]
        public string DishCode { get; set; }


        /// <summary>
        /// 菜品编码
        /// </summary>
        [DataMember]
        public string DishNumber { get; set; }


        /// <summary>
        /// 菜品名称
        /// </summary>
        [DataMember]
        public string DishName { get; set; }
     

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
        

        /// <summary>
        /// 是否套餐
        /// </summary>
        [DataMember]
        public int? IsPackage { get; set; }


        /// <summary>
        /// 是否临时菜品
        /// </summary>
        [DataMember]
        public int? IsTemporary { get; set; }


        /// <summary>
        /// 是否估清
        /// </summary>
        [DataMember]
        public int? IsHitShelve { get; set; }


        /// <summary>
        /// 是否删除（0表示未删除；1表示删除)
        /// </summary>
        [DataMember]
        public int? IsDelete { get; set; }
        

        /// <summary>
        /// 是否差价菜
        /// </summary>
        [DataMember]
        public int? IsDifferencePrice { get; set; }


        /// <summary>
        /// 简易菜谱全价
        /// </summary>
        [DataMember]
        public int? EasyMenuFullPrice { get; set; }


        /// <summary>
        /// 不能传过来的菜品（外部过来的字段）
        /// </summary>
        [DataMember]
        public string WhereWxOrderType { get; set; }


        #endregion


    }
}
