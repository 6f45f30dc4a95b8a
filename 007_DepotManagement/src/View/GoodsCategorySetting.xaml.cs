// 补写：首次提交缺少商品类别视图 GoodsCategorySetting（040 的 ViewPairList 以 DepotManagement.View.GoodsCategorySetting 打开），
// 按调用方（ViewPairList：无参构造的 UserControl）与本部分的 GoodsCategorySettingViewModel（Refresh、ChkChecked、UpdateCommand、
// DeleteOrRecoverCommand、Page）写出，写法照同部分的 GoodsSetting（商品设置）。原视图的布局无从得知。
using Common.Control;
using DepotManagement.ChildWindow;
using DepotManagement.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace DepotManagement.View
{
    /// <summary>
    /// 商品类别设置
    /// </summary>
    public partial class GoodsCategorySetting : UserControl
    {
        GoodsCategorySettingViewModel vm;
        public GoodsCategorySetting()
        {
            InitializeComponent();
            // The view creates and owns its view model; every handler below calls this instance.
            vm = new GoodsCategorySettingViewModel();
            DataContext = vm;
        }

        #region 事件

        /// <summary>
        /// 显示全部类别 选中
        /// </summary>
        private void chk_showall_Checked(object sender, RoutedEventArgs e)
        {
            // ChkChecked is set before Refresh, so the reload reads the new value. Checking sets 1
            // and unchecking sets 0, and either way the list goes back to the first page.
            vm.ChkChecked = 1;
            vm.Refresh(Common.Constants.PageIndex, Common.Constants.Pagesize);
        }

        /// <summary>
        /// 显示全部类别 不选中
        /// </summary>
        private void chk_showall_Unchecked(object sender, RoutedEventArgs e)
        {
            vm.ChkChecked = 0;
            vm.Refresh(Common.Constants.PageIndex, Common.Constants.Pagesize);
        }

        /// <summary>
        /// 表格分页事件
        /// </summary>
        private void DataPager_PageChanged(object sender, PageChangedEventArgs e)
        {
            // Only the page index comes from the pager; the page size is always
            // Constants.Pagesize.
            vm.Refresh(e.CurrentPageIndex, Common.Constants.Pagesize);
        }

        /// <summary>
        /// 添加类别
        /// </summary>
        private void btn_add_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog blocks until the add window closes. The list then reloads at the pager's
            // current page, whether or not anything was saved.
            new AddGoodCategory().ShowDialog();
            vm.Refresh(DataPager.PageIndex, Common.Constants.Pagesize);
        }

        #endregion 事件
    }
}
