// 补写：首次提交缺少 LS_GroupReportCenterVm，按调用方（LS_GroupReportCenter 以 new LS_GroupReportCenterVm(container, regionManager)
// 作 DataContext；040 报表顶栏收 "AddTabItemHandleReport" 消息、以报表名开页）写出。集团报表中心列出只属连锁的报表
// （同 040 LS_TopNavReportViewModel 的“集团报表”菜单），点选即发给报表顶栏开页；原界面还有哪些入口无从得知。
using System.Collections.Generic;
using System.Windows.Input;
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Practices.Prism.Commands;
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
            // The command parameter is the report name. It is wrapped in a
            // NotificationMessage<string> whose notification is "AddTabItemHandleReport" and
            // broadcast through Messenger.Default to every recipient registered for that message
            // type. The command does nothing beyond sending it.
            OpenReportCommand = new DelegateCommand<string>(name => Messenger.Default.Send(new NotificationMessage<string>(name, "AddTabItemHandleReport")));
        }

        /// <summary>
        /// 集团报表（报表名即 ReportViews 的 Description）
        /// </summary>
        public List<string> ReportNames { get; } = new List<string>
        {
            "集团营业日报", "集团营业月报", "集团营业时间段报表", "集团入住分析表(按客源)",
            "集团会员卡消费统计表", "微网站预订汇总表", "官网预订汇总表", "中央预订汇总表"
        };

        /// <summary>
        /// 打开报表：交给报表顶栏，以报表名开页
        /// </summary>
        public ICommand OpenReportCommand { get; private set; }
    }
}
