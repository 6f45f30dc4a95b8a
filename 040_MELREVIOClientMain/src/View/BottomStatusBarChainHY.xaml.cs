// 补写：首次提交缺少底部状态栏视图 BottomStatusBarChainHY，按调用方（LinkViewPairList 的 VipViews.BottomStatusBarChainHY；ViewKey 以容器按 (IUnityContainer, IRegionManager) 建它放进
// BottomStatusBar 区域）写出；视图模型为首次提交的 BottomStatusBarChainHYViewModel。
using System.Windows.Controls;
using MELREVIO.Client.Main.ViewModel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace MELREVIO.Client.Main.View
{
    /// <summary>
    /// BottomStatusBarChainHY.xaml 的交互逻辑：底部状态栏
    /// </summary>
    public partial class BottomStatusBarChainHY : UserControl
    {
        public BottomStatusBarChainHY(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            DataContext = new BottomStatusBarChainHYViewModel(container, regionManager);
        }
    }
}
