/*
 * Describes one dish as offered for ordering: its code, name and type, price and sales, optional
 * discount settings, display text and photo, and child selection counts. Prices and flags are
 * plain ints. Nullable members such as WxDiscount, MemberPrice and SellOutNum can hold null as
 * distinct from zero. Package contents nest through SubDish, which holds further instances of this
 * same type and is null unless a caller assigns a list.
 */
using System;
using System.Collections.Generic;

namespace ALMERO.SvcModel.Wxdc.Data
{
    public class WxDishDataModel
    {
        public string DishCode { get; set; }
        public string DishName { get; set; }
        public string DishNumber { get; set; }
        public string DishTypeCode { get; set; }
        public string DishTypeName { get; set; }
        public int Sales { get; set; }
        public int Price { get; set; }
        /// <summary>
        /// This class only stores the value; nothing here computes a final price from Price,
        /// WxDiscount, WxDiscountWay or WxDiscountMoney.
        /// </summary>
        public int? WxDiscount { get; set; }
        /// <summary>
        /// 优惠方式     0 固定价格,1原价打折,2原价减金额
        /// </summary>
        public short? WxDiscountWay { get; set; }
        /// <summary>
        /// 单品优惠金额
        /// </summary>
        public int? WxDiscountMoney { get; set; }

        /// <summary>
        /// An int rather than a bool, like Recommendation, IsDiscount, IsAlternative and IsCook.
        /// None of these values is range-checked here.
        /// </summary>
        public int IsPackage { get; set; }
        public string ShortName { get; set; }
        public string DishPhoto { get; set; }
        public string DishCharacter { get; set; }
        public int DishTaste { get; set; }
        public int Recommendation { get; set; }
        public int IsDiscount { get; set; }
        public string DishSummary { get; set; }
        public int SerialNo { get; set; }
        public DateTime CreateTime { get; set; }

        public string UnitTitle { get; set; }
        public string ChildName { get; set; }
        public string ChildId { get; set; }
        public int AllCount { get; set; }
        public int ChoiceCount { get; set; }
        /// <summary>
        /// 菜品可重复选择
        /// </summary>
        public int IsRepeat { get; set; }
        public int ChildOrderNumber { get; set; }
        public int ChildDishNumber { get; set; }
        /// <summary>
        /// 菜式点菜数量
        /// </summary>
        public int MenuNumber { get; set; }
        public int IsAlternative { get; set; }
        public int? MemberPrice { get; set; }
        /// <summary>
        /// 当天限单提示信息
        /// </summary>
        public int? SellOutNum { get; set; }
        /// <summary>
        /// 是否做菜菜式
        /// </summary>
        public int IsCook { get; set; }
        /// <summary>
        /// 套餐菜品
        /// </summary>
        public List<WxDishDataModel> SubDish { get; set; }
    }
}
