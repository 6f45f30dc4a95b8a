/*
 * Paged grid selector whose view model is built from the GuestState, which also sets the grid's
 * selection mode. A page change asks the view model to reload that page with Constants.Pagesize
 * rows. Each selection change copies all selected rows into the view model's SelectCustomer.
 */
using System.Windows;
using System.Windows.Controls;
using Common.CommonViewModel;
using Model.HotelModels;
using Common.Control;
using MELREVIO.Server.NewModel.Hotel;
using Model.UserModels;
using MELREVIO.Server.Models.Hotel;

namespace Common.CommonView
{
    /// <summary>
    /// SelectHY.xaml 的交互逻辑
    /// </summary>
    public partial class SelectHY
    {
        private SelectHYVm _vm;

        public SelectHY(GuestState guestState)
        {
            InitializeComponent();
            _vm = new SelectHYVm(guestState);
            DataContext = _vm;
            HYGrid.SelectionMode = guestState.SelectionMode;
        }

        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            // The constructor sets _vm, so this fallback matters only if it was cleared. A
            // DataContext of another type makes paging do nothing.
            if (_vm == null)
            {
                _vm = DataContext as SelectHYVm;
            }
            if (_vm != null)
            {
                _vm.Refresh(e.CurrentPageIndex, Constants.Pagesize);
            }
        }

        /// <summary>
        /// 补写：首次提交缺少表格选中行到视图模型的传递，按调用方（确定 ConfirmCommand 把 SelectCustomer 经 "SelectedCustomer"
        /// 交给选择窗口）写出：表格选中的行（单选或多选，按 GuestState.SelectionMode）即视图模型的 SelectCustomer
        /// </summary>
        private void HYGrid_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            if (_vm != null)
            {
                // A new collection is built each time, so it holds the whole current selection
                // rather than just the change. Cast throws if a selected row is not a
                // CheckInCustomer.
                _vm.SelectCustomer = new System.Collections.ObjectModel.ObservableCollection<Model.UserModels.CheckInCustomer>(
                    System.Linq.Enumerable.Cast<Model.UserModels.CheckInCustomer>(HYGrid.SelectedItems));
            }
        }
    }
}
