/*
 * Code-behind for stock adjustments: a StockAdjustVM becomes the DataContext. Cycle selection
 * reloads from StockConstants.PageIndex, and paging records the page on the view model before
 * reloading it. An adjustment-number hyperlink opens AddAdjust in mode 2 with SelectAdjustItem.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ALMERO.StockManage.ViewModel;
using MELREVIO.Controls.CustomControls;
using ALMERO.StockManage.Model;
using System.Windows.Controls.Primitives;

namespace ALMERO.StockManage.View
{
    /// <summary>
    /// StockAdjustView.xaml 的交互逻辑
    /// </summary>
    public partial class StockAdjustView : UserControl
    {
        private StockAdjustVM _vm;

        public StockAdjustView()
        {
            InitializeComponent();
            _vm = new StockAdjustVM();
            DataContext = _vm;
        }

        private void ListBox_SelectionChanged(object sender, RoutedEventArgs e)
        {
            var arg = e as SelectionChangedEventArgs;
            // An event with no removed items, such as the initial selection, is skipped so the
            // list is not reloaded twice.
            if (arg == null || arg.RemovedItems.Count <= 0) return;
            _vm.Refresh(StockConstants.PageIndex);
        }

        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            // currentPage is stored before Refresh, so any view-model code that reads it sees the
            // new page.
            _vm.currentPage = e.CurrentPageIndex;
            _vm.Refresh(e.CurrentPageIndex);
        }

        private void AdjustNoLinkClick(object sender, RoutedEventArgs e)
        {
            // Only a click originating on a Hyperlink opens the dialog.
            if (e.OriginalSource is Hyperlink)
            {
                var reason = _vm.SelectAdjustItem.AdjustNo;
                var vm = new ChildWindow.AddAdjust(_vm.SelectAdjustItem, 2);
                vm.ShowDialog();
            }
        }
    }
}
