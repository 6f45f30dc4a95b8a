/*
 * A modal room picker whose view model supplies the paged list; Save requires _vm.SelectOrder to
 * be set before it marks Result true and closes.
 */
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.Food;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;


namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// SelectRoom.xaml 的交互逻辑
    /// </summary>
    public partial class SelectRoom : MetroWindow
    {

        public SelectRoomVM _vm;

        /// <summary>
        /// False by default and after Cancel; it becomes true only once Save has found a selection.
        /// </summary>
        public bool Result;

        public SelectRoom()
        {
            InitializeComponent();
            _vm = new SelectRoomVM();
            this.DataContext = _vm;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }


        private void Save_Click(object sender, RoutedEventArgs e)
        {
            if(_vm.SelectOrder==null)
            {
                NotificationShow.ShowWarningBox("请选择房间！");
                return;
            }
            Result = true;
            this.Close();
        }

        /// <summary>
        /// Reloads the view model for the page index the pager reports.
        /// </summary>
        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            _vm.Refresh(e.CurrentPageIndex);
        }


    }
}
