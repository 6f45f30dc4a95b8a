namespace MELREVIO.Client.Main
{
    /// <summary>
    /// 视图类型
    /// </summary>
    public enum MainViews
    {
        /// <summary>
        /// 左侧导航视图
        /// </summary>
        LeftNavView,
        /// <summary>
        /// 主界面视图
        /// </summary>
        MainViewNew,
        /// <summary>
        /// PMS连锁
        /// </summary>
        LS_MainViewNew
    }
}
