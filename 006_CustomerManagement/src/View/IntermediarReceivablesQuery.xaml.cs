/*
 * Code-behind for a receivables query view that owns its view model, created with no arguments. A
 * toggle button shows or hides an extra filter panel. Hiding the panel clears the date range and
 * bill type filters. The cost, receipt and refund lists rerun the query through RadListVm when
 * their selection changes. The cost list also clears the date range first. A print button prints
 * the THUnitAccount bound to its row.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using CustomerManagement.ViewModel;
using Telerik.Windows.Controls;
using MELREVIO.Server.Models.Utils;
using Common;
using MELREVIO.Server.Models.Hotel;
using Microsoft.Practices.Unity;
using CustomerManagement.Bussiness;

namespace CustomerManagement.View
{
    public partial class IntermediarReceivablesQuery : UserControl
    {
        IntermediarReceivablesQueryViewModel _vm = null;
        public IntermediarReceivablesQuery()
        {
            this.InitializeComponent();
            _vm = new IntermediarReceivablesQueryViewModel();
            this.DataContext = _vm;
        }

        private void moreBtn_Click(object sender, RoutedEventArgs e)
        {
            if (moreContent.Visibility.Equals(Visibility.Collapsed))
            {
                moreContent.Visibility = Visibility.Visible;
            }
            else if (moreContent.Visibility.Equals(Visibility.Visible))
            {
                // Collapsing the panel resets the filters it holds, so criteria the user can no
                // longer see stop narrowing the next query.
                moreContent.Visibility = Visibility.Collapsed;
                if (_vm == null)
                    _vm = this.DataContext as IntermediarReceivablesQueryViewModel;
                ///按时间查询
                _vm.BeginDate = null;
                _vm.EndDate = null;
                ///账单类型
                _vm.BillIntermediaryCondition = null;
            }
        }

        /// <summary>
        /// 账单打印
        /// </summary>
        private void AccountPrint_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
                _vm = this.DataContext as IntermediarReceivablesQueryViewModel;
            // Both the sender and its DataContext are checked, and the handler returns quietly if
            // either is not the expected type.
            RadButton _printBtn = sender as RadButton;
            if (_printBtn==null)
            {
                return;
            }
            THUnitAccount _UnitAccount = (_printBtn as FrameworkElement).DataContext as THUnitAccount;
            if (_UnitAccount == null)
            {
                return;
            }
            var print = new PrePaymentPrint(_UnitAccount, "ZJYSKD");
            print.Print();
        }

        /// <summary>
        /// 挂账数据查询
        /// </summary>
        private void RadCostList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A change that deselects nothing, such as the list getting its first selection, does
            // not trigger a query.
            if (e.RemovedItems.Count == 0)
                return;
            RadListVm(1);
        }

        /// <summary>
        /// 收款数据查询
        /// </summary>
        private void RadReceiList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count == 0)
                return;
            RadListVm();
        }

        /// <summary>
        /// 退款数据查询
        /// </summary>
        private void RadPayList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count == 0)
                return;
            RadListVm();
        }

        /// <summary>
        /// Pass type 1 to clear BeginDate and EndDate before querying; the default 0 keeps them.
        /// For example, the cost list passes 1, while the receipt and refund lists keep any date
        /// range.
        /// </summary>
        private void RadListVm(int type = 0)
        {
            if (_vm != null)
            {
                if (type == 1)
                {
                    _vm.BeginDate = null;
                    _vm.EndDate = null;
                }

                // Each query starts a new PageUtil with Constants.PageIndex and
                // Constants.Pagesize, so a filter change does not keep the previous page position.
                _vm.GetReceivablesModel(new PageUtil(1) { PageIndex = Constants.PageIndex, Pagesize = Constants.Pagesize });
            }
        }
    }
}
