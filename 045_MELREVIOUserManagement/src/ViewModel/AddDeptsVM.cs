// 补写：首次提交缺少部门新增/修改窗口 AddDepts 的视图模型 AddDeptsVM，按调用方（AddDepts 构造 new AddDeptsVM(部门, 是否修改, 上级部门)，
// 保存时 _vm.Save() 为 true 才关窗）写出。照同形的 018 AddDishTypeManageVM（树形下拉选上级、上级同名不许保存、新增取编码后保存）
// 与本部分 AddUserViewVM 新增部门的写法（编码 GetCommonSerialCode(Constants.HBM)，顶级部门 ParentId 为 "0"）。
// 首次提交的 AddDepts.xaml 没有部门名称输入框，补上后绑定 Dept.DeptName、Dept.Remark，上级部门树绑定 TreeViewList / SelectedParent。
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ALMERO.Common;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.UserManagement.ServiceConnect;

namespace MELREVIO.UserManagement.ViewModel
{
    /// <summary>
    /// 新增、修改部门
    /// </summary>
    public class AddDeptsVM : BaseViewModel
    {
        /// <summary>
        /// Set once in the constructor; Save uses it to choose between getting a new code and
        /// calling AddDept, or calling EditDept.
        /// </summary>
        private readonly bool _isEdit;
        private DeptModel _dept;
        private ObservableCollection<ComboxTreeCommom> _treeViewList = new ObservableCollection<ComboxTreeCommom>();
        private ComboxTreeCommom _selectedParent;

        public AddDeptsVM(DeptModel deptModel, bool isEdit, DeptModel parentDeptModel)
        {
            // A null argument becomes an empty DeptModel, so the query below then runs with an
            // unset HotelCode and IsGroupDept.
            Dept = deptModel ?? new DeptModel();
            _isEdit = isEdit;

            // 同一酒店、同一类（单店/集团）的部门作上级候选
            List<DeptModel> depts = UserConnect.SearchDeptForList(new DeptModel { HotelCode = Dept.HotelCode, IsGroupDept = Dept.IsGroupDept });
            // Each department becomes a flat node: DeptCode is its Code and ParentId its
            // ParentCode. Bind then links the nodes into a tree.
            var nodes = new ObservableCollection<ComboxTreeCommom>(depts.Select(x => new ComboxTreeCommom { Code = x.DeptCode, Title = x.DeptName, ParentCode = x.ParentId }));
            // TreeViewList holds only the roots; deeper departments are reached through Children.
            TreeViewList = Bind(nodes);

            // 修改时选中原上级，新增时选中打开者给的上级；顶级部门（"0"）不选
            string parentCode = isEdit ? Dept.ParentId : parentDeptModel?.DeptCode;
            if (!string.IsNullOrEmpty(parentCode) && parentCode != "0")
            {
                SelectedParent = FindNode(TreeViewList, parentCode);
            }
        }

        /// <summary>
        /// 保存部门，成功时返回 true
        /// </summary>
        public bool Save()
        {
            // A blank or whitespace-only name fails first. The name is trimmed only after this
            // check, so the parent comparison below uses the trimmed name.
            if (string.IsNullOrWhiteSpace(Dept.DeptName))
            {
                NotificationShow.ShowWarningBox("请输入部门名称！");
                return false;
            }
            Dept.DeptName = Dept.DeptName.Trim();
            // Only the direct parent's Title is compared. For example, under parent "前厅", the name
            // " 前厅 " trims to "前厅" and is rejected.
            if (SelectedParent != null && SelectedParent.Title == Dept.DeptName)
            {
                NotificationShow.ShowWarningBox("部门名称不能和上级部门名称一样！");
                return false;
            }
            // With no parent, or a parent whose Code is null, ParentId becomes "0", the top-level
            // marker that the constructor and Bind both treat as "no parent".
            Dept.ParentId = SelectedParent != null && SelectedParent.Code != null ? SelectedParent.Code : "0";

            string res;
            if (!_isEdit)
            {
                // A new serial code is requested only on add, after all checks have passed, just
                // before AddDept.
                Dept.DeptCode = UserConnect.GetCommonSerialCode(Constants.HBM);
                res = UserConnect.AddDept(Dept);
            }
            else
            {
                res = UserConnect.EditDept(Dept);
            }

            // The service answers with a string; only an exact match with Constants.SUCCESS
            // returns true. Any other text is shown as a warning and false is returned.
            if (res == Constants.SUCCESS)
            {
                NotificationShow.ShowSuccessBox(res);
                return true;
            }
            NotificationShow.ShowWarningBox(res);
            return false;
        }

        /// <summary>
        /// 把平铺的部门按上级编码连成树，返回顶级部门
        /// </summary>
        private ObservableCollection<ComboxTreeCommom> Bind(ObservableCollection<ComboxTreeCommom> nodes)
        {
            // A single pass over the flat list. Because FindNode searches the whole flat list, a
            // parent is found even if it comes later in the list than its child. A node whose
            // ParentCode is empty, "0", or matches no Code becomes a root.
            var roots = new ObservableCollection<ComboxTreeCommom>();
            foreach (var node in nodes)
            {
                var parent = string.IsNullOrEmpty(node.ParentCode) || node.ParentCode == "0" ? null : FindNode(nodes, node.ParentCode);
                if (parent == null)
                {
                    roots.Add(node);
                }
                else
                {
                    node.Parent = parent;
                    parent.Children.Add(node);
                }
            }
            return roots;
        }

        /// <summary>
        /// Depth-first: it checks each node, then that node's Children, and returns the first
        /// match, or null if none matches. If codes are duplicated, the first one found wins.
        /// </summary>
        private ComboxTreeCommom FindNode(IEnumerable<ComboxTreeCommom> nodes, string code)
        {
            foreach (var node in nodes)
            {
                if (node.Code == code)
                {
                    return node;
                }
                var found = FindNode(node.Children, code);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// 部门
        /// </summary>
        public DeptModel Dept
        {
            get { return _dept; }
            set { _dept = value; RaisePropertyChanged("Dept"); }
        }

        /// <summary>
        /// 上级部门树
        /// </summary>
        public ObservableCollection<ComboxTreeCommom> TreeViewList
        {
            get { return _treeViewList; }
            set { _treeViewList = value; RaisePropertyChanged("TreeViewList"); }
        }

        /// <summary>
        /// 所选上级部门
        /// </summary>
        public ComboxTreeCommom SelectedParent
        {
            get { return _selectedParent; }
            set { _selectedParent = value; RaisePropertyChanged("SelectedParent"); }
        }
    }
}
