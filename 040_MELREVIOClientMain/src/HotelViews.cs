using System.ComponentModel;

namespace MELREVIO.Client.Main
{

    /// <summary>
    /// 资源权限
    /// </summary>
    public enum HotelViews
    {
        /// <summary>
        /// 前厅顶部
        /// </summary>
        TopNavLS = 1,
        /// <summary>
        /// 前厅二级菜单
        /// </summary>
        TopTwoNavLS = 2,
        /// <summary>
        /// 前厅状态栏
        /// </summary>
        BottomStatusBarLS = 3,

        /// <summary>
        /// 酒店管理
        /// </summary>
        [Description("酒店管理")]
        LS_HotelManagement = 4,

        /// <summary>
        /// 连锁信息
        /// </summary>
        [Description("连锁信息")]
        LinkInfoManagement = 5,

        /// <summary>
        /// 角色管理
        /// </summary>
        [Description("角色管理")]
        RoleMainView = 6,

        /// <summary>
        /// 用户管理
        /// </summary>
        [Description("用户管理")]
        UserMainView = 7,

        /// <summary>
        /// 集团参数
        /// </summary>
        [Description("集团参数")]
        LS_UCGlobalSetting = 8,

        /// <summary>
        /// 经营实况
        /// </summary>
        [Description("经营实况")]
        LS_OperatingConditions = 9,

        /// <summary>
        /// 数据初始化
        /// </summary>
        [Description("连锁数据初始化")]
        LS_DataInit = 10,

    }
}
