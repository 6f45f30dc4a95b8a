// 补写（替身）：首次提交缺少本模块用到的这几个枚举。取值取自仓库里对同一字段直接写的数：
// 营业来源 BusinessSource 为空时按 1 算（各处 "?? 1"，也即 "?? PMS"、"?? Local"），为 2 时打印营业点名称
// （RechargeActionViewModel "== 2 ? SiteName"，与 CrmMainSite、PC_BASED 分支相同）；
// 积分兑换类型 0 礼品（出库的库存礼品）、1 优惠券（AddOrEditPointExchangeRuleViewModel.ExchangeTypesDefinition）。
namespace MELREVIO.MemberManagement
{
    /// <summary>
    /// 营业来源（StockUser.BusinessSource）
    /// </summary>
    public enum BusinessSource : short
    {
        PMS = 1,
        Local = 1,
        CY = 2,
        CrmMainSite = 2
    }

    /// <summary>
    /// 营业来源（StockUser.BusinessSource）
    /// </summary>
    public enum EmBusinessSource : short
    {
        HOTEL_BASED = 1,
        PC_BASED = 2
    }

    /// <summary>
    /// 积分兑换类型
    /// </summary>
    public enum ExchangeType : short
    {
        StockItem = 0
    }
}
