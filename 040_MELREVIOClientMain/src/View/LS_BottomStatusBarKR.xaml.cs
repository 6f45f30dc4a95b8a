// 补写：首次提交缺少底部状态栏视图 LS_BottomStatusBarKR，按调用方（LinkViewPairList 的 GuestViews.LS_BottomStatusBarKR；ViewKey 以容器按 (IUnityContainer, IRegionManager) 建它放进
// BottomStatusBar 区域）写出；视图模型为首次提交的 LS_BottomStatusBarKRViewModel。
using System.Windows.Controls;
using MELREVIO.Client.Main.ViewModel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace MELREVIO.Client.Main.View
{
    /// <summary>
    /// LS_BottomStatusBarKR.xaml 的交互逻辑：底部状态栏
    /// </summary>
    public partial class LS_BottomStatusBarKR : UserControl
    {
        public LS_BottomStatusBarKR(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            DataContext = new LS_BottomStatusBarKRViewModel(container, regionManager);
        }
    }
}
