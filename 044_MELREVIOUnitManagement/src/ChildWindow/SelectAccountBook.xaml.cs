/*
 * Asks the user to choose an account book for a protocol unit, with SelectAccountBookVM supplying
 * the choices. Save will not close the window until a book is selected, and then sets Result.
 * Cancle closes it with Result false.
 */
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.UnitManagement.ViewModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.UnitManagement.ServerConnect;
using MahApps.Metro.Controls;
using ALMERO.SvcModel.User;

namespace MELREVIO.UnitManagement.ChildWindow
{
    /// <summary>
    /// SelectAccountBook.xaml 的交互逻辑
    /// </summary>
    public partial class SelectAccountBook : MetroWindow
    {
        private SelectAccountBookVM _vm;
        public bool Result;

        public SelectAccountBook(ProtocolUnitModel unit)
        {
            this.InitializeComponent();
            Owner = Application.Current.MainWindow;
            _vm = new SelectAccountBookVM(unit);
            DataContext = _vm;
        }
        /// <summary>
        /// 保存按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Save_Click(object sender, RoutedEventArgs e)
        {
            // A null selection shows a warning and keeps the dialog open, so Result is true only
            // with a book selected.
            if (_vm.SelectedAccountBook == null)
            {
                NotificationShow.ShowWarningBox("请选择账套！");
                return;
            }
            this.Result = true;
            this.Close();
        }
        /// <summary>
        /// 取消按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Cancle_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
