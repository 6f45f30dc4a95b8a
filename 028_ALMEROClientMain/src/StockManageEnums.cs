// 补写：首次提交缺少 DeleteFlag、SiteInfoState（ShellVM 以 using ALMERO.SvcModel.StockManage 取用，哪里都没有），
// 按调用方（ShellVM.getLogo 查未删除、启用的营业点）写出，只含用到的成员；取值同 SetBusinessVM 对同一查询所给的
// IsDelete = 0、State = 1。其余成员无从得知。
namespace ALMERO.SvcModel.StockManage
{
    /// <summary>删除标记</summary>
    public enum DeleteFlag
    {
        /// <summary>未删除</summary>
        No = 0
    }

    /// <summary>营业点状态</summary>
    public enum SiteInfoState
    {
        /// <summary>启用</summary>
        Enable = 1
    }
}
