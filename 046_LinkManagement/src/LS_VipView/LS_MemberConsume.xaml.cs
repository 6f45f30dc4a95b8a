/*
 * Code-behind for the member consumption statistics view. It keeps an LS_MemberConsumeViewModel as
 * DataContext and forwards UI events to it. The "more" toggle shows or hides extra filters, and
 * hiding them also resets those filters. The pager sends page changes to SearchPage. Selecting the
 * first tab loads accounts for that tab's member, and changing the rake-back date selection reruns
 * the search.
 */
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Server.Models.User;
using LinkManagement.ViewModel;

using Common.Control;
using Model.Member;
using Common;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace LinkManagement.LS_VipView
{
    /// <summary>
    ///  会员消费统计
    /// </summary>
    public partial class LS_MemberConsume : UserControl
    {
        /// <summary>
        /// Cached view model; handlers re-read it from DataContext before use.
        /// </summary>
        LS_MemberConsumeViewModel _memberConsumeViewModel;
        public LS_MemberConsume()
        {
            this.InitializeComponent();
            this._memberConsumeViewModel = new LS_MemberConsumeViewModel();
            this.DataContext = _memberConsumeViewModel;
        }
        /// <summary>
        /// 点击【更多】执行
        /// 展开，合拢
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MoreButtonBase(object sender, RoutedEventArgs e)
        {
            // Collapsing clears every extra filter so hidden criteria no longer affect searches;
            // the member type returns to the first entry, so TuMemberTypeObc must be non-empty.
            if (this.MorePanel.Visibility == Visibility.Visible)
            {
                this.MorePanel.Visibility = Visibility.Collapsed;
                this.MoreButton.Content = "更多>>";
                _memberConsumeViewModel = this.DataContext as LS_MemberConsumeViewModel;
                if (_memberConsumeViewModel!=null)
                {
                    _memberConsumeViewModel.BeginDate = null;
                    _memberConsumeViewModel.EndDate = null;
                    _memberConsumeViewModel.CardNo = null;
                    _memberConsumeViewModel.Name = null;
                    _memberConsumeViewModel.HotelName = null;
                    _memberConsumeViewModel.TuMemberType = _memberConsumeViewModel.TuMemberTypeObc[0];
                }

            }
            else
            {
                // Expanding only shows the panel; filter values are left untouched.
                this.MorePanel.Visibility = Visibility.Visible;
                this.MoreButton.Content = "更多<<";
            }
        }
        private void MoreButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 选项卡改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadTabControl1_OnSelectionChanged(object sender, RadSelectionChangedEventArgs e)
        {
            var tabControl = sender as RadTabControl;
            if (tabControl == null)
            {
                return;
            }
            // The member comes from the tab control's own DataContext and is null if that is not a
            // MemberConsumer.
            var member = tabControl.DataContext as MemberConsumer;
            // Accounts are fetched only when the first tab becomes selected.
            if (tabControl.SelectedIndex == 0)
            {
                _memberConsumeViewModel = this.DataContext as LS_MemberConsumeViewModel;
                if (_memberConsumeViewModel != null)
                {
                    _memberConsumeViewModel.GetAccounts(member);
                }
            }
        }

        /// <summary>
        /// [查询]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 分页事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            // Fetches the view model lazily in case this handler fires before any other handler
            // has set it.
            if (_memberConsumeViewModel == null)
            {
                _memberConsumeViewModel = this.DataContext as LS_MemberConsumeViewModel;
            }
            if (_memberConsumeViewModel != null)
            {
                _memberConsumeViewModel.SearchPage(e.CurrentPageIndex, Constants.Pagesize);
            }
        }

        private void RadList_RakeBackDateList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // With no removed items the change is an initial selection rather than a switch, so no
            // search runs.
            if(e.RemovedItems.Count==0)
            {
                return;
            }
            if (_memberConsumeViewModel != null)
            {
                _memberConsumeViewModel.ExcuteSearchCommand();
            }

        }

     

 
        
       
    }
}
