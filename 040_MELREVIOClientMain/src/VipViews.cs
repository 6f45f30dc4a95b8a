using System.ComponentModel;

namespace MELREVIO.Client.Main
{
    /// <summary>
    /// 会员类
    /// </summary>
    public enum VipViews
    {
        /// <summary>
        /// Values 1 to 3 are the navigation regions of the member module.
        /// </summary>
        TopNavChainHY=1,
        /// <summary>
        /// The following views are numbered implicitly from 4, starting with MemberInfoManageView
        /// at 4 and ending with CardConsumeView at 11.
        /// </summary>
        TopTwoNavChainHY=2,
        /// <summary>
        /// Inserting or reordering a member shifts every value after it.
        /// </summary>
        BottomStatusBarChainHY=3,
        /// <summary>
        /// 会员管理窗体
        /// </summary>
        [Description("会员管理")]
        MemberInfoManageView,
        /// <summary>
        /// 会员级别价格窗体
        /// </summary>
        [Description("级别与价格")]
        MemberTypeView,
        /// <summary>
        /// 积分规则窗体
        /// </summary>
        [Description("积分规则")]
        AccruleView,

        /// <summary>
        /// 充值赠送规则视图
        /// </summary>
        [Description("充值赠送规则")]
        RechargeRuleView,

        /// <summary>
        /// 积分兑换规则视图
        /// </summary>
        [Description("积分兑换规则")]
        PointExchangeRuleView, 

        /// <summary>
        /// 会员升级规则
        /// </summary>
        [Description("升级规则")]
        MemPromotionRuleView,
        /// <summary>
        /// 会员消费
        /// </summary>
        [Description("会员消费")]
        LS_MemberConsume,

        /// <summary>
        /// 卡消费
        /// </summary>
        [Description("卡消费")]
        CardConsumeView,
    }
}
