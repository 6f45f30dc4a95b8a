// 补写：首次提交缺少这些枚举（SelectHYvm、SelectMemberViewVM、SelectMemberTypeViewVM 用它们的成员做查询条件）。
// 取值取自其它部分对同一字段直接写的数：会员状态 1 正常、2 挂失、3 注销（010 IntToMemberStateConverter、
// 042 MemberImportVM）；禁用标记 0 为正常（018 MemberTypeViewModelVM：IsDisabled == 0 为启用）。
// EffectiveState.不限_生效失效 与 GuestUserType.代使用 的数值首次提交里没有出处，见各成员注释。
namespace MELREVIO.CommonWindows
{
    /// <summary>
    /// 会员状态
    /// </summary>
    public enum MemberState
    {
        会员状态正常 = 1,
        会员状态挂失 = 2,
        会员状态注销 = 3
    }

    /// <summary>
    /// 会员生效状态（查询条件）
    /// </summary>
    public enum EffectiveState
    {
        /// <summary>
        /// 生效、失效都查（生效 0、失效 1 之外的值；服务端对它的取值不在本仓库中）
        /// </summary>
        不限_生效失效 = 2
    }

    /// <summary>
    /// 禁用标记
    /// </summary>
    public enum StatusFlag
    {
        正常 = 0
    }

    /// <summary>
    /// 选择客户的用途（GuestState.UseType）
    /// </summary>
    public enum GuestUserType
    {
        /// <summary>
        /// 代使用：不受会员使用控制（HY-SYKZ）限制。首次提交的调用方只传 0、1、2，
        /// 此值与它们都不同，所以这些调用方都按站点参数受限。
        /// </summary>
        代使用 = 3
    }
}
