/*
 * Displays opening-stock records through an OpentingStockVM that is set as DataContext. It reloads
 * the view model when the pager changes page, and opens a detail dialog for the selected record
 * when a hyperlink is clicked.
 */
using ALMERO.Common;
using ALMERO.StockManage.ChildWindow;
using ALMERO.StockManage.Model;
using ALMERO.StockManage.ServiceConnect;
using ALMERO.StockManage.ViewModel;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Server.Models;
using MELREVIO.Shared.Utils;
using StockModels.ModelSet;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;


namespace ALMERO.StockManage.View
{
    /// <summary>
    ///期初餐厅库存
    /// </summary>
    public partial class OpentingStockView : UserControl
    {

        /// <summary>
        /// Public field holding the same instance that is bound as DataContext.
        /// </summary>
        public ALMERO.StockManage.ViewModel.OpentingStockVM _vm;

        public OpentingStockView()
        {
            InitializeComponent();
            _vm = new OpentingStockVM();
            this.DataContext = _vm;

        }

        #region 事件

        private void pageRefresh(object sender, PageRefreshEventArgs e)
        {

        }
        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            // Reloads the view model for the page index the pager reports.
            _vm.Refresh(e.CurrentPageIndex);
        }
        private void TypeSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// 查看为入账期初出餐厅记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadDetail_Click(object sender, RoutedEventArgs e)
        {
            // Clicks whose OriginalSource is not a Hyperlink are ignored.
            if (e.OriginalSource is Hyperlink)
            {
                // Passes the currently selected record and 3 to the dialog; it is shown modally
                // and owned by the main window, so it stays above it.
                Window window = new AddOpentintStockView(_vm.SelectedOpentingStockItem, 3);
                window.Owner = Application.Current.MainWindow;
                window.ShowDialog();
            }
        }

        #endregion
    }
}
