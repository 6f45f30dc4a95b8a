/*
 * Shows a unit's account transactions in a two-tab window whose view model is built from an
 * archive number and a flag for the processing entry point. A page change on either pager and
 * every tab switch call RefreshItem with a tab index, so tab 0 pairs with the first pager and tab
 * 1 with the second. The print handler reprints a prepayment slip for the clicked row, and it
 * blocks rows from other hotels unless the window was opened from the processing entry.
 */
using MELREVIO.UnitManagement.UnitPrint;
using MELREVIO.UnitManagement.ViewModel;
using MELREVIO.Server.Models.Hotel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MELREVIO.Controls.CustomControls;

namespace MELREVIO.UnitManagement.ChildWindow
{
    /// <summary>
    /// 单位账户交易明细
    /// </summary>
    public partial class AccHandleDetailView : MahApps.Metro.Controls.MetroWindow
    {
        private AccHandleDetailVM _vm;
        public AccHandleDetailView(string ArchivesNo, bool isPrcessModify)
        {
            InitializeComponent();
            _vm = new AccHandleDetailVM(ArchivesNo, isPrcessModify);
            this.DataContext = _vm;
        }

        /// <summary>
        /// The first pager belongs to tab 0, so only that tab's list is reloaded.
        /// </summary>
        private void DataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            _vm.RefreshItem(0);
        }
        private void DataPager2_PageChanged(object sender, PageChangedEventArgs e)
        {
            _vm.RefreshItem(1);
        }
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // 页内列表的选择改变也冒泡到这里：只在换页签时刷新
            if (e.OriginalSource != sender) return;
            // Re-reads the view model from DataContext, so the refresh uses whatever is bound at
            // that moment.
            _vm = this.DataContext as AccHandleDetailVM;
            TabControl tab = sender as TabControl;
            _vm.RefreshItem(tab.SelectedIndex);
        }
        private void AccountPrint_Click(object sender, MouseButtonEventArgs e)
        {
            _vm = this.DataContext as AccHandleDetailVM;
            // The clicked button's DataContext is the grid row, so the slip prints that row's
            // account record.
            var selectaccount = (sender as System.Windows.Controls.Button).DataContext as THUnitAccount;

            //非处理内务入口补打账单只能打本店数据
            if (!_vm.IsPrcessModify && selectaccount.HotelCode != MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode)
            {
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("不允许跨店补打");
                return;
            }
            if (_vm != null)
            {
                PrePaymentPrint print = new PrePaymentPrint(selectaccount);
                print.Print();
            }
        }
    }
}
