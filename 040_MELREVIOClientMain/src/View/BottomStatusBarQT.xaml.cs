// 补写：首次提交缺少底部状态栏视图 BottomStatusBarQT，按调用方（ViewPairList 的 QTViews.BottomStatusBarQT；BottomStatusBarQTViewModel 判断活动视图 is View.BottomStatusBarQT；ViewKey 以容器按 (IUnityContainer, IRegionManager) 建它放进
// BottomStatusBar 区域）写出；视图模型为首次提交的 BottomStatusBarQTViewModel，它的 InitMsgList（载入已有消息）别处没人调，这里建成时调。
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
            var vm = new BottomStatusBarQTViewModel(container, regionManager);
            DataContext = vm;
            // 打开前台营业时载入服务端已有的消息（视图模型的 InitMsgList）
            vm.InitMsgList();
        }
    }
}
