using System.Collections.Generic;

namespace ALMERO.SvcModel.Wxdc.Order
{
    /// <summary>
    /// One dish line in an order detail. Amounts are preformatted strings ready for display.
    /// </summary>
    public class WxOrderDishModel
    {
        /// <summary>
        /// 菜式编码
        /// </summary>
        public string DishCode { get; set; }
        /// <summary>
        /// 菜式名称
        /// </summary>
        public string DishName { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public string ViewAmount { get; set; }
        /// <summary>
        /// 菜式单位
        /// </summary>
        public string UnitTitle { get; set; }
        /// <summary>
        /// 赠菜标识
        /// </summary>
        public short? IsGiving { get; set; }
        /// <summary>
        /// 退菜标记
        /// </summary>
        public short? ReturnDishesFlag { get; set; }
        /// <summary>
        /// 折扣
        /// </summary>
        public int? Discount { get; set; }
        /// <summary>
        /// 消费金额
        /// </summary>
        public string SumMoney { get; set; }
        /// <summary>
        /// 优惠方式     0 固定价格,1原价打折,2原价减金额
        /// </summary>
        public short? DiscountWay { get; set; }
        /// <summary>
        /// 折扣金额
        /// </summary>
        public string DiscountPrice { get; set; }
        /// <summary>
        /// 多规格菜出品前的菜信息集合
        /// </summary>
        public List<MenuDetailItem> MenuDishDetail { get; set; }

    }
}
