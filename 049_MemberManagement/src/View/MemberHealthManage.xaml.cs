/*
 * Backs the member health screen. The constructor creates a MemberHealthManageVm as DataContext,
 * and the handlers call its Refresh with a page index and Constants.Pagesize. Pressing Enter in
 * the search box or changing the list selection refreshes from Constants.PageIndex, while the
 * pager refreshes at the chosen page. Adding a record first checks the user's authority and the
 * member type count, then opens a modal editor, and refreshes only if the editor reports a change.
 * Focus on the hobby search box, and the pointer leaving its suggestion list, update the view
 * model's hobby state.
 */
namespace MemberManagement.View
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using Common;
    using Common.Control;
    using Common.Event;
    using Common.Utils;

    using MELREVIO.Client.Services.ServiceConnect;
    using MELREVIO.Server.Models.User;

    using MemberManagement.ChildWindow;
    using MemberManagement.ViewModel;

    /// <summary>
    ///     MemberHealthManage.xaml 的交互逻辑
    /// </summary>
    public partial class MemberHealthManage
    {
        MemberHealthManageVm vm;
        public MemberHealthManage()
        {
            this.InitializeComponent();
            this.vm = new MemberHealthManageVm();
            this.DataContext = this.vm;
        }

        #region 搜索按钮点击事件

        private void RadWatermarkTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Only Enter triggers a search; other keys are ignored, so typing does not query on
            // every keystroke.
            if (e.Key != Key.Return) return;
            if (this.vm == null)
            {
                this.vm = this.DataContext as MemberHealthManageVm;
            }
            this.vm?.Refresh(Constants.PageIndex, Constants.Pagesize);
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
        private void DataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            if (this.vm == null)
            {
                this.vm = this.DataContext as MemberHealthManageVm;
            }

            if (this.vm != null)
            {
                this.vm.Refresh(e.CurrentPageIndex, Constants.Pagesize);
            }
        }
        #endregion

        #region 点击列表时刷新列表
        private void RadListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skipped when nothing was deselected, as on the first selection.
            if (e.RemovedItems.Count == 0) return;
            if (this.vm == null)
            {
                this.vm = this.DataContext as MemberHealthManageVm;
            }

            this.vm?.Refresh(Constants.PageIndex, Constants.Pagesize);
        }

        #endregion

        #region 点击创建按钮事件
        /// <summary>
        /// 点击创建按钮事件
        /// </summary>
        /// <param name="sender">
        /// </param>
        /// <param name="e">
        /// </param>
        private void AddButton_Click(object sender, RoutedEventArgs e)
        {
            if (!User.VerifyAuthority(Constants.TSQX0002)) return;
            var types = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType());
            // Creating a record needs at least two member types from the service. With one or
            // none, the HYTPYENOTNULL message is shown and no editor opens.
            if (types.Count <= 1)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.HYTPYENOTNULL });
                return;
            }

            var addMemberHealthChildWindow = new EditMemberHealth(new MemberHealth(), true) { Owner = Application.Current.MainWindow };
            addMemberHealthChildWindow.ShowDialog();
            // _isRef is read after ShowDialog returns, so the list refreshes from the first page
            // only when the editor flagged a change.
            if (addMemberHealthChildWindow._isRef)
            {
                this.vm = this.DataContext as MemberHealthManageVm;
                this.vm?.Refresh(Constants.PageIndex, Constants.Pagesize);
            }
        }
        #endregion

        private void HobbySearch_GotFocus(object sender, RoutedEventArgs e)
        {
            this.vm.IsHobby = true;
        }

        private void HobbySearch_LostFocus(object sender, RoutedEventArgs e)
        {
            this.vm.IsHobby = false;
        }

        private void itemsControl_MouseLeave(object sender, MouseEventArgs e)
        {
            ListItemTV itemTv;
            // When the pointer leaves the suggestion list, the chosen item's Text becomes the
            // hobby search text and the selection is cleared, so nothing stays selected for the
            // next pick.
            if ((itemTv = itemsControl.SelectedItem as ListItemTV) != null)
            {
                this.vm.HobbySearchText = itemTv.Text;
                itemsControl.SelectedItem = null;
            }
        }
    }
}
