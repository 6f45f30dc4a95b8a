// 补写：首次提交缺少 EmGAS（营销枚举），按调用方（CouponAddBusinessViewVM、CouponManagementViewVM，二者 using MELREVIO.Shared.Enums）写出。
// 数值取自同一业务里写死的代码：优惠券种类 0 代金券、1 房券（AddCouponManagementVM.CouponTypeList）；有效期类型 0 固定、1 相对（EffectiveTypeList）；
// 促销关联类型 2 为优惠券（AddSalesActivity 写 ReleteType = 2）。CouponDisances.Distinct（按门店关联）的代码无从得知，取关联类型 1~3（菜品、商品、房型）之后的下一个值 4，须对照服务端。
namespace MELREVIO.Shared.Enums
{
    public static class EmGAS
    {
        /// <summary>
        /// 优惠券种类
        /// </summary>
        public enum CouponType : short
        {
            /// <summary>
            /// 代金券（消费券）
            /// </summary>
            VIP = 0,
            /// <summary>
            /// 房券
            /// </summary>
            Room = 1
        }

        /// <summary>
        /// 优惠券关联类型（适用范围）
        /// </summary>
        public enum CouponDisances : short
        {
            /// <summary>
            /// 门店
            /// </summary>
            Distinct = 4
        }

        /// <summary>
        /// 有效时间类型
        /// </summary>
        public enum EffectiveType : short
        {
            /// <summary>
            /// 固定有效期
            /// </summary>
            Fixed = 0,
            /// <summary>
            /// 相对有效期
            /// </summary>
            Change = 1
        }

        /// <summary>
        /// 促销活动关联类型
        /// </summary>
        public enum SalesRelateType : short
        {
            /// <summary>
            /// 优惠券
            /// </summary>
            Coupon = 2
        }
    }
}
