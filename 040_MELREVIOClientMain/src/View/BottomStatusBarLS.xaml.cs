// 补写：首次提交缺少底部状态栏视图 BottomStatusBarLS，按调用方（LinkViewPairList 的 HotelViews.BottomStatusBarLS；ViewKey 以容器按 (IUnityContainer, IRegionManager) 建它放进
// BottomStatusBar 区域）写出；这一栏没有专门的视图模型，用首次提交里没人用的 BottomVersionBarViewModel（同样只给版本文字 TxtVersion）。
using System.Windows.Controls;
using MELREVIO.Client.Main.ViewModel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace MELREVIO.Client.Main.View
{
    /// <summary>
    /// BottomStatusBarLS.xaml 的交互逻辑：底部状态栏
    /// </summary>
    public partial class BottomStatusBarLS : UserControl
    {
        public BottomStatusBarLS(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            DataContext = new BottomVersionBarViewModel();
        }
    }
}
