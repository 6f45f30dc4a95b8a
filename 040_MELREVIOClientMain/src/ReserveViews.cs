using System.ComponentModel;

namespace MELREVIO.Client.Main
{
    /// <summary>
    /// 预订视图
    /// </summary>
    public enum ReserveViews
    {
        /// <summary>
        /// 首页
        /// </summary>
        LS_TopNavYD = 1,
        /// <summary>
        /// 二级导航
        /// </summary>
        LS_TopTwoNavYD = 2,
        /// <summary>
        /// 状态栏
        /// </summary>
        LS_BottomStatusBarYD = 3,
        /// <summary>
        /// 预订
        /// </summary>
        [Description("中央预订")]
        DestineOrderManagementView = 4,

        /// <summary>
        /// 远期房态
        /// </summary>
        [Description("远期房态")]
        LinkForwardRoomStateNew = 5
    }
}
