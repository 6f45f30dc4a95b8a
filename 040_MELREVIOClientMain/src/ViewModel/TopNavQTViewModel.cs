// 补写：首次提交缺少 TopNavQTViewModel，按调用方（TopNavQT 以 new TopNavQTViewModel(container, regionManager) 作 DataContext）写出。
// TopNavQT.xaml 不绑定任何成员，"前台营业"顶部菜单有哪些项、各开什么页无从得知，故只有构造。
using Common.ViewModelBase;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace MELREVIO.Client.Main.ViewModel
{
    /// <summary>
    /// 前台营业顶部导航
    /// </summary>
    public class TopNavQTViewModel : BaseViewModel
    {
        private readonly IRegionManager _regionManager;
        private readonly IUnityContainer _container;

        public TopNavQTViewModel(IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;
            _regionManager = regionManager;
        }
    }
}
