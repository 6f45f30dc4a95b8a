/*
 * Code-behind for the store global settings view; it loads the XAML and binds a LS_GlobalSettingVm
 * built from the Unity container.
 */
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LinkManagement.ViewModel;
using System.Security.Cryptography;
using Telerik.Windows.Controls;

namespace LinkManagement.LS_VipView
{
    /// <summary>
    /// 门店-全局设置
    /// </summary>
    public partial class LS_UCGlobalSetting : System.Windows.Controls.UserControl
    {
        public LS_UCGlobalSetting(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            DataContext = new LS_GlobalSettingVm(container);
        }
    }
}
