/*
 * Code-behind for the member operating-conditions view: loads the XAML and sets a new
 * LS_OperatingConditionsVM, kept in _vm, as DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using Common;
using Common.CommonView;
using Common.CommonViewModel;
using MELREVIO.Server.Models.Hotel;
using LinkManagement.ViewModel;

using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Regions;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace LinkManagement.LS_VipView
{
    /// <summary>
    /// 会员经营状况
    /// </summary>
    public partial class LS_OperatingConditions : UserControl
    {

        private LS_OperatingConditionsVM _vm;
        public LS_OperatingConditions(IUnityContainer container,IRegionManager regionManager)
        {
            InitializeComponent();

            _vm = new LS_OperatingConditionsVM();
            DataContext = _vm;
        }
    }
}
