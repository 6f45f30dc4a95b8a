/*
 * User control for the stock-warning list. The constructor hands warningType, 0 by default, to a
 * new InventoryWarningVM bound as the data context. Choosing a type in the combo box swaps which
 * grid columns are visible and reloads page 1, and the pager reloads whichever page it moves to.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Controls.CustomControls;
using StockModels.ModelSet;
using ALMERO.StockManage.ViewModel;

namespace ALMERO.StockManage.ChildWindow
{
    /// <summary>
    /// 库存预警界面
    /// </summary>
    public partial class InventoryWarningView : UserControl
    {
        public InventoryWarningVM _vm;
        public InventoryWarningView(int warningType = 0)
        {
            InitializeComponent();
            _vm = new InventoryWarningVM(warningType);
            this.DataContext = _vm;
        }

        /// <summary>
        /// 下拉框选中事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TypeSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
               
            // Expects the event to carry an added item whose ToString matches this literal
            // exactly. That item shows columns 4, 8, 9 and 10 and hides 5 and 11; any other item
            // does the reverse, and columns outside these six keep their state.
            if (e.AddedItems[0].ToString().Equals("超储库存"))
            {
                dataGrid.Columns[4].Visibility = Visibility.Visible;
                dataGrid.Columns[5].Visibility = Visibility.Collapsed;
                dataGrid.Columns[8].Visibility = Visibility.Visible;
                dataGrid.Columns[9].Visibility = Visibility.Visible;
                dataGrid.Columns[10].Visibility = Visibility.Visible;
                dataGrid.Columns[11].Visibility = Visibility.Collapsed;
            }
            else
            {
                dataGrid.Columns[4].Visibility = Visibility.Collapsed;
                dataGrid.Columns[5].Visibility = Visibility.Visible;
                dataGrid.Columns[8].Visibility = Visibility.Collapsed;
                dataGrid.Columns[9].Visibility = Visibility.Collapsed;
                dataGrid.Columns[10].Visibility = Visibility.Collapsed;
                dataGrid.Columns[11].Visibility = Visibility.Visible;
            }
           
            // Reloads page 1 after every type change, whatever page the pager showed before.
            _vm.Refresh(1);
        }

        #region //分页
        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            // Passes the pager's new page index straight to the view model.
            _vm.Refresh(e.CurrentPageIndex);
        }
        private void pageRefresh(object sender, PageRefreshEventArgs e)
        {
        }
        #endregion
    }
}
