// 补写：首次提交缺少底部状态栏视图 LS_BottomStatusBarYD，按调用方（LinkViewPairList 的 ReserveViews.LS_BottomStatusBarYD；ViewKey 以容器按 (IUnityContainer, IRegionManager) 建它放进
// BottomStatusBar 区域）写出；视图模型为首次提交的 LS_BottomStatusBarYDViewModel。
using System.Windows.Controls;
using MELREVIO.Client.Main.ViewModel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace MELREVIO.Client.Main.View
{
    /// <summary>
    /// LS_BottomStatusBarYD.xaml 的交互逻辑：底部状态栏
    /// </summary>
    public partial class LS_BottomStatusBarYD : UserControl
    {
        public LS_BottomStatusBarYD(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            DataContext = new LS_BottomStatusBarYDViewModel(container, regionManager);
        }
    }
}
