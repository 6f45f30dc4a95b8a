/*
 * Code-behind for a paged list: the constructor creates a DrawingOutWarehouseVM, makes it the
 * DataContext, and each handler passes a UI event on to that view model. Edit, delete and confirm
 * all end with Refresh(1), so the list reloads from page 1 after a change, while the pager passes
 * its own page index. The detail and edit handlers open AddDrawingOutView modally on the view
 * model's current YWDrawingOutWarehouseModelItem.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ALMERO.StockManage.ChildWindow;
using ALMERO.StockManage.Model;
using ALMERO.StockManage.ViewModel;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;

namespace ALMERO.StockManage.View
{
    /// <summary>
    /// 领用出仓列表
    /// </summary>
    public partial class DrawingOutWarehouseView : UserControl
    {
        /// <summary>
        /// Created once in the constructor; every handler below calls into this same instance,
        /// which is also the DataContext.
        /// </summary>
        public DrawingOutWarehouseVM _vm = null;

        public DrawingOutWarehouseView()
        {
            InitializeComponent();

            //初始化Model
            _vm = new DrawingOutWarehouseVM();
            DataContext = _vm;
        }


        private void TypeSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // RemovedItems is empty when a selection is made with no previous one, so only a real
            // change of type reloads, starting again at page 1.
            if (e.RemovedItems.Count > 0)
            {
                _vm.Refresh(1);
            }
        }


        //详情
        private void RadDetail_Click(object sender, RoutedEventArgs e)
        {
            // Only clicks whose original source is a Hyperlink open the read-only (Look) dialog;
            // other clicks routed here are ignored.
            if (e.OriginalSource is Hyperlink)
            {
                Window printD = new AddDrawingOutView(OperationType.Look,
                    _vm.YWDrawingOutWarehouseModelItem);
                printD.Owner = Application.Current.MainWindow;
                printD.ShowDialog();
            }
        }

        //编辑
        private void Edit_OnClick(object sender, RoutedEventArgs e)
        {
            Window printD = new AddDrawingOutView(OperationType.Modify,
                    _vm.YWDrawingOutWarehouseModelItem);
            printD.Owner = Application.Current.MainWindow;
            printD.ShowDialog();
            // ShowDialog blocks until the editor window closes, so this reload runs only after
            // that.
            _vm.Refresh(1);
        }

        //删除
        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
             _vm.DeleteDrawingOut();
                _vm.Refresh(1);
        }

        //打印
        private void BtnPrint_Click(object sender, RoutedEventArgs e)
        {
            _vm.PrintDrawingOut();
        }

        //确认
        private void BtnStop_Click(object sender, RoutedEventArgs e)
        {
            _vm.ConfirmDrawingOut();
            _vm.Refresh(1);
        }

        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            _vm.Refresh(e.CurrentPageIndex);
        }

        private void pageRefresh(object sender, PageRefreshEventArgs e)
        {

        }
    }
}
