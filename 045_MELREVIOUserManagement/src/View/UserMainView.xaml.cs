// 补写：首次提交缺少用户管理视图 UserMainView，按调用方（040 ViewPairList/LinkViewPairList 的 HTViews.UserMainView、HotelViews.UserMainView，
// 028 NavigateToView 的 new UserMainView()）写出。视图模型 UserMainViewVM 的公开方法由这里调用：新增/修改用户 AddOrEditUser，
// 停用 ExcuteStopCommand，删除 ExcuteDelCommand，选部门 ChangedSelectedTreeView + SelectDeptByUserDeptCode；
// 部门新增/修改窗口 AddDepts(部门, 是否修改, 上级部门) 除此无人打开，由这里打开。写法照 001 OperatorRightsMaintenance（同一界面的酒店版）。
using System.Windows;
using System.Windows.Controls;
using ALMERO.Common.Control;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.UserCommon;
using MELREVIO.UserManagement.ChildView;
using MELREVIO.UserManagement.ViewModel;

namespace MELREVIO.UserManagement.View
{
    /// <summary>
    /// 用户管理
    /// </summary>
    public partial class UserMainView : UserControl
    {
        private UserMainViewVM _vm;

        public UserMainView()
        {
            InitializeComponent();
            // One UserMainViewVM is created per view and set as the DataContext; all handlers
            // below go through this same _vm.
            _vm = new UserMainViewVM();
            DataContext = _vm;
        }

        /// <summary>
        /// 新增用户，归入左侧所选部门
        /// </summary>
        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            // DeptCode comes from _vm._dept, which the tree handler sets; after choosing the "0"
            // node it is null, so the new user gets no department. The hotel code comes from the
            // current stock user, and false marks this as an add rather than an edit.
            _vm.AddOrEditUser(new UsersModel { DeptCode = _vm._dept, HotelCode = StockUsers.GetStockUser().HotelCode }, false);
        }

        private void BtnEdit_Click(object sender, RoutedEventArgs e)
        {
            // The row's DataContext is the UsersModel; any other value stops the handler. The stop
            // and delete handlers below use the same pattern.
            var user = (sender as FrameworkElement)?.DataContext as UsersModel;
            if (user == null) return;
            _vm.AddOrEditUser(user, true);
        }

        private void BtnStop_Click(object sender, RoutedEventArgs e)
        {
            var user = (sender as FrameworkElement)?.DataContext as UsersModel;
            if (user == null) return;
            _vm.ExcuteStopCommand(user);
        }

        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            var user = (sender as FrameworkElement)?.DataContext as UsersModel;
            if (user == null) return;
            _vm.ExcuteDelCommand(user);
        }

        /// <summary>
        /// 选部门：收起别的部门的编辑，再查该部门的用户（“全部部门”的编码为 "0"，不按部门筛选）
        /// </summary>
        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // A null NewValue, or one that is not a DeptsTree, is ignored, so nothing is selected
            // or queried.
            var dept = e.NewValue as DeptsTree;
            if (dept == null) return;
            _vm.SelectDeptsTree = dept;
            // ChangedSelectedTreeView is called only for a node whose IsVisibility is false.
            if (!dept.IsVisibility)
            {
                _vm.ChangedSelectedTreeView();
            }
            // _dept must be set before SelectDeptByUserDeptCode and before any later add, because
            // BtnAdd_Click reads it: code "A01" stays "A01", and "0" becomes null.
            _vm._dept = dept.DeptCode == "0" ? null : dept.DeptCode;
            _vm.SelectDeptByUserDeptCode(dept);
        }

        /// <summary>
        /// 新增部门，上级为所选部门
        /// </summary>
        private void BtnAddDept_Click(object sender, RoutedEventArgs e)
        {
            var parent = _vm.SelectDeptsTree;
            var dept = new DeptModel
            {
                HotelCode = StockUsers.GetStockUser().HotelCode,
                IsGroupDept = _vm.IsCenter ? (short)IsGropDept.IsGrop : (short)IsGropDept.IsSingle
            };
            // A parent is passed only when a node with a non-null Id is selected, so a null
            // selection or the Id-less root gives null. Only the code and name are copied into the
            // parent.
            var parentDept = parent == null || parent.Id == null ? null : new DeptModel { DeptCode = parent.DeptCode, DeptName = parent.DeptName };
            new AddDepts(dept, false, parentDept).ShowDialog();
            _vm.Refresh();
        }

        /// <summary>
        /// 修改所选部门
        /// </summary>
        private void BtnEditDept_Click(object sender, RoutedEventArgs e)
        {
            var selected = _vm.SelectDeptsTree;
            // The same Id check rejects both an empty selection and the root node, with a warning
            // instead of opening the window.
            if (selected == null || selected.Id == null)
            {
                NotificationShow.ShowWarningBox("请选择您要修改的部门！");
                return;
            }
            var dept = new DeptModel
            {
                Id = selected.Id,
                DeptCode = selected.DeptCode,
                DeptName = selected.DeptName,
                ParentId = selected.ParentId,
                Remark = selected.Remark,
                HotelCode = StockUsers.GetStockUser().HotelCode,
                IsGroupDept = _vm.IsCenter ? (short)IsGropDept.IsGrop : (short)IsGropDept.IsSingle
            };
            // The parent is passed as null because, when editing, AddDeptsVM takes the parent from
            // Dept.ParentId, which is copied above.
            new AddDepts(dept, true, null).ShowDialog();
            // Refresh runs after the window closes, whatever the outcome of the edit.
            _vm.Refresh();
        }

        /// <summary>
        /// 按姓名查询、切换是否显示停用用户后重新载入
        /// </summary>
        private void Refresh_Click(object sender, RoutedEventArgs e)
        {
            _vm.Refresh();
        }
    }
}
