/*
 * Code-behind for an invoice-record list: the constructor binds a new InvoiceManagementVm as
 * DataContext, and the handlers turn query clicks, invoice-type changes and pager moves into
 * SearchInvoiceRecords calls. Query and type changes restart at Constants.PageIndex, while paging
 * passes the pager's current index, and all of them use Constants.PageSize. Deleting checks a role
 * permission, removes the clicked row's record through the view model, and on success reloads the
 * page the pager shows.
 */
using System.Windows;
using System.Windows.Controls;
using ALMERO.Common;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.CommonBusiness.ViewModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.UserCommon;

namespace MELREVIO.CommonBusiness.View
{
    /// <summary>
    /// Interaction logic for InvoiceManagement.xaml
    /// </summary>
    public partial class InvoiceManagement : UserControl
    {
        private InvoiceManagementVm _vm;

        public InvoiceManagement()
        {
            InitializeComponent();
            _vm = new InvoiceManagementVm();
            DataContext = _vm;
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RbtQueryClick(object sender, RoutedEventArgs e)
        {
            // Recovers the view model from the DataContext when the field is unset.
            if (_vm == null)
                _vm = DataContext as InvoiceManagementVm;
            _vm.SearchInvoiceRecords(Constants.PageIndex, Constants.PageSize);
        }
      
        /// <summary>
        /// 切换发票类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LBoxInvoiceType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skips selection events where nothing was deselected, such as the initial selection.
            if (e.RemovedItems.Count == 0)
            {
                return;
            }
            if (_vm == null)
                _vm = DataContext as InvoiceManagementVm;
            _vm.SearchInvoiceRecords(Constants.PageIndex, Constants.PageSize);
        }

        /// <summary>
        /// 翻页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            if (_vm == null)
                _vm = DataContext as InvoiceManagementVm;
            _vm.SearchInvoiceRecords(e.CurrentPageIndex, Constants.PageSize);
        }

        private void BtnHQuery_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
                _vm = DataContext as InvoiceManagementVm;

            if (_vm != null)
            {
                // The label text follows the new IsInquiry value, so it must be set after the
                // toggle.
                _vm.IsInquiry = !_vm.IsInquiry;
                _vm.IsRemark = _vm.IsInquiry ? "更多<<" : "更多>>";
                // Collapsing resets the date range, name, room, number and client filters to null.
                if (!_vm.IsInquiry)
                {
                    _vm.BeginDateTime = null;
                    _vm.EndDateTime = null;
                    _vm.Name = null;
                    _vm.Roomn = null;
                    _vm.Number = null;
                    _vm.ClientName = null;
                }
            }
        }
       
        /// <summary>
        /// 删除发票纪录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            // Returns silently, with no message, when the user's BusinessSource is 1 and
            // VerifyRolePerm("TSQX0050") fails.
            if (StockUsers.GetStockUser().BusinessSource == 1 && !StockUsers.VerifyRolePerm("TSQX0050")) return;
            if (_vm == null)
                _vm = DataContext as InvoiceManagementVm;

            // The clicked button's DataContext is the row item, so the record to delete comes from
            // the list row itself.
            var record = (sender as Button).DataContext as THInvoiceRecords;
            if (record == null) return;
            if (_vm.DeleteHInvoiceRecords(record))
            {
                NotificationShow.ShowSuccessBox("删除成功！");
                // Reloads with the pager's own index and size, so the user stays on the current
                // page instead of going back to the first.
                _vm.SearchInvoiceRecords(DataPager1.PageIndex, DataPager1.PageSize);
            }
        }
    }
}
