/*
 * Pairs a dish code with its total sales count.
 */
using System.Runtime.Serialization;

namespace PelleRia.Models.Order
{
    /// <summary>
    /// SaleAmount is a non-nullable int, so an unset count is 0.
    /// </summary>
    [DataContract]
    public class CDishSaleDataModel
    {
        /// <summary>
        /// 菜品代码
        /// </summary>
        [DataMember]
        public string DishCode { get; set; }
        /// <summary>
        /// 总销售量
        /// </summary>
        [DataMember]
        public int SaleAmount { get; set; }
    }
}
