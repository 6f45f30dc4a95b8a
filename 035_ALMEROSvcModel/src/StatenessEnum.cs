// 补写：首次提交缺少 ALMERO.SvcModel.StatenessEnum（031 的业绩报表查隶属营业点时用）。
// 取值与其它调用方对同一查询直接写的数一致（025 MemberCashOutReport：State = 1）。
namespace ALMERO.SvcModel
{
    /// <summary>
    /// 启用状态
    /// </summary>
    public enum StatenessEnum
    {
        /// <summary>
        /// 启用
        /// </summary>
        启用 = 1,
    }
}
