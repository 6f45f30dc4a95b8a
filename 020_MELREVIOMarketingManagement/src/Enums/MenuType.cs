// 补写：首次提交缺少 ALMERO.SvcModel.Food.MenuType，按调用方（AddCouponManagement.SelectDish_Click 以全名 ALMERO.SvcModel.Food.MenuType.dish 写入不可用菜品的关联类型）写出。
// 菜品取 1（YMCouponRelate.CouponType 注释"餐厅为1"）；其余成员无从得知。
namespace ALMERO.SvcModel.Food
{
    /// <summary>
    /// 优惠券关联的菜单类型
    /// </summary>
    public enum MenuType : short
    {
        /// <summary>
        /// 菜品
        /// </summary>
        dish = 1
    }
}
