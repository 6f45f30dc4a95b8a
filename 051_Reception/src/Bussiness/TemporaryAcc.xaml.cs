/*
 * Code-behind for a paged order grid with add, settle, reverse-settle and detail-tab actions, all
 * bound to a TemporaryAccVm created in the constructor. Row buttons read their OrderRelaModel from
 * the button's DataContext and open a modal window; afterwards Refresh reloads the page DataPager1
 * shows. Reverse settlement checks the TSQX0019 authority, then makes two service queries, and
 * stops with a message if a matching related order exists or the order account's Ye is nonzero.
 * Switching tabs passes the tab index and the grid's selected order to QueryInfo.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Common;
using Common.Control;
using Common.Event;
using MELREVIO.Client.Services;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model;
using Model.HotelModels;
using Reception.AccountsProcessView;
using Reception.ViewModel;
using Telerik.Windows.Controls;


namespace Reception.Bussiness
{
    /// <summary>
    /// TemporaryAcc.xaml 的交互逻辑
    /// </summary>
    public partial class TemporaryAcc
    {
        private TemporaryAccVm _vm;

        public TemporaryAcc(IUnityContainer unity, IRegionManager region)
        {
            InitializeComponent();
            _vm = new TemporaryAccVm(unity, region);
            this.DataContext = _vm;
        }

        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
                _vm = DataContext as TemporaryAccVm;
            // TemporaryWindow receives null because no grid row is involved. The grid reloads
            // after the window closes.
            new TemporaryWindow(null).ShowDialog();
            Refresh();
        }

        private void BtnAntiSet_Click(object sender, RoutedEventArgs e)
        {
            if (!User.VerifyAuthority(Constants.TSQX0019))
                return;
            if (_vm == null)
                _vm = DataContext as TemporaryAccVm;

            var order = (sender as RadButton).DataContext as OrderRelaModel;
            if (order == null)
                return;

            var hAccounts = new MELREVIO.Server.Models.Hotel.THAccounts();
            var balancemode = new BalanceMode<Accounts>();
            hAccounts.RelaCode = order.RelaCode;
            // Searches by RelaCode alone, with "#" as the second argument. The returned
            // OrderAccount.Ye is checked further down.
            balancemode = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(hAccounts, "#");

            //是否有未结账单
            if (ServiceConnect.UserConnect.SearchUOrderRela(new MELREVIO.Server.Models.User.TUOrderRela() { RelatedOrderNo = order.OrderNo, InState = "6", InvoicState = "1" }).SingleOrDefault() != null)//未结账单
            {
                // Reached when a related order exists with this OrderNo as RelatedOrderNo, InState
                // "6" and InvoicState "1". The user must settle it before reversing again.
                CustomShowMessage.ShowMessage.Invoke(null, new Common.Event.EventHandlerArgs() { Message = "已存在反结未结订单,请先结账!" });
                return;
            }
            // Any nonzero Ye, positive or negative, blocks the reversal, so a remainder of 0.01
            // stops here.
            if (balancemode.OrderAccount.Ye != 0)//如果订单账务不平,不能反结账
            {
                CustomShowMessage.ShowMessage.Invoke(null, new Common.Event.EventHandlerArgs() { Message = "该订单账务不平,不能反结账!" });
                return;
            }
            // Opens only after both checks pass, with "1" and "前厅", the same values
            // BtnSettle_Click gives InvoicingWindow.
            new FCheckOutWindow(order, "1", "前厅").ShowDialog();
            Refresh();
        }

        private void BtnSettle_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
                _vm = DataContext as TemporaryAccVm;
            var order = (sender as RadButton).DataContext as OrderRelaModel;
            if (order == null)
                return;
            // Always passes "1" and "前厅", whatever the row holds.
            new InvoicingWindow(order, "1", "前厅").ShowDialog();
            Refresh();
        }

        private void Refresh()
        {
            if (_vm == null)
                _vm = DataContext as TemporaryAccVm;
            // Uses DataPager1.PageIndex so the user stays on the current page after a dialog.
            if (_vm != null)
                _vm.QueryUOrderRela(DataPager1.PageIndex, Constants.Pagesize);
        }

        private void BtnExport_Click(object sender, RoutedEventArgs e)
        {

        }

        private void RadTabControl_OnSelectionChanged(object sender, RadSelectionChangedEventArgs args)
        {
            if (_vm == null)
                _vm = DataContext as TemporaryAccVm;
            var tabControl = sender as RadTabControl;
            if (tabControl == null)
                return;
            int intSelected = tabControl.SelectedIndex;
            // SelectedIndex -1 means no tab is selected, so nothing is loaded.
            if (intSelected == -1)
                return;
            // The grid may have no selected row, in which case null is passed to QueryInfo along
            // with the tab index.
            var selectedOrder = RadGvOrder.SelectedItem as OrderRelaModel;
            if (_vm != null) _vm.QueryInfo(intSelected, selectedOrder);
        }

        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            if (_vm == null)
                _vm = DataContext as TemporaryAccVm;
            if (_vm != null)
                _vm.QueryUOrderRela(e.CurrentPageIndex, Constants.Pagesize);
        }

        private void BtnHQuery_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
                _vm = DataContext as TemporaryAccVm;
            if (_vm != null)
                _vm.IsInquiry = !_vm.IsInquiry;
            if (_vm != null)
                _vm.IsRemark = _vm.IsInquiry ? "更多<<" : "更多>>";
            // Only the switch to false clears BeginDateTime and EndDateTime. Nothing is re-queried
            // here.
            if (_vm != null && !_vm.IsInquiry)
            {
                _vm.BeginDateTime = null;
                _vm.EndDateTime = null;
            }
        }

        private void RbtQueryClick(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
                _vm = DataContext as TemporaryAccVm;
            // Runs the same QueryUOrderRela used by paging, starting from Constants.PageIndex.
            _vm.QueryUOrderRela(Constants.PageIndex, Constants.Pagesize);
        }

    }
}
