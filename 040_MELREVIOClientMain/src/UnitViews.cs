using System.ComponentModel;

namespace MELREVIO.Client.Main
{
    /// <summary>
    /// 单位
    /// </summary>
    public enum UnitViews
    {
        /// <summary>
        /// The first three values are the navigation and status bar regions and have no
        /// Description.
        /// </summary>
        LS_TopNavDW = 1,
        /// <summary>
        /// The members below have no explicit numbers, so they continue from 3: GuaUnitManageView
        /// is 4, QueryUnitReceiptsView is 5 and QueryGuaView is 6.
        /// </summary>
        LS_TopTwoNavDW = 2,
        /// <summary>
        /// Inserting a member above the views renumbers every view after it.
        /// </summary>
        LS_BottomStatusBarDW = 3,

        /// <summary>
        /// 挂账类的单位
        /// </summary>
        [Description("协议单位")]
        GuaUnitManageView,

        /// <summary>
        /// 协议单位收款流水账查询
        /// </summary>
        [Description("收款查询")]
        QueryUnitReceiptsView,

        /// <summary>
        /// 单位应收账查询视图
        /// </summary>
        [Description("账务查询")]
        QueryGuaView,
    }
}
