// 补写：首次提交缺少角色管理视图 RoleMainView，按调用方（040 ViewPairList/LinkViewPairList 的 HTViews.RoleMainView、HotelViews.RoleMainView，
// 028 NavigateToView 的 new RoleMainView()）写出。视图模型 RoleMainVM（列表、删除命令、IsShowAdd/IsBtnEnabled）；
// 删除经 DeletePermissioinCommd（作用于所选行 RoleModelItem）；角色窗口 AddRoleView 除此无人打开：新增 AddRoleView()，修改 AddRoleView(角色)，查看 AddRoleView(角色, 1)（flag 1 为查看界面），关窗后刷新。
using System.Windows;
using System.Windows.Controls;
using MELREVIO.UserManagement.ChildView;
using MELREVIO.UserManagement.ViewModel;

namespace MELREVIO.UserManagement.View
{
    /// <summary>
    /// 角色管理
    /// </summary>
    public partial class RoleMainView : UserControl
    {
        private RoleMainVM _vm;

        public RoleMainView()
        {
            InitializeComponent();
            // The view model is created here and set as the DataContext, so the XAML bindings and
            // every click handler below share this one instance through _vm.
            _vm = new RoleMainVM();
            DataContext = _vm;
        }

        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            new AddRoleView().ShowDialog();
            // Refresh runs once ShowDialog returns, after the role window has closed, so the list
            // reloads whether or not anything was saved.
            _vm.Refresh();
        }

        private void BtnEdit_Click(object sender, RoutedEventArgs e)
        {
            // The button sits inside a list row, so its DataContext is that row's HRole; if it is
            // anything else, the handler returns and does nothing.
            var role = (sender as FrameworkElement)?.DataContext as HRole;
            if (role == null) return;
            new AddRoleView(role).ShowDialog();
            _vm.Refresh();
        }

        private void BtnView_Click(object sender, RoutedEventArgs e)
        {
            var role = (sender as FrameworkElement)?.DataContext as HRole;
            if (role == null) return;
            // The extra argument 1 opens the role window for viewing only; unlike add and edit, no
            // Refresh follows.
            new AddRoleView(role, 1).ShowDialog();
        }

        /// <summary>
        /// 删除：删除命令作用于 RoleModelItem，先把该行设为所选
        /// </summary>
        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            var role = (sender as FrameworkElement)?.DataContext as HRole;
            if (role == null) return;
            // RoleModelItem must be set before Execute, because the command runs with a null
            // parameter and takes its row from that property.
            _vm.RoleModelItem = role;
            _vm.DeletePermissioinCommd.Execute(null);
        }
    }
}
