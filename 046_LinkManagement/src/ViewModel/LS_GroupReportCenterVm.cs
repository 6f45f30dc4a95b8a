// 补写：首次提交缺少 LS_GroupReportCenterVm，按调用方（LS_GroupReportCenter 以 new LS_GroupReportCenterVm(container, regionManager)
// 作 DataContext）写出。调用方只用构造函数；集团报表中心原有哪些报表入口、命令无从得知，只收下容器与区域管理器。
using Common.ViewModelBase;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace LinkManagement.ViewModel
{
    public class LS_GroupReportCenterVm : BaseViewModel
    {
        private IUnityContainer _container;
        private IRegionManager _regionManager;

        public LS_GroupReportCenterVm(IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;
            _regionManager = regionManager;
        }
    }
}
