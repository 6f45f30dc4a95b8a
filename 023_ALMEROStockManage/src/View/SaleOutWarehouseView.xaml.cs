/*
 * Code-behind for sales leaving the warehouse: a SaleOutWarehouseVM is the DataContext, and its
 * Refresh loads a page. Adding opens AddSaleOut in mode 0 with the current
 * YWSaleOutDetailWarehouseItem and no number. When the dialog returns true, EndTime is moved to
 * the last day of the current month and the list restarts at StockConstants.PageIndex. A row
 * hyperlink opens the same dialog in mode 1 with that item's SaleNo. Cycle changes restart at page
 * 1, and the pager reloads the page it reports.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using ALMERO.StockManage.ViewModel;
using MELREVIO.Controls.CustomControls;
using ALMERO.StockManage.Model;
using System.Windows.Controls.Primitives;

namespace ALMERO.StockManage.View
{
    /// <summary>
    /// SaleOutWarehouseView.xaml 的交互逻辑
    /// </summary>
    public partial class SaleOutWarehouseView : UserControl
    {
        private SaleOutWarehouseVM _VM;


        public SaleOutWarehouseView()
        {
            InitializeComponent();
            _VM = new SaleOutWarehouseVM();
            DataContext = _VM;
        }

        private void Add_Click(object sender, RoutedEventArgs e)
        {
            var vm = new ChildWindow.AddSaleOut(_VM.YWSaleOutDetailWarehouseItem, null, 0);
            vm.ShowDialog();
            if (vm.result == true)
            {
                // LastDayOfMonth derives the date from the current time, and EndTime is assigned
                // before Refresh so the reload uses it.
                _VM.EndTime = _VM.LastDayOfMonth(DateTime.Now);                
                _VM.Refresh(StockConstants.PageIndex);
            }
        }

        private void ListBox_SelectionChanged(object sender, RoutedEventArgs e)
        {
            var arg = e as SelectionChangedEventArgs;
            // A selection that removed nothing, such as the first one on load, does not reload the
            // list.
            if (arg == null || arg.RemovedItems.Count <= 0) return;
            var name = (sender as ListBox).SelectedItem as ALMERO.StockManage.Model.Cycle;
            _VM.Refresh(1);
        }

        private void btn_search_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return)
            {
                return;
            }
            // Enter only re-reads the view model from DataContext when the field is null; no
            // Refresh is issued here.
            if (_VM == null)
            {
                _VM = this.DataContext as SaleOutWarehouseVM;
            }
        }

        private void RadAccSet_Click(object sender, RoutedEventArgs e)
        {
            // Only a click that started on a Hyperlink opens the dialog; other clicks inside the
            // element are ignored.
            if (e.OriginalSource is Hyperlink)
            {
                var reason = _VM.YWSaleOutDetailWarehouseItem.SaleNo;
                var vm = new ChildWindow.AddSaleOut(_VM.YWSaleOutDetailWarehouseItem,reason, 1);
                vm.ShowDialog();
            }
        }

        private void pageRefresh(object sender, PageRefreshEventArgs e)
        {
        }

        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            _VM.Refresh(e.CurrentPageIndex);
        }
    }
}
