/*
 * Code-behind for a query view that creates its own view model, sets it as the data context and
 * forwards UI events to it. The "more" button toggles extra options and their caption, while
 * paging and list selection changes re-run the view model's search.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Reception.ViewModel;

namespace Reception.AccountsProcessView
{
    /// <summary>
    /// QueryPreAuthorizationWindow.xaml 的交互逻辑
    /// </summary>
    public partial class QueryPreAuthorizationWindow : UserControl
    {
        QueryPreAuthorizationVM _VM;

        public QueryPreAuthorizationWindow()
        {
            InitializeComponent();
            this._VM = new QueryPreAuthorizationVM();
            this.DataContext = this._VM;
        }

        private void btn_search_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void BtnHQuery_Click(object sender, RoutedEventArgs e)
        {
            // Falls back to the data context's view model if the field is unset; the cast yields
            // null for any other context type, so both later steps are guarded.
            if (_VM == null)
                this._VM = this.DataContext as QueryPreAuthorizationVM;

            if (_VM != null)
                _VM.IsMoreShow = !_VM.IsMoreShow;

            // The caption follows the flag just toggled: true shows "更多<<", false shows "更多>>".
            if (_VM != null)
                _VM.IsRemark = _VM.IsMoreShow ? "更多<<" : "更多>>";
        }

        #region DataPager 数据分页事件
        //数据分页事件
        private void dataPager1_PageChanged(object sender, Common.Control.PageChangedEventArgs e)
        {
            // Re-runs the search for the page index the pager reports.
            _VM.Search(e.CurrentPageIndex);
        }
        #endregion

        private void RadList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // A selection change with nothing removed is ignored, so only switching from one item
            // to another clears the time range and searches from page 1.
            if (e.RemovedItems.Count == 0)
            {
                return;
            }
            if (_VM != null)
            {
                _VM.EndTime = null;
                _VM.StartTime = null;
                _VM.Search(1);
            }
        }
    }
}
