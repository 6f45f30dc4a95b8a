using System.Runtime.Serialization;


namespace PelleRia.Models.Order
{
    /// <summary>
    /// 已选中菜品数据模型
    /// </summary>
    [DataContract]
    public class CSelectDishInfoDataModel
    {


        #region 表字段

        /// <summary>
        /// 菜品代码
        /// </summary>
        [DataMember]
        public string DishCode { get; set; }

        /// <summary>
        /// 菜品名称
        /// </summary>
        [DataMember]
        public string DishName { get; set; }

        /// <summary>
        /// 菜品短名称
        /// </summary>
        [DataMember]
        public string ShortName { get; set; }

        /// <summary>
        /// 菜品编码
        /// </summary>
        [DataMember]
        public string DishNumber { get; set; }

        /// <summary>
        /// 单位代码
        /// </summary>
        [DataMember]
        public string UnitTitle { get; set; }


        /// <summary>
        /// 菜品类型代码
        /// </summary>
        [DataMember]
        public string DishTypeCode { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        [DataMember]
        public int? Price { get; set; }

        /// <summary>
        /// 菜数量
        /// </summary>
        [DataMember]
        public int? SelloutNum { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string Remark { get; set; }

        /// <summary>
        /// 是否套餐
        /// </summary>
        [DataMember]
        public int? IsPackage { get; set; }

        /// <summary>
        /// 是否临时餐
        /// </summary>
        [DataMember]
        public int IsTemporary { get; set; }

        /// <summary>
        /// 菜类型（"特辣","烧","小炒"）
        /// </summary>
        [DataMember]
        public string DishCharacter { get; set; }

        /// <summary>
        /// 是否允许赠菜
        /// </summary>
        [DataMember]
        public int? IsGiving { get; set; }

        /// <summary>
        /// 菜品类型名称
        /// </summary>
        [DataMember]
        public string TypeName { get; set; }

        /// <summary>
        /// 是否出库
        /// </summary>
        [DataMember]
        public int? IsOutwarehouse { get; set; }

        /// <summary>
        /// 菜品photoindex
        /// </summary>
        [DataMember]
        public string DishPhoto { get; set; }

        /// <summary>
        /// 菜品口味
        /// </summary>
        [DataMember]
        public int? DishTaste { get; set; }


        /// <summary>
        /// 推荐值
        /// </summary>
        [DataMember]
        public int? Recommendation { get; set; }

        /// <summary>
        /// 菜品计价方式：0、否；1、是
        /// </summary>
        [DataMember]
        public int? IsWeighDish { get; set; }
        /// <summary>
        /// 菜品销售数量（网点数量）
        /// </summary>
        public int SalesVolume { get; set; }

        /// <summary>
        /// 是否是热销菜
        /// </summary>
        public bool IsHot { get; set; }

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

        #endregion
    }
}
