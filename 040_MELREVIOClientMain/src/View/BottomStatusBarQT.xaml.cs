// 补写：首次提交缺少底部状态栏视图 BottomStatusBarQT，按调用方（ViewPairList 的 QTViews.BottomStatusBarQT；BottomStatusBarQTViewModel 判断活动视图 is View.BottomStatusBarQT；ViewKey 以容器按 (IUnityContainer, IRegionManager) 建它放进
// BottomStatusBar 区域）写出；视图模型为首次提交的 BottomStatusBarQTViewModel。
using System.Windows.Controls;
using MELREVIO.Client.Main.ViewModel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace MELREVIO.Client.Main.View
{
    /// <summary>
    /// BottomStatusBarQT.xaml 的交互逻辑：底部状态栏
    /// </summary>
    public partial class BottomStatusBarQT : UserControl
    {
        public BottomStatusBarQT(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            DataContext = new BottomStatusBarQTViewModel(container, regionManager);
        }
    }
}
