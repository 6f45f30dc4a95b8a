// 补写：首次提交缺少 SvcEnum.BusinessSourceType 与 Enum.BusinessType、Enum.YUSubjectionBusinessState（本部分的会员换卡明细、
// 会员充值明细以裸名 SvcEnum.X、Enum.X 使用，仓库里无处声明），按调用方（MemberChangeCardDetailRptView、MemberChargeDetailRptView）写出，只含用到的成员。
// 取值照仓库里对同一字段直接写的数：营业来源 StockUser.BusinessSource 1 酒店、2 餐饮营业点（036 BusinessSourceEnum；
// 042 照“为 2 时打印营业点名称”同取），调用方对总店取酒店名、对门店取营业点名，故连锁总店 1、连锁门店 2；
// 查用户隶属的营业点时 BusinessType = 1、State = 1（本部分 MemberCashOutReport、018 查营业点直接写的数，031 同）。
namespace SynthesisReport.SvcEnum
{
    /// <summary>
    /// 营业来源（StockUser.BusinessSource）
    /// </summary>
    public enum BusinessSourceType
    {
        /// <summary>
        /// 连锁总店（酒店）
        /// </summary>
        连锁总店 = 1,
        /// <summary>
        /// 连锁门店（营业点）
        /// </summary>
        连锁门店 = 2
    }
}

namespace SynthesisReport.Enum
{
    /// <summary>
    /// 隶属对象类型（YUSubjectionBusiness.BusinessType）
    /// </summary>
    public enum BusinessType
    {
        /// <summary>
        /// 责任部门（用户隶属的营业点）
        /// </summary>
        责任部门 = 1
    }

    /// <summary>
    /// 营业点状态（YUSubjectionBusiness.State）
    /// </summary>
    public enum YUSubjectionBusinessState
    {
        /// <summary>
        /// 启用
        /// </summary>
        启用 = 1
    }
}
