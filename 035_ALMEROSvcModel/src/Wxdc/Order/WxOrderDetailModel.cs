using System.Collections.Generic;

namespace ALMERO.SvcModel.Wxdc.Order
{
    /// <summary>
    /// A component dish of a multi-spec dish, shown under its parent line.
    /// </summary>
    public class MenuDetailItem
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
    }
    /// <summary>
    /// Full order detail view; money fields are whole ints and the times are preformatted strings.
    /// </summary>
    public class WxOrderDetailModel
    {
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 订单状态
        /// </summary>
        public string State { get; set; }
        /// <summary>
        /// 订单类型
        /// </summary>
        public string WxDiningType { get; set; }
        /// <summary>
        /// 包厢号
        /// </summary>
        public string WxRoomNo { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string WxPhone { get; set; }
        /// <summary>
        /// 下单时间
        /// </summary>
        public string CreateTime { get; set; }
        /// <summary>
        /// 预订时间
        /// </summary>
        public string WxMealTime { get; set; }

        public string ModifyTime { get; set; }

        /// <summary>
        /// 实付款
        /// </summary>
        public int PayMoney { get; set; }
        /// <summary>
        /// 系统优惠
        /// </summary>
        public int SystemDiscount { get; set; }
        /// <summary>
        /// 就餐总人数
        /// </summary>
        public int MealNumber { get; set; }
        /// <summary>
        /// 台号
        /// </summary>
        public string TableNumber { get; set; }
        /// <summary>
        /// 菜式清单
        /// </summary>
        public List<WxOrderDishModel> OrderDishList { get; set; }
    }
}
