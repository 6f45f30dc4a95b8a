/*
 * Paged grid selector built from the GuestState, which also supplies the grid's single- or
 * multi-select mode. A page change reloads the view model with Constants.Pagesize rows. Every
 * selection change copies the selected rows into the view model's SelectCustomer.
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
    public partial class SelectZJ
    {
        private SelectZJVm _vm;
        public SelectZJ(GuestState guestState)
        {
            InitializeComponent();
            _vm = new SelectZJVm(guestState);
            DataContext = _vm;
            ZJGrid.SelectionMode = guestState.SelectionMode;
        }

        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            if (_vm == null)
            {
                // Only reached if _vm was cleared. A DataContext that is not a SelectZJVm leaves
                // the page change ignored.
                _vm = DataContext as SelectZJVm;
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
        private void ZJGrid_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            if (_vm != null)
            {
                // Rebuilt from the full selection each time. Cast throws if a row is not a
                // CheckInCustomer.
                _vm.SelectCustomer = new System.Collections.ObjectModel.ObservableCollection<Model.UserModels.CheckInCustomer>(
                    System.Linq.Enumerable.Cast<Model.UserModels.CheckInCustomer>(ZJGrid.SelectedItems));
            }
        }
    }
}
