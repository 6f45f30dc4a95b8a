// 补写：首次提交缺少用户管理用到的这几个枚举，按调用方（RoleMainVM、UserMainViewVM）写出。取值取自同一字段在仓库里直接写的数：
// 连锁角色/连锁用户/集团部门 1 是、0 否（AddRoleVM、AddUserViewVM 写 IsLinkRole、IsLink 为 1/0，001 AddUserViewModel 以 IsLink 作 IsGroupDept）；
// 禁用标记 0 启用（AddUserViewVM 新用户 "Forbidden ?? 0"，021 StatusFlag.正常 = 0），故停用为 1；
// 营业来源 1 是酒店（MELREVIO）、2 是餐饮（各处 BusinessSource == 1 配 TSQX 权限、== 2 配 CYTSQX 权限）。
namespace MELREVIO.UserManagement
{
    /// <summary>
    /// 是否连锁角色（THRole.IsLinkRole）
    /// </summary>
    public enum IsLinkRole : short
    {
        NotIs = 0,
        Is = 1
    }

    /// <summary>
    /// 是否连锁用户（UsersModel.IsLink）
    /// </summary>
    public enum IsLinkHotel : short
    {
        NotIs = 0,
        Is = 1
    }

    /// <summary>
    /// 是否集团部门（DeptModel.IsGroupDept）
    /// </summary>
    public enum IsGropDept : short
    {
        IsSingle = 0,
        IsGrop = 1
    }

    /// <summary>
    /// 禁用标记（UsersModel.Forbidden）
    /// </summary>
    public enum IsFobidden : short
    {
        Enable = 0,
        NotEnable = 1
    }

    /// <summary>
    /// 营业来源（StockUser.BusinessSource）
    /// </summary>
    public enum SourceFrom : short
    {
        MELREVIO = 1,
        ALMERO = 2
    }
}
