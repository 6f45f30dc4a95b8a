/*
 * Lists member types and opens the add and edit dialogs, reloading the list through InitList after
 * each dialog closes. The view model is created once in the constructor and used as DataContext.
 * Deletion goes through a separate MemberTypeViewModelVM instance for its checks and the delete
 * itself. Only the page's own vm is reloaded afterwards.
 */
using ALMERO.SvcModel.Member;
using ALMERO.SysConfig.ChildWindow;
using ALMERO.SysConfig.ViewModel;
using MELREVIO.Controls.NotificationShowMessage;

using System;

using System.Windows;
using System.Windows.Controls;

using MELREVIO.Controls.CustomControls;
namespace ALMERO.SysConfig.View
{
    /// <summary>
    /// MemTypeManageView.xaml 的交互逻辑
    /// </summary>
    public partial class MemTypeManageView : UserControl
    {
        MemberTypeViewModelVM vm;

        public MemTypeManageView()
        {
            InitializeComponent();
            vm = new MemberTypeViewModelVM();
            this.DataContext = vm;
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // A new member type starts with EffectiveTime set to 240 before the add dialog opens.
            var win = new AddMemberTypeViewModel(new MemberTypeInterestModel { EffectiveTime = 240 }, false);
            win.ShowDialog();
            vm.InitList();
        }

        private void Edit_OnClick(object sender, RoutedEventArgs e)
        {
            var btnDel = sender as Button;
            if (btnDel == null) return;

            var data = btnDel.DataContext as MemberTypeInterestModel;
            if(data == null) return;

            var win = new AddMemberTypeViewModel(data, true);
            win.ShowDialog();
            vm.InitList();
        }

        private void Del_Click(object sender, RoutedEventArgs e)
        {
            var btnDel = sender as Button;
            if (btnDel == null) return;

            var data = btnDel.DataContext as MemberTypeInterestModel;
            if (data == null) return;

            // This second instance runs the checks and the delete, and the bound vm is then
            // reloaded with InitList.
            var memberTypeViewModel = new MemberTypeViewModelVM();
            // A row whose TypeName matches this fixed name and whose SystemDefault is "0" is
            // blocked with a warning before any other check.
            if (data.TypeName.Equals("散客") && data.SystemDefault == "0")
            {
                NotificationShow.ShowWarningBox("系统数据不能删除");
                return;
            }
            // Deletion goes on only when IsUsed returns true; a false result shows the warning and
            // stops.
            if (!memberTypeViewModel.IsUsed(data.TypeCode))
            {
                NotificationShow.ShowWarningBox("该会员级别下已有会员或已有会员升级规则，不能删除");
                return;
            }
            var ret = UMessageBox.Show("提示", "是否删除该会员类型！");

            // The result is a nullable bool, so both false and null cancel the delete.
            if (ret != true)
            {
                return;
            }

            memberTypeViewModel.DelItemHandle(data);
            vm.InitList();
        }

        private void ShowDisableClick(object sender, RoutedEventArgs e)
        {
            // The handler passes no value; the list is simply rebuilt by InitList.
            vm.InitList();
        }
    }
}
