using ALMERO.SvcModel.Wxdc.Base;
using System.Collections.Generic;

namespace ALMERO.SvcModel.Wxdc.param
{
    /// <summary>
    /// Place-order request; fees and consumption totals are whole ints.
    /// </summary>
    public class P_WxPlaceOrderModel : SiteModel
    {
        public string TableCode { get; set; }
        public string TableNo { get; set; }
        public string RoomCode { get; set; }
        /// <summary>
        /// 是否自取
        /// </summary>
        public bool WxIsPack { get; set; }
        /// <summary>
        /// 自取号
        /// </summary>
        public string MemberNo { get; set; }
        /// <summary>
        /// 包装费
        /// </summary>
        public int PackageFee { get; set; }
        /// <summary>
        /// 配送费
        /// </summary>
        public int DispatchFee { get; set; }
        public string MealNumber { get; set; }
        public string PhoneNum { get; set; }
        public string WxRoomNo { get; set; }
        /// <summary>
        /// 订餐电话
        /// </summary>
        public string WxPhone { get; set; }
        public string WxMealTime { get; set; }
        /// <summary>
        /// 入单时间
        /// </summary>
        public string WxInTime { get; set; }
        /// <summary>
        /// 总消费
        /// </summary>
        public int WxTotalConsume { get; set; }
        /// <summary>
        /// 菜品消费
        /// </summary>
        public int WxDishConsume { get; set; }
        /// <summary>
        /// 订单类型    1外卖，2包厢
        /// </summary>
        public int Flag { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 菜品集合
        /// </summary>
        public List<P_WxDishModel> orderDishes { get; set; }
    }
}
