// 补写：首次提交缺少本模块用到的这几个枚举，按调用方（RechargeActionViewModel、SelfHelpToolForPayModel、AddOrEditPointExchangeRuleViewModel、
// AddMemberUserVM、MemberInfoManageVM）写出。取值取自仓库里对同一字段直接写的数：
// 营业来源 BusinessSource 为空时按 1 算（各处 "?? 1"，也即 "?? PMS"、"?? Local"），为 2 时打印营业点名称
// （RechargeActionViewModel "== 2 ? SiteName"，与 CrmMainSite、PC_BASED 分支相同）；
// 积分兑换类型 0 礼品（出库的库存礼品）、1 优惠券（AddOrEditPointExchangeRuleViewModel.ExchangeTypesDefinition）；
// 会员状态 1 正常、2 挂失、3 注销（021 MemberState、010 IntToMemberStateConverter、019 SelectHYVm）。
// 会员卡状态 ALMERO.SvcModel.Member.EffectiveState 在 035（其命名空间所属的部分）。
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

    /// <summary>
    /// 会员状态（TUMember.MemberState）
    /// </summary>
    public enum TUMemberStateEnum : short
    {
        Normal = 1,
        Lost = 2,
        Logout = 3
    }

    /// <summary>
    /// 补写：第三方支付入账的账户类型（SelfHelpToolForPayModel.ExcConfirm 传给 SaveAccountForThirdPay 的 groupType、
    /// SaveAccountForAliWeChat 的 businessSource），取值同 027 FrontEnums 的 AccoutTpye：1 会员、2 单位、3 酒店账（那里也无出处）
    /// </summary>
    public enum AccoutTpye
    {
        UserAccount = 1,
        UnitAccout = 2,
        HotelAccount = 3
    }
}
