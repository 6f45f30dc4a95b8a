// 补写：首次提交缺少会员卡状态枚举 EffectiveState，按调用方（042 MemberInfoManageVM 的状态列表与查询条件、AddMemberUserView、044 SelectMemberVM）写出。
// 取值：正常 1、挂失 2、注销 3 同会员状态（021 MemberState、010 IntToMemberStateConverter、019 SelectHYVm）；“无效”取 0：AddMemberUserView
// 对卡状态 0 禁用全部操作并隐藏保存，044 SelectMemberVM 以 EffectiveState 0 取可用会员，MemberInfoManageVM 不显示注销卡时以它作 EffectiveState 条件。
namespace ALMERO.SvcModel.Member
{
    /// <summary>
    /// 会员卡状态（查询条件与列表中的“正常、挂失、注销、无效”）
    /// </summary>
    public enum EffectiveState : short
    {
        Invalid = 0,
        Normal = 1,
        ReportLoss = 2,
        Logout = 3
    }
}
