using System;
using System.Runtime.Serialization;

namespace PelleRia.Models.Order
{
    /// <summary>
    /// 必点菜实体类
    /// </summary>
    [DataContract]
    public class CRequiredDishDataModel
    {
        /// <summary>
        /// 菜品代码
        /// </summary>
        public string DishCode { get; set; }

        /// <summary>
        /// 菜品名称
        /// </summary>
        public string DishName { get; set; }

        /// <summary>
        /// 菜品单位
        /// </summary>
        public string UnitTitle { get; set; }

        /// <summary>
        /// 菜品价格
        /// </summary>
        public int? Price { get; set; }

        /// <summary>
        /// 是否估清
        /// </summary>
        public int? IsHitShelve { get; set; }

        /// <summary>
        /// 菜单价格
        /// </summary>
        public int? MemberPrice { get; set; }

        /// <summary>
        /// 必点类型（0、非必点菜 1、自身属性菜品必点（如果英语里面的例句）2、每桌一份必点菜 3、每位必点菜）
        /// </summary>
        public int? RequiredType { get; set; }

        /// <summary>
        /// 必点类型为1：每桌最少点的数量，为2：每桌必点数量，为3：每人必点数量
        /// </summary>
        public int? RequiredNum { get; set; }

        /// <summary>
        /// 菜品类型编码
        /// </summary>
        public string TypeCode { get; set; }

        /// <summary>
        /// 菜品类型名称
        /// </summary>
        public string TypeName { get; set; }

        /// <summary>
        /// 酒店代码
        /// </summary>
        public string HotelCode { get; set; }

        /// <summary>
        /// 经营点代码
        /// </summary>
        public string SiteCode { get; set; }

        /// <summary>
        /// 区域名称
        /// </summary>
        public string AreaName { get; set; }

        /// <summary>
        /// Carries no DataMember, like every member of this type. With the data contract serializer
        /// none of these properties cross the wire, and a received instance has them all null.
        /// RequiredNum is read by RequiredType. With type 2 and RequiredNum 1, one portion per
        /// table is required. With type 3 and RequiredNum 1 at a table of 4 diners, the count works
        /// out to 4. IsAllowGive permits gifting only when it equals 1.
        /// </summary>
        public int? IsDelete { get; set; }

        /// <summary>
        ///加菜赠菜 是否允许赠菜(1允许 其余不允许)
        /// </summary>
        public Int16? IsAllowGive { get; set; }
    }
}
