/*
 * Code-behind for the warehouse-entry list, built on an EnterWarehouseViewVM DataContext. Add,
 * edit and detail open AddEnterWarehouse with a model and a numeric mode: 1 for new, 2 for edit, 3
 * for detail. Stop and delete are passed on to the VM, which acts on its own current state. Print
 * is passed on with the clicked row. After adding the list returns to page 1, after editing it
 * reloads the VM's current page, and after viewing detail it does not reload.
 */
using ALMERO.StockManage.ChildWindow;
using ALMERO.StockManage.ViewModel;
using StockModels.ModelSet;
using StockModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace ALMERO.StockManage.View
{
    /// <summary>
    /// EnterWarehouseView.xaml 的交互逻辑
    /// </summary>
    public partial class EnterWarehouseView : UserControl
    {
        private EnterWarehouseViewVM _vm;
       
        public EnterWarehouseView()
        {
            InitializeComponent();
            _vm = new EnterWarehouseViewVM();
            this.DataContext = _vm;
        } 
      
       

        private void Add_Click(object sender, RoutedEventArgs e)
        {
            // A new entry starts with state 0 and the current time as its entry time.
            YWEnterWarehouseModel model = new YWEnterWarehouseModel()
            {              
                InWarehouseState = 0,
                InWarehouseTime = System.DateTime.Now
            };
            AddEnterWarehouse add = new AddEnterWarehouse(model, 1);
            add.ShowDialog();
            // This reloads page 1 whether or not anything was saved.
            _vm.Refresh(1);
        }

        private void pageRefresh(object sender, MELREVIO.Controls.CustomControls.PageRefreshEventArgs e)
        {
           
        }       
        private void TypeSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                _vm.Refresh(1);
            }
        }

        private void pageChanged(object sender, MELREVIO.Controls.CustomControls.PageChangedEventArgs e)
        {
            _vm.Refresh(e.CurrentPageIndex);
        }

        private void RadDetail_Click(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource is Hyperlink)
            {
                // This uses the VM's selected item instead of the button's row, so it depends on
                // the selection following the click.
                AddEnterWarehouse a = new AddEnterWarehouse(_vm.YWEnterWarehouseModelItem, 3);
                a.ShowDialog();
            }
        }
        #region Event Handler

        public void BtnStop_Click(object sender, RoutedEventArgs e)
        {
            // If the constructor's instance is missing, this falls back to whatever VM the
            // DataContext holds.
            if (_vm==null)
                 _vm = this.DataContext as EnterWarehouseViewVM;
            if (!(sender is Button)) return;
            if (_vm != null)
                _vm.ExcuteStopCommand();
        }

        private void Edit_OnClick(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            if (btn == null) return;
            // A button inside a list row inherits that row's item as its DataContext, which is how
            // the clicked entry is found.
            var model = btn.DataContext as YWEnterWarehouseModel;
            if (model == null) return;
            AddEnterWarehouse add = new AddEnterWarehouse(model, 2);
            add.ShowDialog();
            // This stays on the page being viewed instead of jumping back to the first page.
            _vm.Refresh(_vm.pageIndex);
        }

        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
                _vm = this.DataContext as EnterWarehouseViewVM;
            if (!(sender is Button)) return;
            if (_vm != null)
                _vm.DeleteEnterWarhouseByID();
        }

        private void BtnPrint_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            if (btn == null) return;
            var model = btn.DataContext as YWEnterWarehouseModel;
            if (model == null) return;
            _vm.RePrint(model);
        }

        #endregion
    }
}
