/*
 * Drives the member point activity screen around a MemberPointActivityVM that the constructor
 * creates and sets as DataContext. The filter button flips the view model's IsQueryEvent flag and
 * updates the button caption. When the panel closes, it also wipes the time and name filters. The
 * pager reloads the activity list for the selected page.
 */
namespace MemberManagement.View
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using Common;
    using Common.Control;
    using Common.Event;

    using MELREVIO.Client.Services.ServiceConnect;
    using MELREVIO.Server.Models.User;
    using MELREVIO.Server.Models.Utils;

    using MemberManagement.ViewModel;

    using Model.Member;

    /// <summary>
    /// MemberPointActivity.xaml 的交互逻辑
    /// </summary>
    public partial class MemberPointActivity
    {
        MemberPointActivityVM _vm;
        public MemberPointActivity()
        {
            this.InitializeComponent();
            this._vm = new MemberPointActivityVM();
            this.DataContext = this._vm;
        }

        #region 点击条件筛选
        /// <summary>
        /// 点击条件筛选
        /// </summary>
        /// <param name="sender">
        /// </param>
        /// <param name="e">
        /// </param>
        private void BtnHQuery_Click(object sender, RoutedEventArgs e)
        {
            if (this._vm == null)
            {
                this._vm = this.DataContext as MemberPointActivityVM;
            }

            if (this._vm != null)
            {
                // Each click flips the flag. When it ends up off, BeginTime, EndTime and EventName
                // are cleared so the closed panel leaves no active criteria, and IsRemark shows
                // "更多>>" instead of "更多<<".
                this._vm.IsQueryEvent = !this._vm.IsQueryEvent;
            }

            if (this._vm != null)
            {
                this._vm.IsRemark = this._vm.IsQueryEvent ? "更多<<" : "更多>>";
            }

            if (this._vm != null && !this._vm.IsQueryEvent)
            {
                this._vm.BeginTime = null;
                this._vm.EndTime = null;
                this._vm.EventName = null;
            }
        }

        private void btn_search_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return) return;
            if (this._vm == null)
            {
                this._vm = this.DataContext as MemberPointActivityVM;
            }
        }
        #endregion


        #region 分页事件
        /// <summary>
        /// 分页事件
        /// </summary>
        /// <param name="sender">
        /// </param>
        /// <param name="e">
        /// 事件参数，标识当前页码
        /// </param>
        private void dataPager_PageChanged(object sender, PageChangedEventArgs e)
        {
            if (this._vm == null)
            {
                this._vm = this.DataContext as MemberPointActivityVM;
                return;
            }

            // The view model's tmactivities object is reused as the filter, and a new PageUtil
            // carries the pager's page index and Constants.Pagesize.
            this._vm.GetEventList(this._vm.tmactivities, new PageUtil(1) { PageIndex = e.CurrentPageIndex, Pagesize = Constants.Pagesize });
        }

        #endregion
    }
}
