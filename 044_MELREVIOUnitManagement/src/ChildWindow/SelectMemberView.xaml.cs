/*
 * Member picker backed by SelectMemberVM and a paged list. Save needs a selected member before it
 * sets Result, so a true Result means _vm.SelectMemberItem is set. Cancel closes with Result
 * false. Page changes from the pager reload the list through _vm.Refresh.
 */
using MELREVIO.Server.Models.Hotel;
using MELREVIO.UnitManagement.ServerConnect;
using MELREVIO.UnitManagement.ViewModel;
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using GalaSoft.MvvmLight.Messaging;

namespace MELREVIO.UnitManagement.ChildWindow
{
    /// <summary>
    /// SelectMemberView.xaml 的交互逻辑
    /// </summary>
    public partial class SelectMemberView : MetroWindow
    {
        public SelectMemberVM _vm;

        public bool Result;

        public SelectMemberView()
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            _vm = new SelectMemberVM();
            this.DataContext = _vm;
        }
        /// <summary>
        /// 取消事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 保存事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Save_Click(object sender, RoutedEventArgs e)
        {
            // With no member selected, a warning is shown and the window stays open.
            if (_vm.SelectMemberItem == null)
            {
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("请选择会员！");
                return;
            }
            this.Result = true;
            this.Close();
        }

        void pageChanged(object sender, PageChangedEventArgs e)
        {
            // The pager's new current index goes straight to Refresh, so the view model loads that
            // page.
            _vm.Refresh(e.CurrentPageIndex);
        }

    }
}
