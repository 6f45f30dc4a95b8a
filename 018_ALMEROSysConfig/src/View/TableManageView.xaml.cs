/*
 * Code-behind for a WPF view that manages dining tables. It builds one TableManageVm as the
 * DataContext and routes every button and selection event to it. The add, batch-add, edit and
 * import handlers each open a modal dialog and call _vm.Refresh() only after that dialog closes.
 * The two combo-box handlers copy the new selection into the view model and call the matching
 * reload method, but only when an earlier selection was replaced.
 */
using System.Windows;
using System.Windows.Controls;
using ALMERO.SvcModel.Dining;
using ALMERO.SysConfig.ChildWindow;
using ALMERO.SysConfig.ViewModel;
using ALMERO.SvcModel.User;

namespace ALMERO.SysConfig.View
{
    /// <summary>
    /// TableManageView.xaml 的交互逻辑
    /// </summary>
    public partial class TableManageView
    {
        /// <summary>
        /// Single view-model instance serving both the XAML bindings and every handler below, so
        /// the dialogs and Refresh act on the state the view displays.
        /// </summary>
        private TableManageVm _vm;
        public TableManageView()
        {
            InitializeComponent();
            _vm = new TableManageVm();
            DataContext = _vm;
        }
        /// <summary>
        /// 单个添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Add_Click(object sender, RoutedEventArgs e)
        {
            // A fresh TableModel is passed with false here; Edit_OnClick passes the row's existing
            // model with true. ShowDialog blocks, so Refresh runs after the dialog closes.
            AddTableManage view = new AddTableManage(new TableModel(), false, _vm.AddTableAreaModel);
            view.ShowDialog();
            _vm.Refresh();
        }
        /// <summary>
        ///批量添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BatchAdd_Click(object sender, RoutedEventArgs e)
        {
            BatchAddTableManage view = new BatchAddTableManage(new TableModel(), _vm.AddTableAreaModel);
            view.ShowDialog();
            _vm.Refresh();
        }
        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Edit_OnClick(object sender, RoutedEventArgs e)
        {
            // Handler for per-row buttons: the row's TableModel is taken from the button's
            // DataContext, and nothing opens if either cast fails.
            var btn = sender as Button;
            if (btn == null) return;
            var model = btn.DataContext as TableModel;
            if (model == null) return;
            AddTableManage view = new AddTableManage(model, true, _vm.AddTableAreaModel);
            view.ShowDialog();
            _vm.Refresh();
        }
        /// <summary>
        /// 导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Import_Click(object sender, RoutedEventArgs e)
        {
            ImportTableView view = new ImportTableView();
            view.ShowDialog();
            _vm.Refresh();

        }
        /// <summary>
        /// 切换业态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectBusiness_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // RemovedItems is empty on the first selection, such as when bindings fill the box, so
            // the view model is updated only when one item replaces another.
            if (e.RemovedItems.Count > 0)
            {
                _vm.SelectBusinessSiteInfo = selectBusiness.SelectedItem as YUSubjectionBusiness;
                _vm.SelectBusinessSite();
            }
        }
        /// <summary>
        /// 根据区域切换业态列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectTableArea_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                // The as cast yields null if the selected item is not a TableAreaModel, and that
                // null is passed to the view model unchanged.
                _vm.SelectTableAreaModel = selectTableArea.SelectedItem as TableAreaModel;
                _vm.SelectBusinessByTableArea();
            }
        }
    }
}
