/*
 * User control that builds its own LinkRoleMaintainVm from the injected Unity container and Prism
 * region manager and binds to it as DataContext; all behavior lives in that view model.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Backstage.ViewModel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model;

namespace Backstage.ReceptionistBasicInfoSet
{
    /// <summary>
    /// LinkRoleMaintain.xaml 的交互逻辑
    /// </summary>
    public partial class LinkRoleMaintain : UserControl
    {
        LinkRoleMaintainVm _vm;
        public LinkRoleMaintain(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();

            _vm = new LinkRoleMaintainVm(container, regionManager);
            this.DataContext = _vm;
        }
    }
}
