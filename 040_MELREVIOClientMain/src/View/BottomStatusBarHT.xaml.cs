// 补写：首次提交缺少底部状态栏视图 BottomStatusBarHT，按调用方（ViewPairList 的 HTViews.BottomStatusBarHT；ViewKey 以容器按 (IUnityContainer, IRegionManager) 建它放进
// BottomStatusBar 区域）写出；这一栏没有专门的视图模型，用首次提交里没人用的 BottomVersionBarViewModel（同样只给版本文字 TxtVersion）。
using System.Windows.Controls;
using MELREVIO.Client.Main.ViewModel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace MELREVIO.Client.Main.View
{
    /// <summary>
    /// BottomStatusBarHT.xaml 的交互逻辑：底部状态栏
    /// </summary>
    public partial class BottomStatusBarHT : UserControl
    {
        public BottomStatusBarHT(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            DataContext = new BottomVersionBarViewModel();
        }
    }
}
