/*
 * Code-behind for the protocol unit page: it builds a GuaUnitManageViewVM as the DataContext and
 * adjusts the toolbar for link-opened and under-privileged users. Add, edit, import, disable and
 * audit each call StockUsers.VerifyRolePerm with a code chosen by the VM's Platform (1 or 2)
 * before acting. Add, edit and import open modal child windows and reload page 1 once they close.
 * Disable and audit are delegated to view-model methods.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using MELREVIO.Controls.CustomControls;
using MELREVIO.UnitManagement.ChildWindow;
using MELREVIO.UnitManagement.ViewModel;
using ALMERO.SvcModel.User;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Controls.NotificationShowMessage;

namespace MELREVIO.UnitManagement.View
{
    /// <summary>
    /// GuaUnitManageView.xaml 的交互逻辑
    /// </summary>
    public partial class GuaUnitManageView : UserControl
    {
        private GuaUnitManageViewVM _vm;

        public GuaUnitManageView()
        {
            InitializeComponent();
            _vm = new GuaUnitManageViewVM();
            this.DataContext = _vm;
            // Hidden rather than Collapsed keeps the space these controls occupy, so the remaining
            // layout does not shift.
            if (_vm.IsFromLink)
            {
                Btn_Add.Visibility = Visibility.Hidden;
                Btn_ImportUnit.Visibility = Visibility.Hidden;
                CbShowOnly.Visibility = Visibility.Hidden;
                OprColumn.Visibility = Visibility.Hidden;
            }
            // Without the permission, the add and import buttons stay visible but disabled.
            // Platform values other than 1 or 2 leave them enabled.
            if ((_vm.Platform == 1 && !StockUsers.VerifyRolePerm("TSQX0004"))
                || (_vm.Platform == 2 && !StockUsers.VerifyRolePerm("CYTSQX0027")))
            {
                Btn_Add.IsEnabled = false;
                Btn_ImportUnit.IsEnabled = false;
            }
        }

        //增加单位
        private void Add_Click(object sender, RoutedEventArgs e)
        {
            // Add passes a fresh ProtocolUnitModel with false as the second argument; Edit below
            // passes the existing model with true. Both pass true as the third argument.
            AddGuaUnitManage add = new AddGuaUnitManage(new ProtocolUnitModel(),false,true);
            add.ShowDialog();
            _vm.Refresh(1);
        }
        //编辑
        private void Edit_OnClick(object sender, RoutedEventArgs e)
        {
            // Unlike Add, Edit reports a missing permission with a warning box instead of
            // disabling the button up front.
            if ((_vm.Platform == 1 && !StockUsers.VerifyRolePerm("TSQX0064"))
                || (_vm.Platform == 2 && !StockUsers.VerifyRolePerm("CYTSQX0029")))
            {
                NotificationShow.ShowWarningBox("该用户没有此权限！");
                return;
            }
            // The button sits inside a row, so its DataContext is that row's ProtocolUnitModel;
            // any other sender or context returns without a message.
            Button btn = sender as Button;
            if (btn == null) return;
            ProtocolUnitModel model = btn.DataContext as ProtocolUnitModel;
            if(model ==null) return;
            AddGuaUnitManage add = new AddGuaUnitManage(model,true,true);
            add.ShowDialog();
            _vm.Refresh(1);
        }

        private void HyLink_OnClick(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource is Hyperlink)
            {
                // Opens the currently selected unit with false as the third argument, and does not
                // refresh the list afterwards.
                AddGuaUnitManage add = new AddGuaUnitManage(_vm.ProtocolUnitModelItem, true,false);
                add.ShowDialog();
            }
        }

        //停用
        private void BtnDisable_Click(object sender, RoutedEventArgs e)
        {
            if ((_vm.Platform == 1 && !StockUsers.VerifyRolePerm("TSQX0005"))
                || (_vm.Platform == 2 && !StockUsers.VerifyRolePerm("CYTSQX0028")))
            {
                NotificationShow.ShowWarningBox("该用户没有此权限！");
                return;
            }
            // _vm is assigned in the constructor, so this fallback to the DataContext applies only
            // if it has become null.
            if(_vm==null)
                _vm = this.DataContext as GuaUnitManageViewVM;
            // Only clicks raised by a Button reach the view model; the command works on the view
            // model's own state, not on the sender.
            if (!(sender is Button)) return;
            if (_vm != null) _vm.ExcuteDisableCommand();
        }

        

        //查询
        private void Search_Click(object sender, RoutedEventArgs e)
        {
            _vm.Refresh(1);
        }
        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            _vm.Refresh(e.CurrentPageIndex);
        }
        private void ShowUnitClick(object sender, RoutedEventArgs e)
        {
            _vm.Refresh(1);
        }
        private void ShowDisableClick(object sender, RoutedEventArgs e)
        {
            _vm.Refresh(1);
        }
        //审批
        private void Auditing_Click(object sender, RoutedEventArgs e)
        {
            if ((_vm.Platform == 1 && !StockUsers.VerifyRolePerm("TSQX0084"))
                || (_vm.Platform == 2 && !StockUsers.VerifyRolePerm("CYTSQX0053")))
            {
                NotificationShow.ShowWarningBox("该用户没有此权限！");
                return;
            }
            if (_vm == null)
                _vm = this.DataContext as GuaUnitManageViewVM;
            if (!(sender is Button)) return;
            if (_vm != null) _vm.AuditingHandleCommand();
        }

        //导入
        private void Btn_ImportUnit_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
                _vm = this.DataContext as GuaUnitManageViewVM;
            // The import window receives the view model itself rather than a copy of its data, and
            // the list reloads at page 1 once it closes.
            UnitImport unitImport = new UnitImport(_vm);
            unitImport.ShowDialog();
            _vm.Refresh(1);
        }
    }
}
