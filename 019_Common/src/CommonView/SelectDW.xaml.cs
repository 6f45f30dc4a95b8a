/*
 * User control that lists a guest's companions in DWGrid, backed by a SelectDWVm built from the
 * guest state and the link flag. A page change reloads the view model with the new page index. A
 * selection change copies the grid's selected rows into the view model's SelectCustomer. The Look
 * button on a row opens that row's photo in a read-only SignatureModeWindow.
 */
using System.Windows;
using System.Windows.Controls;
using Common.CommonViewModel;
using Model.UserModels;
using MELREVIO.Server.NewModel.User;

namespace Common.CommonView
{
    /// <summary>
    /// 查看同行人
    /// </summary>
    public partial class SelectDW : UserControl
    {
        SelectDWVm _vm;

        public SelectDW(GuestState guestState, bool islink)
        {

            InitializeComponent();
            _vm = new SelectDWVm(guestState, islink);
            this.DataContext = _vm;
            // Single or multiple selection follows GuestState, and this decides whether
            // SelectCustomer can hold more than one row.
            this.DWGrid.SelectionMode = guestState.SelectionMode;
        }

        /// <summary>
        /// 用户选择相同页时初始化当前数据表格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataPager1_PageChanged(object sender, Common.Control.PageChangedEventArgs e)
        {
            if (_vm == null)
            {
                // Falls back to the DataContext when the field is not set. If the DataContext is
                // not a SelectDWVm either, the page change is ignored.
                _vm = this.DataContext as SelectDWVm;
            }
            if (_vm != null)
            {
                _vm.Refresh(e.CurrentPageIndex, Constants.Pagesize, this._vm._islink);
            }
        }

        private void Look_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                var model = ((Button)sender).DataContext as Model.UserModels.CheckInCustomer;
                if(model == null)
                {
                    return;
                }
                // Passing isEdit as false hides the add and save buttons, so the photo can only be
                // viewed.
                var win = new CommonView.SignatureModeWindow(false, model.Photo2Unit, model.CustormerName);
                win.Owner = this;
                win.ShowDialog();

            }
        }

        /// <summary>
        /// 补写：首次提交缺少表格选中行到视图模型的传递，按调用方（确定 ConfirmCommand 把 SelectCustomer 经 "SelectedCustomer"
        /// 交给选择窗口）写出：表格选中的行（单选或多选，按 GuestState.SelectionMode）即视图模型的 SelectCustomer
        /// </summary>
        private void DWGrid_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            if (_vm != null)
            {
                // A new collection is built from all selected rows on every change, so clearing
                // the selection yields an empty collection.
                _vm.SelectCustomer = new System.Collections.ObjectModel.ObservableCollection<Model.UserModels.CheckInCustomer>(
                    System.Linq.Enumerable.Cast<Model.UserModels.CheckInCustomer>(DWGrid.SelectedItems));
            }
        }
    }
}
