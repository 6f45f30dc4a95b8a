// 补写：首次提交缺少 FinanceManagement.View.FinanceMain，按调用方（ViewPairList 的 FinanceViews.FinanceMain：ViewKey.InitModel 先把顶部导航
// TopNavFin 以其名放进 TopNav 区域，再以子容器建这个首页）写出：首页的入口就是财务顶部导航视图模型的各组菜单项。
using System.Windows.Controls;
using MELREVIO.Client.Main;
using MELREVIO.Client.Main.View;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace FinanceManagement.View
{
    /// <summary>
    /// 财务首页
    /// </summary>
    public partial class FinanceMain : UserControl
    {
        public FinanceMain(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            // The TopNavFin view must already be in the TopNav region under its name. If it is
            // absent or of another type, DataContext stays unset.
            var topNav = regionManager.Regions[RegionsName.TopNav.ToString()].GetView(FinanceViews.TopNavFin.ToString()) as TopNavFin;
            if (topNav != null)
            {
                // The page shares the navigation's view model, so its entries bind to the same
                // menu groups.
                DataContext = topNav.DataContext;
            }
        }
    }
}
