/*
 * Code-behind for a paged grid of order records. The constructor installs grid localization
 * resources and binds a new GoNodesGuestFolioVm. Each handler either re-queries a page through the
 * view model or opens a modal dialog for the clicked row. Row buttons take their OrderRelaModel
 * from the button's DataContext. After a dialog closes, Refresh reloads the page DataPager1 shows,
 * so changes made in the dialog appear in the grid.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Common;
using Common.Control;
using Common.Event;
using MELREVIO.Server.Models.User;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model;
using Reception.AccountsProcessView;
using Reception.ViewModel;
using Telerik.Windows.Controls;

namespace Reception.Bussiness
{
    /// <summary>
    /// GoNodesGuestFolio.xaml 的交互逻辑
    /// </summary>
    public partial class GoNodesGuestFolio
    {
        private GoNodesGuestFolioVm _vm;
        /// <summary>
        /// Passed as the third argument to InvoicingWindow. It is reset on every settle click, so a
        /// value from an earlier row never carries over.
        /// </summary>
        private string _sale;//营前 or 前厅

        public GoNodesGuestFolio(IUnityContainer unity, IRegionManager region)
        {
            InitializeComponent();
            // LocalizationManager.Manager is static, so every Telerik control in the process, not
            // only this view, then reads its strings from GridViewResources.
            LocalizationManager.Manager = new LocalizationManager
            {
                ResourceManager = Properties.GridViewResources.ResourceManager
            };
            _vm = new GoNodesGuestFolioVm(unity, region);
            this.DataContext = _vm;
        }

        /// <summary>
        /// 结账
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSettle_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
                _vm = DataContext as GoNodesGuestFolioVm;
            var order = (sender as RadButton).DataContext as OrderRelaModel;
            if (order == null)
                return;

            // Rows whose Inname is "临客" get "前厅". Every other row passes an empty string.
            _sale = "";
            if (order.Inname == "临客")
            {
                _sale = "前厅";
            }

            new InvoicingWindow(order, "", _sale).ShowDialog();
            // ShowDialog blocks until the window closes, so the grid reloads only after invoicing
            // is finished.
            Refresh();
        }

        /// <summary>
        /// Reloads the page DataPager1 currently shows, so a user on page 3 stays on page 3 after a
        /// dialog closes.
        /// </summary>
        private void Refresh()
        {
            // Falls back to the DataContext when _vm is unset. If that is not a
            // GoNodesGuestFolioVm, nothing is queried.
            if (_vm == null)
                _vm = DataContext as GoNodesGuestFolioVm;
            if (_vm != null)
                _vm.QueryUOrderRela(DataPager1.PageIndex, Constants.Pagesize);
        }

        private void BtnExport_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// e.CurrentPageIndex is the newly chosen page, so the query uses it instead of
        /// DataPager1.PageIndex.
        /// </summary>
        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            if (_vm == null)
                _vm = DataContext as GoNodesGuestFolioVm;
            if (_vm != null)
                _vm.QueryUOrderRela(e.CurrentPageIndex, Constants.Pagesize);
        }

        /// <summary>
        /// 退房原因
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnGoWhy_Click(object sender, RoutedEventArgs e)
        {
            // Returns silently when the user lacks the TSQX0083 authority.
            if (!User.VerifyAuthority(Constants.TSQX0083))
                return;
            if (_vm == null)
                _vm = DataContext as GoNodesGuestFolioVm;

            // Copies only the fields GoWhyWindow uses from the grid row into a new TUOrderRela.
            // Name falls back to an empty string when the row has no UOrder.
            TUOrderRela hAccounts = new TUOrderRela();
            var order = (sender as RadButton).DataContext as OrderRelaModel;
            if (order == null)
                return;
            hAccounts.GoWhy = order.GoWhy;
            hAccounts.OrderNo = order.OrderNo;//订单编号
            hAccounts.Hotelcode = order.Hotelcode;//酒店代码
            hAccounts.RelaCode = order.RelaCode;//客户编号
            hAccounts.GroupMark = order.GroupMark;//团队单标识
            hAccounts.Name = order.UOrder != null ? order.UOrder.Name : string.Empty;//客人姓名
            hAccounts.Roomn = order.RoomNumber;//房号
            new GoWhyWindow(hAccounts).ShowDialog();
            Refresh();
        }

    }
}
