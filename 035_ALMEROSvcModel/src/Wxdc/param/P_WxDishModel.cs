/*
 * One ordered dish in a place-order request: its codes, count, current and original price,
 * optional discount settings, and nested lists of further dishes. MenuDish and CookDetail reuse
 * this same type, so a request can form a tree, and both lists start null. ChildOrderNumber is a
 * string here while ChildDishNumber is an int.
 */
using System.Collections.Generic;

namespace ALMERO.SvcModel.Wxdc.param
{
    public class P_WxDishModel
    {
        public int DishNumber { get; set; }
        public int Num { get; set; }
        public string DishCode { get; set; }
        public string CookCode { get; set; }
        public string DishTypeCode { get; set; }
        public string ChildOrderNumber { get; set; }
        public int Price { get; set; }
        public int ChildDishNumber { get; set; }
        public string DishName { get; set; }
        public string UnitTitle { get; set; }
        public int? WxDiscount { get; set; }
        /// <summary>
        /// 优惠方式     0 固定价格,1原价打折,2原价减金额
        /// </summary>
        public short? WxDiscountWay { get; set; }
        /// <summary>
        /// 单品优惠金额
        /// </summary>
        public int? WxDiscountMoney { get; set; }
        public int OriPrice { get; set; }
        /// <summary>
        /// 多规格菜
        /// </summary>
        public List<P_WxDishModel> MenuDish { get; set; }
        /// <summary>
        /// 做法信息
        /// </summary>
        public List<P_WxDishModel> CookDetail { get; set; }
    }
}
