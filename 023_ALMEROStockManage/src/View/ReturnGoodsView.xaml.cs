/*
 * Code-behind for the return-goods list: the constructor makes a ReturnGoodsVM the DataContext,
 * and each handler asks it to Refresh a page. Adding opens the AddAllReturnGoods dialog in mode 0
 * with no number, and it reloads only when the dialog's result is true, after first moving EndTime
 * to the current time. A hyperlink in a row reopens the same dialog in mode 1 with the
 * ReturnGoodsNo of YWReturnGoodsItem. Cycle changes and Enter in the search box restart at page 1,
 * while the pager reloads the page it reports.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using ALMERO.StockManage.ViewModel;
using MELREVIO.Controls.CustomControls;
using ALMERO.StockManage.Model;
using System.Windows.Controls.Primitives;

namespace ALMERO.StockManage.View
{
    /// <summary>
    /// ReturnGoodsView.xaml 的交互逻辑
    /// </summary>
    public partial class ReturnGoodsView : UserControl
    {
        private ReturnGoodsVM _vm;

        public ReturnGoodsView()
        {
            InitializeComponent();
            _vm = new ReturnGoodsVM();
            DataContext = _vm;
        }

        private void Add_Click(object sender, RoutedEventArgs e)
        {
            var vm = new ChildWindow.AddAllReturnGoods(null, 0);
            vm.ShowDialog();
            if (vm.result == true)
            {
                // EndTime is set before Refresh so that the reload reads the updated value.
                _vm.EndTime = DateTime.Now;
                _vm.Refresh(StockConstants.PageIndex);
            }
        }

        private void ListBox_SelectionChanged(object sender, RoutedEventArgs e)
        {           
            var arg = e as SelectionChangedEventArgs;
            // An empty RemovedItems means nothing was deselected, as with a first selection when
            // the list loads. That event is ignored instead of triggering a reload.
            if (arg == null || arg.RemovedItems.Count <= 0) return;
            var name = (sender as ListBox).SelectedItem as ALMERO.StockManage.Model.Cycle;
            _vm.Refresh(1);
        }

        private void btn_search_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return)
            {
                return;
            }            
            if (_vm == null)
            {
                _vm = this.DataContext as ReturnGoodsVM;
            }            
            if(_vm !=null)
            {
                _vm.Refresh(1);
            }
        }

        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            _vm.Refresh(e.CurrentPageIndex);
        }       

        private void RadAccSet_Click(object sender, RoutedEventArgs e)
        {
            // The click can come from anywhere inside the element. Only clicks whose original
            // source is a Hyperlink open the dialog, and the number is read from
            // YWReturnGoodsItem.
            if (e.OriginalSource is Hyperlink)
            {
                var reason = _vm.YWReturnGoodsItem.ReturnGoodsNo;
                var vm = new ChildWindow.AddAllReturnGoods(reason, 1);
                vm.ShowDialog();
            }
        }

        private void pageRefresh(object sender, PageRefreshEventArgs e)
        {
        }
    }
}
