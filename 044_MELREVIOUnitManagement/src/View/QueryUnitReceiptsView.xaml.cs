/*
 * Code-behind for a paged query of unit receipts. It creates its own QueryUnitReceiptsVM, makes it
 * the DataContext, and turns each filter change, pager move or search click into a call to the
 * view model's Refresh. Filter changes and the search button reload from page 1, while the pager
 * passes its own page index. When IsFromLink is set, the hotel column and hotel picker are shown
 * and the site picker is hidden. Printing and the unit detail dialog also work through the view
 * model, which holds the selected row.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using ALMERO.SvcModel.Hotel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared;
using MELREVIO.UnitManagement.UnitPrint;
using ALMERO.Common;
using MELREVIO.CommonBusiness.ChildWindow;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.UnitManagement.ViewModel;
using UserCommon = MELREVIO.Shared.UserCommon;
namespace MELREVIO.UnitManagement.View
{
    /// <summary>
    /// QueryUnitReceiptsView.xaml 的交互逻辑
    /// </summary>
    public partial class QueryUnitReceiptsView : UserControl
    {
        private QueryUnitReceiptsVM _vm;
        public QueryUnitReceiptsView()
        {
            InitializeComponent();
            _vm = new QueryUnitReceiptsVM();
            DataContext = _vm;
            // When opened from the front-desk room lookup, staff pick a hotel instead of a site.
            // The hotel box binds HotelList / BusinessHotelItem and the site box
            // BusinessSourceList / BusinessSourceItem; only one of them is ever shown.
            if (_vm.IsFromLink)           //是否从前台开房查询弹出的
            {
                HotelColumn.Visibility = Visibility.Visible;
                Lbl_Hotel.Visibility = Visibility.Visible;
                Cb_Hotel.Visibility = Visibility.Visible;
                Lbl_Site.Visibility = Visibility.Collapsed;
                Cb_Site.Visibility = Visibility.Collapsed;
            }
        }

        private void pageChanged(object sender, Controls.CustomControls.PageChangedEventArgs e)
        {
            // The pager supplies the page to load, so the current filters stay as they are and
            // only the page changes.
            _vm.Refresh(e.CurrentPageIndex);
        }

        //格式化日期
        private void SelectTimeChanged(object sender, SelectionChangedEventArgs e)
        {
            // WPF also raises SelectionChanged for the first selection, when nothing is removed;
            // this guard skips that case, so a query runs only when one item replaces another.
            if (e.RemovedItems.Count > 0)
            {
                // Only the custom period needs explicit dates, so the date pickers are shown for
                // it and hidden for every preset period.
                if (_vm.CycleItem != "自定义")
                {
                    _vm.IsShowDateTime = Visibility.Collapsed;
                }
                else
                {
                    _vm.IsShowDateTime = Visibility.Visible;
                }
                // A new period changes the result set, so the query restarts at page 1 rather than
                // keeping a page that may no longer exist.
                _vm.Refresh(1);
            }
        }
        /// <summary>
        /// 支付方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PayType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                _vm.Refresh(1);
            }
        }
        /// <summary>
        /// 结算类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Gathering_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                _vm.Refresh(1);
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            _vm.Refresh(1);
        }
        /// <summary>
        /// 打印查询账单列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Print_Click(object sender, RoutedEventArgs e)
        {
            _vm.PrintUnitReceipts();
        }
        /// <summary>
        /// 更多内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void moreBtn_Click(object sender, RoutedEventArgs e)
        {
            // Toggles the extra filter panel. Hiding it also resets the filters it holds, so
            // hidden values cannot keep narrowing results; no refresh runs here, and the reset
            // takes effect on the next search.
            if (moreContent.Visibility.Equals(Visibility.Collapsed))
            {
                this.moreContent.Visibility = Visibility.Visible;
            }
            else if (moreContent.Visibility.Equals(Visibility.Visible))
            {
                this.moreContent.Visibility = Visibility.Collapsed;
                _vm.UnitName = null;
                if(_vm.IsFromLink)
                {
                    _vm.BusinessHotelItem = null ;
                }
                else
                {
                    // Outside the front-desk case the site is not cleared but set back to the
                    // current user's own site, found by code in the loaded site list.
                    _vm.BusinessSourceItem = _vm.BusinessSourceList.Where(x => x.Code == UserCommon.StockUsers.GetStockUser().SiteCode).First() ;
                }
               
            }
        }

        /// <summary>
        /// 点击单位名称弹出单位挂账详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnBeInvoiced_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = this.DataContext as QueryUnitReceiptsVM;
            }
            // The dialog is built from the row selected in the grid; with no selection the click
            // does nothing.
            HUnitAccount model = _vm.HUnitAccountItem;
            if (model == null) return;
            BeInvoiced window = new BeInvoiced();
            THUnitAccount beModel = new THUnitAccount()
            {
                Money = model.Money,
                Id = model.Id,
                Name = model.UnitName,
            };
            // Init must run before ShowDialog, which blocks until the dialog closes; the list is
            // not refreshed afterwards.
            window.Init(beModel);
            window.ShowDialog();
        }
    }
}
