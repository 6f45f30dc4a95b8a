/*
 * Dialog for changing a team name. It builds a SelectTeamViewModel from the given team code and
 * binds it, and both searching and paging reload through its Refresh method. The confirm button
 * sets the view model's State to 0 and the exit button sets it to 1, each before closing, so State
 * records which button closed the window.
 */
using System.Windows;
using Telerik.Windows.Controls;
using RoomManager.ViewModel;

namespace RoomManager.ChildWindow
{
    /// <summary>
    /// 修改团队名称窗体
    /// </summary>
    public partial class SelectTeam
    {
        /// <summary>
        /// 后台逻辑入口ViewModel
        /// </summary>
        public SelectTeamViewModel _vm = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="relacode">团号</param>
        public SelectTeam(string relacode)
        {
            InitializeComponent();
            _vm = new SelectTeamViewModel(relacode);
            Owner = Application.Current.MainWindow;
            this.DataContext = _vm;
        }
        /// <summary>
        /// 查询
        /// </summary>
        private void dataPager1_PageChanged(object sender, Common.Control.PageChangedEventArgs e)
        {
            // If _vm has not been set yet, it falls back to the DataContext so an early page event
            // can still refresh.
            if (_vm == null)
            {
                _vm = DataContext as SelectTeamViewModel;
            }
            if (_vm != null)
            {
                // Loads the requested page using the shared page size constant.
                _vm.Refresh(e.CurrentPageIndex, Common.Constants.Pagesize);
            }

        }
        /// <summary>
        /// 确定按钮(执行修改团队名称操作)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // State is set before Close so that code reading the view model after the dialog
            // closes sees the choice.
            this._vm.State = 0;
            this.Close();
        }
        /// <summary>
        /// 退出按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click_1(object sender, RoutedEventArgs e)
        {
            this._vm.State = 1;
            this.Close();
        }

        private void btn_search_Click(object sender, RoutedEventArgs e)
        {
            // A new search always starts from the default page index constant rather than the
            // current page.
            _vm.Refresh(Common.Constants.PageIndex, Common.Constants.Pagesize);
        }


    }
}
