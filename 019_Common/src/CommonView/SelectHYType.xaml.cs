/*
 * Grid selector without paging. The caller's flag goes to the view model, and the given selection
 * mode goes to the grid. Every selection change copies all selected rows into the view model's
 * SelectCustomer as CheckInCustomer items.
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
    /// SelectHYType.xaml 的交互逻辑
    /// </summary>
    public partial class SelectHYType
    {
        private SelectHYTypeVm _vm;

        public SelectHYType(SelectionMode SelectionMode, bool flag)
        {
            InitializeComponent();
            _vm = new SelectHYTypeVm(flag);
            DataContext = _vm;
            HYTypeGrid.SelectionMode = SelectionMode;
        }

        /// <summary>
        /// 补写：首次提交缺少表格选中行到视图模型的传递，按调用方（确定 ConfirmCommand 把 SelectCustomer 经 "SelectedCustomer"
        /// 交给选择窗口）写出：表格选中的行（单选或多选，按 GuestState.SelectionMode）即视图模型的 SelectCustomer
        /// </summary>
        private void HYTypeGrid_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            if (_vm != null)
            {
                // Replaces the collection on each change. Cast throws on any selected row that is
                // not a CheckInCustomer.
                _vm.SelectCustomer = new System.Collections.ObjectModel.ObservableCollection<Model.UserModels.CheckInCustomer>(
                    System.Linq.Enumerable.Cast<Model.UserModels.CheckInCustomer>(HYTypeGrid.SelectedItems));
            }
        }
    }
}
