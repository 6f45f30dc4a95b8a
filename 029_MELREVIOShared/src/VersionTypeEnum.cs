/*
 * Version kinds forming one unbroken run of codes from None = 0 to VZU2 = 28; the implicit members
 * fill 2 through 9.
 */
namespace MELREVIO.Shared
{
    /// <summary>
    /// 客似云版本类型
    /// </summary>
    public enum VersionTypeEnum
    {
        None = 0,
        客似云直连版old =1,
        客似云全能版,
        客似云商务版,
        客似云一天上手版,
        连锁金盾版,
        OEM专业版,
        连锁营销版,
        客似云营销魔方版,
        客似云金盾防漏版,
        客似云直连版=10,
        轻松管理版=11,
        连锁轻松管理版=12,
        智能收益版=13,
        连锁智能收益版=14,
        // 基站版本（StockUsers.VerifyByVersiontype 按这些成员分派）
        TGV5 = 15,
        /// <summary>
        /// Codes continue implicitly from TGV5 = 15, so G is 16 and VZU2 is 28; inserting a member
        /// here renumbers every later one.
        /// </summary>
        G,
        J,
        SX,
        DP,
        V,
        V2,
        L,
        N,
        VN,
        V5,
        V52,
        VZU,
        VZU2

    }
}
