// 补写：首次提交缺少 ALMERO.SvcModel.Hotel.CustomType，按调用方（031 按时段营业报表查单位预收账，
// 存储过程据 HUnitAccount.CustomType 区分客户）写出。取值与 044 单位预收各处直接写的 CustomType = 0 一致。
namespace ALMERO.SvcModel.Hotel
{
    /// <summary>
    /// 挂账客户类型（HUnitAccount.CustomType）
    /// </summary>
    public enum CustomType
    {
        /// <summary>
        /// 预收客户（单位预收账）
        /// </summary>
        预收客户 = 0,
    }
}
