// 补写：首次提交缺少 MarketingViews，按调用方（LinkViewPairList 的连锁营销视图表以它为键；LS_MainViewModelNew 的"营销管理"
// 以 ViewKey.InitModel<MarketingViews> 开模块）写出。哪段代码都不按名字取它的成员，LinkViewPairList.Init 也不往这张表里放任何视图，
// 成员（按 ViewKey 的约定应有 1 顶部导航、2 二级导航、3 底部状态栏、4 首页）无从得知，故没有成员。
namespace MELREVIO.Client.Main
{
    /// <summary>
    /// 连锁营销管理的视图
    /// </summary>
    public enum MarketingViews
    {
    }
}
