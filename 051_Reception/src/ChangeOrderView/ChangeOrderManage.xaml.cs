/*
 * A list view of change orders backed by a ChangeOrderManageVm, which is set as the DataContext. A
 * page change or a new choice in the time list runs Search again. The advanced-query button shows
 * or hides the extra filters and changes its label to match. When the filters are hidden, their
 * values are reset.
 */
using System.Linq;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using System.Windows;
using Reception.ViewModel;
using Common.Control;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;

namespace Reception.ChangeOrderView
{
    /// <summary>
    /// 异动管理
    /// </summary>
    public partial class ChangeOrderManage : UserControl
    {
        private ViewModel.ChangeOrderManageVm _VM;

        /// <summary>
        /// 异动管理
        /// </summary>
        public ChangeOrderManage()
        {

            InitializeComponent();
            _VM = new ViewModel.ChangeOrderManageVm();
            DataContext = _VM;

        }
        /// <summary>
        ///翻页函数
        /// </summary>
        private void dataPager1_PageChanged(object sender, Common.Control.PageChangedEventArgs e)
        {
            // Falls back to DataContext if the field is null, then searches on the page the pager
            // reports.
            if (_VM == null)
            {
                _VM = this.DataContext as ChangeOrderManageVm;
            }
            if (_VM != null)
            {
                _VM.Search(e.CurrentPageIndex, Common.Constants.Pagesize);
            }
        }

        /// <summary>
        /// 高级查询操作 
        /// </summary>
        private void BtnHQuery_Click(object sender, RoutedEventArgs e)
        {
            if (_VM == null)
            {
                _VM = this.DataContext as ChangeOrderManageVm;
            }
            if (_VM != null)
            {
                _VM.IsChangeOrder = !_VM.IsChangeOrder;
            }
            if (_VM != null)
            {
                // The label shows "更多<<" while the advanced filters are shown and "更多>>" while
                // they are hidden.
                _VM.IsRemark = _VM.IsChangeOrder ? "更多<<" : "更多>>";
            }
            if (_VM != null)
            {
                // On collapse, the user filter goes back to the first entry of UserList and
                // CheckInName is cleared, so hidden filters do not narrow the next search.
                // UserList must not be empty here, because First throws on an empty sequence.
                if (_VM.IsChangeOrder == false)
                {
                    _VM.SelectUserItem = _VM.UserList.First();
                    _VM.CheckInName = null;
                }
            }
        }

        /// <summary>
        /// 时间列表的选择
        /// </summary>
        private void RadTimeList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An empty RemovedItems means nothing was selected before, such as the first
            // selection. Only a change from an earlier choice starts a search.
            if (e.RemovedItems.Count == 0)
            {
                return;
            }
            if (_VM != null)
            {
                // The search starts from Common.Constants.PageIndex, not from the pager's current
                // page.
                _VM.Search(Common.Constants.PageIndex, Common.Constants.Pagesize);
            }
        }
    }
}
