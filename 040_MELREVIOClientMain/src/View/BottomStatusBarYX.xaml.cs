// 补写：首次提交缺少底部状态栏视图 BottomStatusBarYX，按调用方（ViewPairList 的 MarketViews.BottomStatusBarYX；ViewKey 以容器按 (IUnityContainer, IRegionManager) 建它放进
// BottomStatusBar 区域）写出；视图模型为首次提交的 BottomStatusBarYXViewModel。
using System.Windows.Controls;
using MELREVIO.Client.Main.ViewModel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace MELREVIO.Client.Main.View
{
    /// <summary>
    /// BottomStatusBarYX.xaml 的交互逻辑：底部状态栏
    /// </summary>
    public partial class BottomStatusBarYX : UserControl
    {
        public BottomStatusBarYX(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            DataContext = new BottomStatusBarYXViewModel(container, regionManager);
        }
    }
}
