// 补写：首次提交缺少此视图（GlobalParametersSetting.View.UCGlobalSetting，全局参数设置），040 ViewPairList 以
// HTViews.UCGlobalSetting 由 Unity 按类型创建；同门店版 046 LS_UCGlobalSetting，只建 GlobalSettingVm 作数据上下文。
using GlobalParametersSetting.ViewModel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace GlobalParametersSetting.View
{
    /// <summary>
    /// 全局参数设置
    /// </summary>
    public partial class UCGlobalSetting : System.Windows.Controls.UserControl
    {
        public UCGlobalSetting(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            DataContext = new GlobalSettingVm(container);
        }
    }
}
