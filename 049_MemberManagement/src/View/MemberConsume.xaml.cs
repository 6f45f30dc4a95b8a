/*
 * Backs the member consumption screen. The constructor creates a MemberConsumeViewModel and makes
 * it the DataContext, and the handlers pass UI events on to it. One toggle shows or hides the
 * extra filter panel and resets those filters when it hides the panel. Selecting the first tab
 * loads accounts for the tab's member, and paging or changing the list selection runs the search
 * again. Most handlers read the view model from DataContext again before using it, so they follow
 * a replaced DataContext.
 */
namespace MemberManagement.View
{
    using System.Windows;
    using System.Windows.Controls;

    using Common.Control;

    using MemberManagement.ViewModel;

    using Model.Member;

    /// <summary>
    /// MemberConsume.xaml 的交互逻辑
    /// </summary>
    public partial class MemberConsume : UserControl
    {
        MemberConsumeViewModel memberConsumeViewModel;
        public MemberConsume()
        {
            this.InitializeComponent();
            this.memberConsumeViewModel = new MemberConsumeViewModel();
            this.DataContext = this.memberConsumeViewModel;
        }

        #region 展开更多条件

        /// <summary>
        /// Collapsing the panel also clears its date, card number and name filters and resets the
        /// member type to the first entry, so hidden criteria no longer narrow the search.
        /// TuMemberTypeObc must hold at least one entry, because index 0 is read.
        /// </summary>
        private void MoreButtonBase(object sender, RoutedEventArgs e)
        {
            if (this.MorePanel.Visibility == Visibility.Visible)
            {
                this.MorePanel.Visibility = Visibility.Hidden;
                this.MoreButton.Content = "更多>>";
                this.memberConsumeViewModel = this.DataContext as MemberConsumeViewModel;

                if (this.memberConsumeViewModel != null)
                {
                    this.memberConsumeViewModel.BeginDate = null;
                    this.memberConsumeViewModel.EndDate = null;
                    this.memberConsumeViewModel.CardNo = null;
                    this.memberConsumeViewModel.Name = null;
                    this.memberConsumeViewModel.TuMemberType = this.memberConsumeViewModel.TuMemberTypeObc[0];
                }
            }
            else
            {
                this.MorePanel.Visibility = Visibility.Visible;
                this.MoreButton.Content = "更多<<";
            }
        }
        #endregion


        #region Control 事件
        private void MoreButtonBaseClick(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// 类型选择按钮改变后
        /// </summary>
        /// <param name="sender">
        /// 事件发送者
        /// </param>
        /// <param name="e">
        /// 事件参数
        /// </param>
        private void RadTabControl1_OnSelectionChanged(object sender, Telerik.Windows.Controls.RadSelectionChangedEventArgs e)
        {
            var control = sender as Telerik.Windows.Controls.RadTabControl;
            if (control == null) return;
            // The member comes from the tab control's own DataContext, not the view's, and is null
            // when that is not a MemberConsumer. Only selecting index 0 loads accounts.
            var dataContext = control.DataContext as MemberConsumer;
            var selectionIndex = control.SelectedIndex;
            if (selectionIndex == 0)
            {
                this.memberConsumeViewModel = this.DataContext as MemberConsumeViewModel;
                if (this.memberConsumeViewModel != null)
                {
                    this.memberConsumeViewModel.GetAccounts(dataContext);
                }
            }
        }

        /// <summary>
        /// 搜索按钮点击事件
        /// </summary>
        /// <param name="sender">
        /// 事件发送者
        /// </param>
        /// <param name="e">
        /// 事件参数
        /// </param>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {

        }

        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            if (this.memberConsumeViewModel == null)
            {
                this.memberConsumeViewModel = this.DataContext as MemberConsumeViewModel;
            }

            if (this.memberConsumeViewModel != null)
            {
                // Passes the pager's new page index together with the shared Constants.Pagesize.
                this.memberConsumeViewModel.SearchPage(e.CurrentPageIndex, Common.Constants.Pagesize);
            }
        }

        #endregion

        private void RadList_RakeBackDateList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An empty RemovedItems means nothing was deselected, as on the first selection. Only
            // a change away from an existing item runs the search again.
            if (e.RemovedItems.Count == 0) return;
            if (this.memberConsumeViewModel != null)
            {
                this.memberConsumeViewModel.ExcuteSearchCommand();
            }
        }
    }
}
