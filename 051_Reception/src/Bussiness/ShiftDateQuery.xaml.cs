/*
 * Code-behind for a shift-by-date query screen that builds its own view model and binds it as
 * DataContext. Pager changes refresh the list at the chosen page, and Enter in the date field runs
 * the combined query. A button opens a modal summary window for the currently selected shift.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using Telerik.Windows.Controls;
using Reception.ViewModel;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Regions;
using MELREVIO.Server.Models.Hotel;
using Common.Event;
using System.Printing;
using MELREVIO.Server.Common;
using System.ServiceModel;
using ALMERO.Common;
using Reception.AccountsProcessView;
using System.Windows.Threading;

namespace Reception.Bussiness
{
    /// <summary>
    /// ShiftDateQuery.xaml 的交互逻辑
    /// </summary>
    public partial class ShiftDateQuery : UserControl
    {
        private ShiftDateQueryVm _vm;

        public ShiftDateQuery(IUnityContainer unity, IRegionManager region)
        {
            InitializeComponent();
            LocalizationManager.Manager = new LocalizationManager
            {
                ResourceManager = Reception.Properties.GridViewResources.ResourceManager
            };
            // Built directly with the injected container and region manager rather than resolved,
            // so each control gets its own instance.
            _vm = new ShiftDateQueryVm(unity, region);
            DataContext = _vm;
        }

        private void USESdozen_Click(object sender, RoutedEventArgs e)
        {
            _vm = DataContext as ShiftDateQueryVm;
            THShift item = _vm.SelectClass;
            // With no shift selected, a message is shown and no window opens.
            if (item == null)
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请选择班次" });
                return;
            }

            ShiftSumNewWindow sf = new ShiftSumNewWindow(item.No);
            // The dialog is owned by the application's main window.
            sf.Owner = Application.Current.MainWindow as ContentControl;
            sf.ShowDialog();
        }
        #region 查询查询条件
        private void dataPager1_PageChanged(object sender, Common.Control.PageChangedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = DataContext as ShiftDateQueryVm;
            }
            if (_vm != null)
            {
                // Refreshes with the fixed page size and the page index the pager reports.
                _vm.Refresh(Common.Constants.Pagesize, e.CurrentPageIndex);
            }
        }

        private void RBeginDateTime_KeyUp(object sender, KeyEventArgs e)
        {
            // Keys other than Enter are ignored.
            if (e.Key != Key.Return)
            {
                return;
            }
            if (_vm == null)
            {
                _vm = DataContext as ShiftDateQueryVm;
            }
            if (_vm != null)
            {
                _vm.QueryCom();
            }
        }
        #endregion
    }
}
