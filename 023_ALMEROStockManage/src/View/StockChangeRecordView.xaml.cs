/*
 * Code-behind for stock change records: a StockChangeRecordVM is the DataContext. Type changes,
 * the search button and cycle changes reload from page 1, while paging reloads the requested page.
 * A cycle change also sets IsVisible, which is Visible only when CycleItem equals the custom-range
 * entry "自定义".
 */
namespace ALMERO.StockManage.View
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using ALMERO.StockManage.ViewModel;
    using MELREVIO.Controls.CustomControls;

    /// <summary>
    /// StockChangeRecordView.xaml 的交互逻辑
    /// </summary>
    public partial class StockChangeRecordView : UserControl
    {
        private StockChangeRecordVM _vm;

        public StockChangeRecordView()
        {
            InitializeComponent();
            _vm = new StockChangeRecordVM();
            DataContext = _vm;
        }

        private void OrderSelectionChanged(object sender, RoutedEventArgs e)
        {
            var arg = e as SelectionChangedEventArgs;
            // Selection events that removed nothing are skipped, so loading the initial value does
            // not reload or toggle visibility.
            if (arg == null || arg.RemovedItems.Count <= 0) return;
            // Visibility is set before Refresh. Any cycle other than the custom one collapses the
            // bound element.
            if (_vm.CycleItem != "自定义")
            {
                _vm.IsVisible = System.Windows.Visibility.Collapsed;
            }
            else
            {
                _vm.IsVisible = System.Windows.Visibility.Visible;
            }
            _vm.Refresh(1);
        }

        public void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            _vm.Refresh(1);
        }

        private void pageRefresh(object sender, PageRefreshEventArgs e)
        {
        }

        /// <summary>
        /// Unlike the cycle handler, there is no RemovedItems check here, so every selection change
        /// reloads.
        /// </summary>
        private void TypeSelectionChanged(object sender, RoutedEventArgs e)
        {
            _vm.Refresh(1);
        }

        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            _vm.Refresh(e.CurrentPageIndex);
        }
    }
}
