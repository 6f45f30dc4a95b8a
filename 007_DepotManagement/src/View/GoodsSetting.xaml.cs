/*
 * Code-behind for the goods settings grid that turns UI events into calls on one
 * GoodsSettingViewModel, created in the constructor and used as DataContext. The filter toggles,
 * the query button and imports reload from Common.Constants.PageIndex, while paging and adding
 * reload the page the pager reports. Modal dialogs block until they close, so each Refresh that
 * follows one sees what it saved.
 */
using Common.Control;
using DepotManagement.ChildWindow;
using DepotManagement.ViewModels;
using MELREVIO.Server.Models.Depot;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace DepotManagement.View
{
    /// <summary>
    /// GoodsSetting.xaml 的交互逻辑
    /// </summary>
    public partial class GoodsSetting : UserControl
    {
        GoodsSettingViewModel vm;
        public GoodsSetting()
        {
            InitializeComponent();
            vm = new GoodsSettingViewModel();
            DataContext = vm;
        }

        #region 事件

        /// <summary>
        /// 显示全部商品 选中
        /// </summary>
        private void chk_showallgoods_Checked(object sender, RoutedEventArgs e)
        {
            // Checking and unchecking reload the same way, and no checkbox state is passed from
            // here.
            vm.Refresh(Common.Constants.PageIndex, Common.Constants.Pagesize);
        }

        /// <summary>
        ///  显示全部商品 不选中
        /// </summary>
        private void chk_showallgoods_Unchecked(object sender, RoutedEventArgs e)
        {
            vm.Refresh(Common.Constants.PageIndex, Common.Constants.Pagesize);
        }

        /// <summary>
        /// 表格分页事件
        /// </summary>
        private void DataPager_PageChanged(object sender, PageChangedEventArgs e)
        {
            // Loads the page the pager has just moved to.
            vm.Refresh(e.CurrentPageIndex, Common.Constants.Pagesize);
        }

        /// <summary>
        /// 添加商品
        /// </summary>
        private void btn_add_Click(object sender, RoutedEventArgs e)
        {
            new AddGoods().ShowDialog();

            // Uses the pager's current page rather than the start constant, so the user stays on
            // the same page after adding.
            vm.Refresh(DataPager.PageIndex, Common.Constants.Pagesize);
        }

        /// <summary>
        /// 批量上架
        /// </summary>
        private void btn_batchputonshelves_Click(object sender, RoutedEventArgs e)
        {
            // The two batch buttons differ only in the value they pass: 1 here and 0 below.
            vm.UpdateBatchSetting(1);
        }

        /// <summary>
        /// 批量下架
        /// </summary>
        private void btn_batchpulloffshelves_Click(object sender, RoutedEventArgs e)
        {
            vm.UpdateBatchSetting(0);
        }

        /// <summary>
        /// 查询
        /// </summary>
        private void btn_query_Click(object sender, RoutedEventArgs e)
        {
            vm.Refresh(Common.Constants.PageIndex, Common.Constants.Pagesize);
        }

        /// <summary>
        /// 表格点击事件，暂时用作商品图片点击事件
        /// </summary>
        private void RGV_CommodityList_Click(object sender, RoutedEventArgs e)
        {
            // The handler is on the whole grid, so clicks not raised by a hyperlink in a cell are
            // ignored.
            if (!(e.OriginalSource is Hyperlink))
            {
                return;
            }
            // 处理器挂在表格上，sender 即表格（WPF 的 DataGrid 里，单元格模板中链接的 e.Source 不一定被换成表格）
            var model = (sender as RadGridView).SelectedItem as TWCommodity;
            // Rows whose IsPreviousSet is 1 never open the edit dialog.
            if (model.IsPreviousSet == 1)
            {
                return;
            }
            new AddGoods(model, true).ShowDialog();
        }

        /// <summary>
        /// 商品导入
        /// </summary>
        private void btn_import_Click(object sender, RoutedEventArgs e)
        {
            new CommonImport().ShowDialog();

            vm.Refresh(Common.Constants.PageIndex, Common.Constants.Pagesize);
        }

        #endregion 事件
    }
}
