using System.Runtime.Serialization;

namespace PelleRia.Models.Order
{
    /// <summary>
    /// One dish line of a set menu. ChangeDishType is 1 when the dish cannot be swapped, 2 when it
    /// can only be swapped, and 3 when dishes can be added. SelectedCount starts at 1 only when
    /// built with "new". The data contract serializer skips constructors and initializers, so a
    /// received object holds the sent value, or null when the member is absent.
    /// </summary>
    [DataContract]
    public class CMenuDishDetailDataModel
    {     
        /// <summary>
        /// 菜单号
        /// </summary>
        [DataMember]
        public string MenuCode { get; set; }
       

        /// <summary>
        /// 序号
        /// </summary>
        [DataMember]
        public int? OrderNumber { get; set; }


        /// <summary>
        /// 菜品编码
        /// </summary>
        [DataMember]
        public string DishCode { get; set; }


        /// <summary>
        /// 数量
        /// </summary>
        [DataMember]
        public decimal? Amount { get; set; }


        /// <summary>
        /// 是否可换菜
        /// </summary>
        [DataMember]
        public int? IsAlternative { get; set; }


        /// <summary>
        /// 价格
        /// </summary>
        [DataMember]
        public int? Price { get; set; }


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


        /// <summary>
        /// 菜品名称
        /// </summary>
        [DataMember]
        public string DishName { get; set; }


        /// <summary>
        /// 显示类型（1表示不可换菜，2表示只能换菜，3表示可加菜）
        /// </summary>
        [DataMember]
        public short? ChangeDishType { get; set; }
        /// <summary>
        /// 选中数量
        /// </summary>
        [DataMember]
        public int? SelectedCount { get; set; } = 1;
    }
}
