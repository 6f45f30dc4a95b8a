// 补写：首次提交缺少 FreeRebateEnum（原在 CY.TM.Models.Enum，仓库里没有），按调用方（IntermediaryViewModel 读中介 Secrecy 判是否免佣，AddIntermediaryViewModel 存 1/0）写出。
// 其余成员看不出。
namespace CY.TM.Models.Enum
{
    /// <summary>
    /// 是否免佣
    /// </summary>
    public enum FreeRebateEnum
    {
        NO = 0,
        YES = 1
    }
}
