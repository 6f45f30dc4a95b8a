/*
 * Code-behind for the product category tree. A new ProductMaintenanceViewModel is the DataContext,
 * and the handlers read it back from DataContext instead of keeping a field. Selecting a category
 * node can update the tree and query that category's goods. The import button passes the view
 * model to a modal import window and reloads once the window closes.
 */
using DepotManagement.ChildWindow;
using DepotManagement.ViewModels;
using Model;
using System.Windows;
using System.Windows.Controls;

namespace DepotManagement.View
{
    /// <summary>
    /// ProductMaintenance.xaml 的交互逻辑
    /// </summary>
    public partial class ProductMaintenance : UserControl
    {
        public ProductMaintenance()
        {
            InitializeComponent();
            this.DataContext = new ProductMaintenanceViewModel();
        }

        #region 事件

        private void btn_update_Click(object sender, RoutedEventArgs e)
        {
        }

        private void tb_title_Loaded(object sender, RoutedEventArgs e)
        {
        }

        #endregion 事件

        #region 表格监听
        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {

            ProductMaintenanceViewModel vm = DataContext as ProductMaintenanceViewModel;
            WGoodsCategory item = TreeView.SelectedItem as WGoodsCategory;
            // Selections that are not a WGoodsCategory stop here.
            if (item == null) return;
            if (!item.IsVisibility)
            {
                vm.ChangedSelectedTreeView();
            }
            //查询该目录下的商品
            if (!item.IsAddFlag)
            {
                // The two flag checks are independent, so one selection can trigger both calls.
                vm.QueryWGoodsBySelectCategory(item);
            }
        }

        private void ImportButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            ProductMaintenanceViewModel vm = DataContext as ProductMaintenanceViewModel;
            if (vm == null)
            {
                return;
            }
            new GoodsImport(vm).ShowDialog();
            vm.Refresh();
        }

        #endregion

    }
}
