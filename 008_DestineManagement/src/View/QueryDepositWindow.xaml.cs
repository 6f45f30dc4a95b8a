/*
 * Hosts a deposit query view whose QueryDepositVM, created in the constructor, serves as its data
 * context and receives the control's events. A pager change re-runs the search at the reported
 * page. The more button toggles the extra query fields and clears them on collapse. A list
 * selection change clears the time range and searches again from page 1.
 */
using DestineManagement.ViewModel;
using Telerik.Windows.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace DestineManagement.View
{
    /// <summary>
    /// QueryDepositWindow.xaml 的交互逻辑
    /// </summary>
    public partial class QueryDepositWindow : UserControl
    {
        /// <summary>
        /// Assigned in the constructor; BtnHQuery_Click falls back to reading DataContext if it is
        /// still null.
        /// </summary>
        private QueryDepositVM _VM=null;
        public QueryDepositWindow()
        {
            InitializeComponent();
            _VM = new QueryDepositVM();
            this.DataContext = _VM;
        }

        private void dataPager1_PageChanged(object sender, Common.Control.PageChangedEventArgs e)
        {
            _VM.Search(e.CurrentPageIndex);
        }
        private void BtnHQuery_Click(object sender, RoutedEventArgs e)
        {
            if (_VM == null)
            {
                _VM = this.DataContext as QueryDepositVM;
            }
            if (_VM != null)
            {
                // The label set on the next step and the clearing below both depend on this
                // already flipped value.
                _VM.IsMoreShow = !_VM.IsMoreShow;
            }

            if (_VM != null) _VM.IsRemark = _VM.IsMoreShow ? "更多<<" : "更多>>";//判断标识 

            if (_VM != null && !_VM.IsMoreShow)
            {
                //当查询条件折叠时，赋空
                _VM.BatchNo = null;
                _VM.Tel = null;
                _VM.People = null;
            }
        }

        private void RadList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Nothing removed means no earlier selection was replaced, as on the first selection,
            // so no reset or search happens then.
            if (e.RemovedItems.Count == 0)
                return;

            if (_VM != null)
            {
                // The time range is dropped before searching so the new list choice is not
                // combined with earlier dates, and paging restarts at 1.
                _VM.EndTime = null;
                _VM.StartTime = null;
                _VM.Search(1);
            }      
        }
    }
}
