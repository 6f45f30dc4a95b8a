/*
 * Code-behind for the order-confirmation list. It creates a QueryConfirmOrderVM, binds it as the
 * DataContext, and turns user events (pager, dining-type and ordering-method lists, the query
 * button, a detail hyperlink) into calls to _VM.Refresh. The dining-type list also decides which
 * filter panel, table-number fields and grid columns are shown; TangFoodDataGridVisibility sets
 * these from _VM.SelectWxDiningTypeItem.Value. Every refresh except the pager's restarts at page
 * 1. Selection handlers ignore events where nothing was deselected, so the initial selection made
 * while loading does not start a query.
 */
using ALMERO.Common;
using ALMERO.FrontManage.ChildView;
using ALMERO.FrontManage.ViewModel;
using MELREVIO.Controls.CustomControls;
using System.Windows.Controls;
using System.Windows.Documents;

namespace ALMERO.FrontManage.View
{
    /// <summary>
    /// Interaction logic for QueryConfirmOrderView.xaml
    /// </summary>
    public partial class QueryConfirmOrderView : UserControl
    {
        //订单确认视图模型
        QueryConfirmOrderVM _VM;

        public QueryConfirmOrderView()
        {
            InitializeComponent();
            // The view model must exist before TangFoodDataGridVisibility runs below, because that
            // method reads _VM.SelectWxDiningTypeItem.
            _VM = new QueryConfirmOrderVM();
            //默认隐藏外卖选项
            TakeOutFoodName.Visibility =System.Windows.Visibility.Collapsed;

            this.DataContext = _VM;
            //界面显示设置
            TangFoodDataGridVisibility();
        }

        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            // Guards against a page event that arrives while _VM is still unassigned.
            if (_VM != null)
                _VM.Refresh(e.CurrentPageIndex);
        }

        //查看订单详情
        private void RadAccSet_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The click is routed from the grid, so only clicks that came from a Hyperlink open
            // the dialog; other clicks are ignored.
            if (e.OriginalSource is Hyperlink)
            {
                // The dialog gets the selected row and the current dining-type value. ShowDialog
                // blocks until it closes, and the refresh that follows reloads page 1 so any
                // changes made in the dialog are shown.
                var detailView = new ConfirmOrderDetailView(_VM.SelectReserveItem,_VM.SelectWxDiningTypeItem.Value);
                detailView.Owner = System.Windows.Application.Current.MainWindow;
                detailView.ShowDialog();
                //刷新列表
                _VM.Refresh(1);
            }
        }

        //用餐类型选择器
        private void DingTypeListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //跳过初始化的状态
            if (e.RemovedItems.Count > 0)
            {
                //界面显示设置
                TangFoodDataGridVisibility();
                //刷新列表
                _VM.Refresh(1);
            }
        }

        //-------------顶部查询进去，界面样式显示设置-------------
        private void TangFoodDataGridVisibility()
        {
            //在店用餐
            if (_VM.SelectWxDiningTypeItem.Value == 1)
            {
                // Value 1 (dine-in) shows the dine-in filter, grid columns 1 and 4 and the
                // table-number fields, and hides columns 5 to 8. The indices follow the column
                // order declared in the XAML.
                TangFoodName.Visibility = System.Windows.Visibility.Visible;
                TakeOutFoodName.Visibility = System.Windows.Visibility.Collapsed;
                this.dataGrid.Columns[5].Visibility = System.Windows.Visibility.Collapsed;
                this.dataGrid.Columns[6].Visibility = System.Windows.Visibility.Collapsed;
                this.dataGrid.Columns[7].Visibility = System.Windows.Visibility.Collapsed;
                this.dataGrid.Columns[8].Visibility = System.Windows.Visibility.Collapsed;
                this.dataGrid.Columns[1].Visibility = System.Windows.Visibility.Visible;
                this.dataGrid.Columns[4].Visibility = System.Windows.Visibility.Visible;
                lbl_tablenum.Visibility = System.Windows.Visibility.Visible;
                tb_tablenum.Visibility = System.Windows.Visibility.Visible;
            }
            //外卖
            else if (_VM.SelectWxDiningTypeItem.Value == 2)
            {
                // Value 2 (takeout) is the mirror case: columns 5 to 8 are shown and columns 1, 4
                // and the table-number fields are hidden. Any other value leaves every visibility
                // as it was.
                TangFoodName.Visibility = System.Windows.Visibility.Collapsed;
                TakeOutFoodName.Visibility = System.Windows.Visibility.Visible;
                this.dataGrid.Columns[5].Visibility = System.Windows.Visibility.Visible;
                this.dataGrid.Columns[6].Visibility = System.Windows.Visibility.Visible;
                this.dataGrid.Columns[7].Visibility = System.Windows.Visibility.Visible;
                this.dataGrid.Columns[8].Visibility = System.Windows.Visibility.Visible;
                this.dataGrid.Columns[1].Visibility = System.Windows.Visibility.Collapsed;
                this.dataGrid.Columns[4].Visibility = System.Windows.Visibility.Collapsed;
                lbl_tablenum.Visibility = System.Windows.Visibility.Collapsed;
                tb_tablenum.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        //点餐方式
        private void TangFoodListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the list is refreshed here; the column layout depends on the dining type alone.
            if (e.RemovedItems.Count > 0)//跳过初始化的状态
            {
                _VM.Refresh(1);
            }
        }

        private void TakeOutFoodListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //跳过初始化的状态
            if (e.RemovedItems.Count > 0)
            {
                _VM.Refresh(1);
            }
        }

        //查询按钮
        private void BtnQuery_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            //刷新列表
            _VM.Refresh(1);
        }
    }
}
