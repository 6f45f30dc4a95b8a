/*
 * Code-behind for a breakfast voucher list that sends user actions to a BreakfastManagementVM,
 * which the constructor creates and sets as DataContext. Paging and the type and date filters run
 * BreakfastSearch, and the "more" button shows or hides the extra criteria. Row buttons look up
 * their voucher through GetTUBreak, which also selects that row in _breakLst, and then pass it to
 * the view model to void, edit or reprint it. When _breakVM is null, the paging and "more"
 * handlers try DataContext, while the row buttons just return.
 */
using System.Windows.Controls;
using CheckIn.ViewModel;
using Common;
using System.Windows;
using Telerik.Windows.Controls;

namespace CheckIn.View
{
    public partial class BreakfastManagement : UserControl
    {
        private BreakfastManagementVM _breakVM;

        public BreakfastManagement()
        {
            InitializeComponent();
            _breakVM = new BreakfastManagementVM();
            DataContext = _breakVM;
        }

        /// <summary>
        /// 分页重绑数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataPager1_PageChanged(object sender, Common.Control.PageChangedEventArgs e)
        {
            if (null == _breakVM)
            {
                _breakVM = DataContext as BreakfastManagementVM;
            }
            if (null != _breakVM)
            {
                // Passes the view model's current _SearchType so that paging keeps the search mode
                // of the query that filled the list.
                _breakVM.BreakfastSearch(e.CurrentPageIndex, Constants.Pagesize, _breakVM._SearchType);
            }
        }

        private void BtnHQuery_Click(object sender, RoutedEventArgs e)
        {
            if (null == _breakVM)
            {
                _breakVM = DataContext as BreakfastManagementVM;
            }
            if (null != _breakVM)
            {
                // Each click flips the expanded state of the extra criteria.
                _breakVM.IsBreakfast = !_breakVM.IsBreakfast;
            }

            if (null != _breakVM)
            {
                // The label shows "<<" while the extra criteria are expanded and ">>" while they
                // are collapsed.
                _breakVM.IsRemark = _breakVM.IsBreakfast ? "更多<<" : "更多>>";
            }

            // Collapsing clears the begin time, end time and room number, so hidden values are not
            // left in the view model.
            if (null != _breakVM && !_breakVM.IsBreakfast)
            {
                _breakVM.BeginTime = null;
                _breakVM.EndTime = null;
                _breakVM.Roomno = null;
            }

        }

        /// <summary>
        /// 类型查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TypeList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An initial selection has no removed items, so this skips the search when a first
            // value is only being set rather than changed by the user.
            if (e.RemovedItems.Count == 0)
            {
                return;
            }

            if (null != _breakVM)
            {
                // A filter change sets _SearchType to false and queries from Constants.PageIndex
                // instead of the current page.
                _breakVM._SearchType = false;
                _breakVM.BreakfastSearch(Constants.PageIndex, Constants.Pagesize, false);
            }
        }
        /// <summary>
        /// 日期范围查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimeList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count == 0)
            {
                return;
            }

            if (null != _breakVM)
            {
                // Same reset as the type filter: _SearchType goes to false and the query restarts
                // at Constants.PageIndex.
                _breakVM._SearchType = false;
                _breakVM.BreakfastSearch(Constants.PageIndex, Constants.Pagesize, false);
            }
        }

        /// <summary>
        /// 作废
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Abandon_Click(object sender, RoutedEventArgs e)
        {
            if (null == _breakVM)
            {
                return;
            }
            // GetTUBreak also selects the voucher's row before it is voided.
            var item = GetTUBreak(sender);
            _breakVM.Abandon(item);
        }

        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Edit_Click(object sender, RoutedEventArgs e)
        {
            if (null == _breakVM)
            {
                return;
            }
            var item = GetTUBreak(sender);
            _breakVM.ExecEdit(item);
        }

        /// <summary>
        /// 重打
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Print_Click(object sender, RoutedEventArgs e)
        {
            if (null == _breakVM)
            {
                return;
            }
            var item = GetTUBreak(sender);
            _breakVM.ExecPrint(item);
        }

        private MELREVIO.Server.Models.User.TUBreakfastVoucher GetTUBreak(object obj)
        {
            // The voucher is the DataContext of the clicked row button; if that DataContext is not
            // a TUBreakfastVoucher, btn is null, the selection is cleared and null is returned to
            // the caller.
            var btn = (obj as RadButton).DataContext as MELREVIO.Server.Models.User.TUBreakfastVoucher;
            _breakLst.SelectedItem = btn;
            return btn;
        }
    }
}
