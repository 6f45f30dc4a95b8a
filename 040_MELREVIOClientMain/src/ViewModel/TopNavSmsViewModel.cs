// 补写：首次提交缺少 TopNavSmsViewModel，按调用方（TopNavSms 以 new TopNavSmsViewModel(container, regionManager) 作 DataContext）写出。
// TopNavSms.xaml 不绑定任何成员，"小飞鸽"顶部菜单有哪些项、各开什么页无从得知，故只有构造。
using Common.ViewModelBase;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace MELREVIO.Client.Main.ViewModel
{
    /// <summary>
    /// 小飞鸽顶部导航
    /// </summary>
    public class TopNavSmsViewModel : BaseViewModel
    {
        private readonly IRegionManager _regionManager;
        private readonly IUnityContainer _container;

        public TopNavSmsViewModel(IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;
            _regionManager = regionManager;
        }
    }
}
