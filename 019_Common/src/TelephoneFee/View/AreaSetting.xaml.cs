/*
 * Code-behind for a paged list of TUCallFeeSetting rows. The constructor creates an AreaSettingVM
 * and makes it the DataContext, and each handler that gets past its checks ends by asking that
 * view model to Refresh a page. Edit opens an AddArea dialog on the clicked row's setting, and add
 * opens one with no setting. Both block on ShowDialog, so the reload runs only after the dialog
 * closes. Ban passes the row to Update before reloading. Search and page changes only reload, and
 * the show-all checkbox sets ChkChecked to 1 or 0 before reloading.
 */
using System.Windows;
using System.Windows.Controls;
using Common.TelephoneFee.ViewModel;
using Common.Control;
using MELREVIO.Server.NewModel.User;
using Common.TelephoneFee.ChildView;

namespace Common.TelephoneFee.View
{
    public partial class AreaSetting : UserControl
    {
        private AreaSettingVM _vm;
        public AreaSetting()
        {
            InitializeComponent();
            _vm = new AreaSettingVM();
            this.DataContext = _vm;
        }
        #region 访问区域设置编辑按钮
        /// <summary>
        /// 访问区域设置编辑按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnEdit_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
                _vm = this.DataContext as AreaSettingVM;
            // The clicked button sits in a grid row, so its DataContext is that row's
            // TUCallFeeSetting. Any other sender or context returns here without refreshing.
            var btn = sender as Telerik.Windows.Controls.RadButton;
            if (btn == null) return;
            var cfs = btn.DataContext as TUCallFeeSetting;
            if (cfs == null) return;
            AddArea addarea = new AddArea(cfs);
            addarea.ShowDialog();
            // The reload keeps the pager's current page index rather than jumping to another page.
            _vm.Refresh(DataPager1.PageIndex, Constants.Pagesize);
        }
        #endregion

        #region 访问区域设置禁用按钮
        /// <summary>
        /// 访问区域设置禁用按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnBan_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
                _vm = this.DataContext as AreaSettingVM;
            var btn = sender as Telerik.Windows.Controls.RadButton;
            if (btn == null) return;
            var cfs = btn.DataContext as TUCallFeeSetting;
            if (cfs == null) return;
            // Update is called before Refresh, so the reload starts only after Update returns.
            _vm.Update(cfs);
            _vm.Refresh(DataPager1.PageIndex, Constants.Pagesize);
        }
        #endregion

        #region 添加访问区域
        /// <summary>
        /// 添加访问区域
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_addarea_Click(object sender, RoutedEventArgs e)
        {
            // This uses the parameterless AddArea, unlike edit, which passes the row's setting.
            AddArea addarea = new AddArea();
            addarea.ShowDialog();
            _vm.Refresh(DataPager1.PageIndex,Constants.Pagesize);
        }
        #endregion

        /// <summary>
        /// The pager reports the new page index, and the list reloads that page.
        /// </summary>
        private void dataPager1_PageChanged(object sender, Common.Control.PageChangedEventArgs e)
        {
            _vm.Refresh(e.CurrentPageIndex, Constants.Pagesize);
        }

        private void btn_search_Click(object sender, RoutedEventArgs e)
        {
            _vm.Refresh(DataPager1.PageIndex, Constants.Pagesize);
        }

        private void chk_showall_Checked(object sender, RoutedEventArgs e)
        {
            // 补写：查询条件读 ChkChecked（1 连已禁用的一起列出），首次提交的勾选只重查、不改条件
            _vm.ChkChecked = 1;
            // Unlike search and paging, the checkbox handlers reload from Constants.PageIndex
            // instead of DataPager1.PageIndex.
            _vm.Refresh(Constants.PageIndex, Constants.Pagesize);
        }

        private void chk_showall_Unchecked(object sender, RoutedEventArgs e)
        {
            _vm.ChkChecked = 0;
            _vm.Refresh(Constants.PageIndex, Constants.Pagesize);
        }
    }
}
