/*
 * Code-behind for a report view; it loads the XAML and passes the Unity container and region
 * manager to a new LS_GroupReportCenterVm set as DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using LinkManagement.ViewModel;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Regions;


namespace LinkManagement.LS_VipView
{
    /// <summary>
    /// 会员营收分析报表
    /// </summary>
    public partial class LS_GroupReportCenter : UserControl
    {
        public LS_GroupReportCenter(IUnityContainer container, IRegionManager regionManager)
        {
            this.InitializeComponent();

            DataContext = new LS_GroupReportCenterVm(container, regionManager);
        }
    }


}
