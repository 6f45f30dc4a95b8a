// 补写：首次提交缺少 CouponType、CouponMenuType，按调用方（VerificateLogViewVM 导出时转换优惠券类型；AddCouponManagement 的不可用菜品/商品/房型选择）写出。
// 数值取自同一业务里写死的代码：优惠券类型 0 代金券、1 房券（AddCouponManagementVM.CouponTypeList，051 VoucherVerificationVM 同样）；
// 关联类型房型为 3（AddCouponManagement.SelectRoom_Click 以字面 3 读取），商品取 2（YMCouponRelate.CouponType 注释"门店为2"），菜品 1 见 MenuType。
namespace MELREVIO.MarketingManagement
{
    /// <summary>
    /// 优惠券类型
    /// </summary>
    public enum CouponType : short
    {
        代金券 = 0,
        房券 = 1
    }

    /// <summary>
    /// 优惠券不可用项的关联类型
    /// </summary>
    public enum CouponMenuType : short
    {
        /// <summary>
        /// 商品
        /// </summary>
        Goods = 2,
        /// <summary>
        /// 房型
        /// </summary>
        Room = 3
    }
}
