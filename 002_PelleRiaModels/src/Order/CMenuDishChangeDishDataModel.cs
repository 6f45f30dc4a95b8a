/*
 * Extends the menu dish detail with a stock-out flag, dish type name and code, and unit title. It
 * keeps the inherited SelectedCount default of 1.
 */
using System.Runtime.Serialization;

namespace PelleRia.Models.Order
{
   /// <summary>
   /// Used as the element type of the swappable dish lists in the group menu detail and the data
   /// pack.
   /// </summary>
   [DataContract]
    public class CMenuDishChangeDishDataModel : CMenuDishDetailDataModel
    {

        /// <summary>
        /// 是否出库
        /// </summary>
        [DataMember]
        public int? IsOutwarehouse { get; set; }


        /// <summary>
        /// 菜品类型名
        /// </summary>
        [DataMember]
        public string DishTypeName { get; set; }


        /// <summary>
        /// 菜品单位
        /// </summary>
        [DataMember]
        public string UnitTitle { get; set; }
        /// <summary>
        /// 菜品类型编码
        /// </summary>
        [DataMember]
        public string DishTypeCode { get; set; }

    }
}
