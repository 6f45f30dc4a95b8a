// 补写：首次提交缺少这些枚举（SelectKyViewMode 以 MemberState、DisEnableState 的成员作查询条件，CheckInNewVM 以 orderType 判团队预订），
// 按调用方写出，只有调用方用到的成员。取值取自其它部分对同一字段直接写的数：会员状态 1 为有效（008 DestineManagementViewModel、
// 019 SelectHYVm 查 MemberState = 1）；禁用标记 0 为启用（004 各标准视图模型：IsDisable == 0 为启用，006 查 IsDisable = 0）；
// 预订 Isgroup 1 为团队（本部件 CheckInNew、008 CheckBookWindow 以 Isgroup == 1 判团队）。
namespace CheckIn.ViewModel
{
    /// <summary>
    /// 会员状态
    /// </summary>
    public enum MemberState
    {
        有效 = 1
    }

    /// <summary>
    /// 禁用标记
    /// </summary>
    public enum DisEnableState
    {
        启用 = 0
    }

    /// <summary>
    /// 预订类型（Isgroup）
    /// </summary>
    public enum orderType
    {
        团队 = 1
    }
}
