/*
 * User management screen model. It shows a department tree on one side and the users of the chosen
 * department on the other, with enable/disable, add/edit and delete actions for users, and delete
 * and edit-cancel handling for department nodes. The constructor caches the login and decides
 * chain, head-office and single-hotel mode in InitVersionData. Refresh then loads the departments,
 * turns the flat list into a tree under a synthetic "全部部门" root, and loads users. User queries go
 * through GetUserList, which applies the disabled-user switch, the chain filter, the hotel code
 * and the name search. Actions that change server data reload through Refresh, except a department
 * delete, which only removes the node from its parent's children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ALMERO.Common;
using ALMERO.Common.Control;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.UserManagement.ChildView;
using MELREVIO.UserManagement.ServiceConnect;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.UserManagement.ViewModel
{
    /// <summary>
    /// 用户管理列表
    /// </summary>
    public class UserMainViewVM : BaseViewModel
    {
        #region Fields
        /// <summary>
        /// 用户查询部门编码
        /// </summary>
        public string _dept;

        /// <summary>
        /// 当前登录用户信息缓存
        /// </summary>
        private StockUsersInfo _CurrentUser;

        /// <summary>
        /// True only when the login's BusinessSource is MELREVIO. It gates head-office detection and
        /// is passed to the edit dialog as IsPmsClient.
        /// </summary>
        private bool isPmsBySource;//是否客户端使用
        /// <summary>
        /// 部门列表
        /// </summary>
        private List<DeptModel> _deptsList;

        /// <summary>
        /// 部门树列表
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<DeptsTree> _treeViewList;

        /// <summary>
        /// 用户列表
        /// </summary>
        private List<UsersModel> _thUsers;

        /// <summary>
        /// 所选用户
        /// </summary>
        private UsersModel _selectUser;

        /// <summary>
        /// 角色列表
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<RoleModel> _thRoles;

        /// <summary>
        /// 所选的部门
        /// </summary>
        private DeptsTree _selectDeptsTree;

        /// <summary>
        ///停用启用
        /// </summary>
        private bool _isShelve;

        /// <summary>
        /// 是否是总部酒店
        /// </summary>
        private bool _IsCenterControl;
        private string _QueryText;

        #endregion

        #region Methods
        /// <summary>
        ///  构造函数
        /// </summary>        
        public UserMainViewVM()
        {
            // The login is kept in _CurrentUser. Its HotelCode and HotelName are used by the
            // department and user queries and by the hotel-name fill-in.
            _CurrentUser = StockUsers.GetStockUser();
            //实名制使用
            isPmsBySource = StockUsers.GetStockUser().BusinessSource == (short)SourceFrom.MELREVIO;
            this._deptsList = new List<DeptModel>();
            this._treeViewList = new System.Collections.ObjectModel.ObservableCollection<DeptsTree>();

            // InitVersionData must run before Refresh: Refresh picks the department scope from
            // IsSingle, and GetUserList reads IsCenter and IsCenterControl.
            this.InitVersionData();
            this.Refresh();
        }

        /// <summary>
        /// 初始化性质
        /// </summary>
        private void InitVersionData()
        {
            this.IsLink = UserConnect.IsLinkHotelVesion();
            // IsSingle defaults to true. Only a MELREVIO login in chain mode without a hotel code
            // becomes head office. After this method IsCenter always equals !IsSingle.
            this.IsSingle = true;
            //实名制使用
            if (isPmsBySource)
            {
                if (this.IsLink)
                {
                    if (string.IsNullOrWhiteSpace(this._CurrentUser.HotelCode))
                    {
                        //无酒店编号,是连锁酒店登录
                        this.IsCenter = true;
                        this.IsSingle = false;
                    }
                    else
                    {
                        //有酒店编号，是单店登录
                        this.IsCenter = false;
                        this.IsSingle = true;
                    }
                }
            }

            // IsCenterControl becomes the IsEdit flag on each listed user. Example: in chain mode
            // with M_YHGL returning true it is false, so listed users cannot be edited, unless the
            // login is head office, which forces true. Outside chain mode it is always true.
            bool enable = UserConnect.GetLinkSystemControl("M_YHGL");//为 true则限制连锁
            //加盟版连锁状态为限制连锁时总店不受限制，则不限制 总店
            this.IsCenterControl = this.IsLink ? !enable : true;

            if (this.IsCenter)
            {
                this.IsCenterControl = true;
            }

        }

        /// <summary>
        /// 总部中心查询酒店部门信息
        /// </summary>
        public void Refresh()
        {
            try
            {
                // Departments are scoped by the login's hotel code and by group or single-hotel
                // departments, chosen from IsSingle.
                DeptModel thDepts = new DeptModel { HotelCode = this._CurrentUser.HotelCode };
                thDepts.IsGroupDept = IsSingle ? (short)IsGropDept.IsSingle : (short)IsGropDept.IsGrop;
                DeptsList = UserConnect.SearchDeptForList(thDepts);
                // The current collection is emptied and refilled with flat DeptsTree copies. Bind
                // then returns a new root collection that replaces it, so after Refresh,
                // TreeViewList holds only root nodes.
                TreeViewList.Clear();
                foreach (DeptModel item in DeptsList)
                {
                    var tree = new DeptsTree();
                    tree.Id = item.Id;
                    tree.DeptCode = item.DeptCode;
                    tree.DeptName = item.DeptName;
                    tree.ParentId = item.ParentId;
                    tree.Remark = item.Remark;

                    TreeViewList.Add(tree);
                }
                //将子部门添加至对应父部门下
                TreeViewList = this.Bind(TreeViewList);

                //查询对应部门下的所有用户
                UsersModel item1 = new UsersModel();
                // When _dept holds a code, the reload is limited to that department; otherwise the
                // model carries no DeptCode filter.
                if (!string.IsNullOrWhiteSpace(_dept))
                {
                    item1.DeptCode = _dept;
                }
                this.GetUserList(item1);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 查询用户
        /// </summary>
        /// <param name="model"></param>
        private void GetUserList(UsersModel model)
        {
            // With IsShelve on, Forbidden stays null so disabled users are included; otherwise
            // only enabled users are requested. A head-office login sends IsLink null, and any
            // other login asks for non-chain users only. HotelCode always comes from the login,
            // replacing whatever the caller put in the model.
            model.Forbidden = this.IsShelve ? (short?)null : (short)IsFobidden.Enable;
            model.IsLink = this.IsCenter ? null : (short?)IsLinkHotel.NotIs;
            model.HotelCode = _CurrentUser.HotelCode;

            // The name search runs on the returned list, not on the server. When QueryText is set,
            // only users whose Name contains it are kept, using case-sensitive ordinal matching.
            List<UsersModel> result = UserConnect.SearchUserForList(model);

            //根据名称搜索
            if (!string.IsNullOrWhiteSpace(QueryText))
                result = result.Where(u => u.Name.Contains(QueryText)).ToList();

            //赋值酒店名称
            if (result.Any())
            {
                // The hotel list is fetched only for head office, and once per query rather than
                // once per user. A user whose HotelCode matches no hotel keeps the HotelName the
                // service returned.
                List<THHotel> hotelist = new List<THHotel>();
                if (IsCenter)
                {
                    hotelist = UserConnect.SearchHHotelList(new THHotel());
                }
                result.ForEach(item =>
                {
                    if (this.IsCenter)
                    {
                        var obj = hotelist.Where(x => x.HotelCode == item.HotelCode).FirstOrDefault();
                        if (obj != null) item.HotelName = obj.Name;
                    }
                    else
                    {
                        item.HotelName = this._CurrentUser.HotelName;
                    }
                    // Editability follows IsCenterControl, except for the accounts with UserId
                    // "admin" and "ThirdUser", which are never editable here.
                    item.IsEdit = IsCenterControl;
                    if (item.UserId.Equals("admin") || item.UserId.Equals("ThirdUser"))
                    {
                        item.IsEdit = false;
                    }
                });
            }
            // Assigned even when empty, so an empty result clears the list.
            this.UsersList = result;
        }

        /// <summary>
        /// 停用
        /// </summary>        
        public void ExcuteStopCommand(UsersModel userModel)
        {
            this.SelectUser = userModel;
            string res = "";
            var user = new UsersModel { Id = this.SelectUser.Id };
            // The new Forbidden value is the opposite of the current one: NotEnable becomes
            // Enable, and any other value becomes NotEnable. Only Id and Forbidden are sent. res
            // holds the verb used in both the confirmation text and the result messages.
            if (this.SelectUser.Forbidden == (short)IsFobidden.NotEnable)
            {
                user.Forbidden = (short)IsFobidden.Enable;
                res = "启用";
            }
            else
            {
                user.Forbidden = (short)IsFobidden.NotEnable;
                res = "禁用";
            }
            if (UMessageBox.Show(Constants.TOOLTIPTITLE, "确定" + res + "当前选中项?") != true)
            {
                return;
            }
            try
            {
                // On success the whole view reloads, so with IsShelve off a newly disabled user
                // drops out of the list.
                bool flag = UserConnect.EditUserByForbidden(user);
                if (!flag)
                {
                    NotificationShow.ShowErrorBox(res + "失败！");
                }
                else
                {
                    NotificationShow.ShowSuccessBox(res + "成功！");
                    this.Refresh();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 添加和修改用户
        /// </summary>
        public void AddOrEditUser(UsersModel user, bool isEdit)
        {
            // The dialog receives user.Copy() rather than the row itself, together with
            // head-office access, the MELREVIO-source flag and edit mode. The list reloads only
            // when the dialog closes with DialogResult true.
            Window addUser = new AddUserView(new CurrentInfro
                                             {
                                                 SelectedUser = user.Copy(),
                                                 IsCenterAccess = IsCenter,
                                                 IsPmsClient = isPmsBySource,
                                                 IsEdit = isEdit
                                             });
            addUser.ShowDialog();
            if (addUser.DialogResult == true)
                Refresh();
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="userModel"></param>
        public void ExcuteDelCommand(UsersModel userModel)
        {
            // SelectUser is set before the confirmation, so it stays changed even when the user
            // cancels.
            this.SelectUser = userModel;
            if (UMessageBox.Show(Constants.TOOLTIPTITLE, "确定删除用户【" + userModel.Name + "】?") != true)
            {
                return;
            }
            try
            {
                //从服务中获取用户数据
                string res = UserConnect.DeleteUser(this.SelectUser);

                // Constants.SUCCESS reloads the view, Constants.ERROR2 means the user is in use,
                // and any other result is shown as a failure.
                if (res.Equals(Constants.SUCCESS))
                {
                    NotificationShow.ShowSuccessBox("删除成功！");
                    this.Refresh();
                }
                else if (res.Equals(Constants.ERROR2))
                {
                    NotificationShow.ShowWarningBox("当前用户已被使用,不能被删除!！");
                }
                else
                {
                    NotificationShow.ShowErrorBox("删除失败！");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// 用户查询
        /// </summary>
        /// <param name="dept">部门</param>
        public void SelectDeptByUserDeptCode(DeptsTree dept)
        {
            try
            {
                UsersModel item = new UsersModel();
                // The synthetic root has DeptCode "0" (see Bind). That code maps to null, which
                // means no department filter. _dept is not changed here.
                item.DeptCode = dept.DeptCode == "0" ? null : dept.DeptCode;

                this.GetUserList(item);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 命令按钮
        /// </summary>
        public RelayCommand<object> DeleteTreeViewItemCommand
        {
            get
            {
                // A new command object is built on every read. DeleteExecDept always returns true,
                // so the command is always executable and all checks happen in the handler.
                return new RelayCommand<object>(this.DeleteTreeViewItemHandle, this.DeleteExecDept);
            }
        }


        /// <summary>
        /// 删除部门
        /// </summary>
        /// <param name="obj"></param>
        private void DeleteTreeViewItemHandle(object obj)
        {
            if (this.SelectDeptsTree == null)
            {
                NotificationShow.ShowWarningBox("请选择您要删除的部门！");
                return;
            }
            // A node with neither an Id nor a name counts as no selection. The synthetic root is
            // recognised by its null Id together with the name "全部部门", and it cannot be deleted.
            if (this.SelectDeptsTree.Id == null && this.SelectDeptsTree.DeptName == null)
            {
                NotificationShow.ShowWarningBox("请选择您要删除的部门！");
                return;
            }
            if (this.SelectDeptsTree.Id == null && this.SelectDeptsTree.DeptName == "全部部门")
            {
                NotificationShow.ShowWarningBox("不能删除全部部门！");
                return;
            }

            if (UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.TOOLTIPDEL) != true)
            {
                return;
            }
            // The parent is found by matching the node's ParentId against DeptCode anywhere in the
            // tree. A department directly under the synthetic root finds that root, whose DeptCode
            // "0" is non-empty, so the request still goes out.
            DeptsTree dept = this.FindDownward(this.TreeViewList, this.SelectDeptsTree.ParentId);

            if (!string.IsNullOrEmpty(dept.DeptCode) || !string.IsNullOrEmpty(dept.DeptName))
            {

                // IsGroupDept is chosen from IsCenter, matching the scope Refresh chose from
                // IsSingle.
                string res = UserConnect.DeleteDept(new DeptModel()
                {
                    DeptName = this.SelectDeptsTree.DeptName,
                    DeptCode = this.SelectDeptsTree.DeptCode,
                    Id = this.SelectDeptsTree.Id,
                    HotelCode = this._CurrentUser.HotelCode,
                    IsGroupDept = this.IsCenter ? (short)IsGropDept.IsGrop : (short)IsGropDept.IsSingle
                });

                if (res.Equals(Constants.SUCCESS))
                {
                    // Success removes the node from its parent's children in place, without a
                    // reload. A reply equal to the literal "存在下级部门" or "该部门下有用户存在" shows its own
                    // warning; anything else shows a generic failure.
                    dept.DeptsTreeList.Remove(this.SelectDeptsTree);
                    NotificationShow.ShowSuccessBox(Constants.SUCCESS);
                }
                else if (res.Equals("存在下级部门"))
                {
                    NotificationShow.ShowWarningBox("该部门下有下级部门！");
                }
                else if (res.Equals("该部门下有用户存在"))
                {
                    NotificationShow.ShowWarningBox("该部门下有用户存在！");
                }
                else
                {
                    NotificationShow.ShowErrorBox("删除失败！");
                }
            }
        }

        /// <summary>
        /// 判断是否可以删除
        /// </summary>
        /// <param name="oo"></param>
        /// <returns></returns>
        private bool DeleteExecDept(object oo)
        {
            return true;
        }

        /// <summary>
        /// 为了保证子节点相关父节点取消编辑
        /// </summary>
        public void ChangedSelectedTreeView()
        {
            // Only the first node in edit mode, found depth-first, is handled on each call.
            DeptsTree d = this.FindDownwardEdit(this.TreeViewList);
            if (d == null)
            {
                return;
            }
            //新增情况
            if (d.IsAddFlag)
            {
                // A new, unsaved node is removed from its parent's children; if the parent is not
                // found, the node stays in the tree.
                DeptsTree deptTree = this.FindDownward(this.TreeViewList, d.ParentId);
                if (deptTree != null)
                {
                    deptTree.DeptsTreeList.Remove(d);
                }
            }
            else
            {
                //修改情况
                DeptModel m = new DeptModel();
                m.DeptCode = d.DeptCode;
                m.HotelCode = _CurrentUser.HotelCode;

                // An existing node gets its name back from the server, looked up by DeptCode and
                // the login's hotel code. If several rows come back the last one wins; if none do,
                // the edited name stays. Its textbox is then hidden.
                List<DeptModel> thDepts = UserConnect.SearchDeptForList(m);
                foreach (DeptModel item in thDepts)
                {
                    d.DeptName = item.DeptName;
                }

                d.IsVisibility = false;
            }
        }

        /// <summary>
        /// 将配置表转换为部门树显示
        /// </summary>
        /// <param name="nodes"></param>
        /// <returns></returns>
        private System.Collections.ObjectModel.ObservableCollection<DeptsTree> Bind(System.Collections.ObjectModel.ObservableCollection<DeptsTree> nodes)
        {
            System.Collections.ObjectModel.ObservableCollection<DeptsTree> root = new System.Collections.ObjectModel.ObservableCollection<DeptsTree>();
            // A synthetic root with DeptCode "0" and ParentId "-1" is inserted first, so any
            // department whose ParentId is "0" ends up under it.
            nodes.Insert(0, new DeptsTree() { DeptCode = "0", DeptName = "全部部门", ParentId = "-1" });
            for (int i = 0; i < nodes.Count; i++)
            {
                // Only nodes with ParentId "-1" become roots. Every other node is attached to the
                // first node, in depth-first order over the whole collection, whose DeptCode
                // equals its ParentId. Because the search covers every flat entry, parents need
                // not come before their children. A node whose parent is not found is left out of
                // the returned tree. Example: A with ParentId "0" and B with ParentId equal to A's
                // code give root "0", then child A, then grandchild B.
                if (nodes[i].ParentId == "-1")
                {
                    root.Add(nodes[i]);
                }
                else
                {
                    DeptsTree found = this.FindDownward(nodes, nodes[i].ParentId.ToString());
                    if (found != null)
                    {
                        found.DeptsTreeList.Add(nodes[i]);
                    }
                }
            }
            return root;
        }

        /// <summary>
        /// 根据编码递归查找部门
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        private DeptsTree FindDownward(System.Collections.ObjectModel.ObservableCollection<DeptsTree> nodes, string id)
        {
            if (nodes == null)
            {
                return null;
            }

            for (int i = 0; i < nodes.Count; i++)
            {
                // The id argument is compared with DeptCode. The search is pre-order, so a node is
                // checked before its descendants, and the first match wins.
                if (nodes[i].DeptCode == id)
                {
                    return nodes[i];
                }

                DeptsTree found = FindDownward(nodes[i].DeptsTreeList, id);

                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        /// <summary>
        /// 判断是否有修改项
        /// </summary>
        /// <param name="nodes"></param>
        /// <returns></returns>
        private DeptsTree FindDownwardEdit(System.Collections.ObjectModel.ObservableCollection<DeptsTree> nodes)
        {
            if (nodes == null)
            {
                return null;
            }

            for (int i = 0; i < nodes.Count; i++)
            {
                // A node with IsVisibility true is in edit mode; the first such node in pre-order
                // is returned.
                if (nodes[i].IsVisibility)
                {
                    return nodes[i];
                }

                DeptsTree found = this.FindDownwardEdit(nodes[i].DeptsTreeList);

                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }


        #endregion

        #region Properties

        /// <summary>
        /// 部门列表
        /// </summary>
        public List<DeptModel> DeptsList
        {
            get
            {
                return this._deptsList;
            }

            set
            {
                this._deptsList = value;
                this.RaisePropertyChanged("DeptList");
            }
        }

        /// <summary>
        /// 部门树列表
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<DeptsTree> TreeViewList
        {
            get
            {
                return this._treeViewList;
            }
            set
            {
                this._treeViewList = value;
                this.RaisePropertyChanged("TreeViewList");
            }
        }

        /// <summary>
        /// 用户列表
        /// </summary>
        public List<UsersModel> UsersList
        {
            get
            {
                // Never returns null: reading an unset list creates an empty one and keeps it.
                return this._thUsers ?? (this._thUsers = new List<UsersModel>());
            }
            set
            {
                this._thUsers = value;
                this.RaisePropertyChanged("UsersList");
            }
        }

        /// <summary>
        /// 所选用户
        /// </summary>
        public UsersModel SelectUser
        {
            get
            {
                // Never returns null: reading an unset SelectUser creates an empty UsersModel and
                // keeps it.
                return this._selectUser ?? (this._selectUser = new UsersModel());
            }
            set
            {
                this._selectUser = value;
                this.RaisePropertyChanged("SelectUser");
            }
        }

        /// <summary>
        /// 角色列表
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<RoleModel> RolesList
        {
            get
            {
                return this._thRoles ?? (this._thRoles = new System.Collections.ObjectModel.ObservableCollection<RoleModel>());
            }
            set
            {
                this._thRoles = value;
                this.RaisePropertyChanged("RolesList");
            }
        }

        /// <summary>
        /// 连锁母公司登录
        /// </summary>
        public bool IsCenter
        {
            get;
            private set;
        }

        /// <summary>
        /// 连锁版本
        /// </summary>
        public bool IsLink
        {
            get;
            private set;
        }

        /// <summary>
        /// 集团下是否多店
        /// </summary>
        public bool IsSingle
        {
            get;
            private set;
        }

        /// <summary>
        /// 所选择的对象
        /// </summary>
        public DeptsTree SelectDeptsTree
        {
            get
            {
                return this._selectDeptsTree;
            }
            set
            {
                this._selectDeptsTree = value;
                this.RaisePropertyChanged("SelectDeptsTree");
            }
        }

        /// <summary>
        ///停用启用
        /// </summary>
        public bool IsShelve
        {
            get
            {
                return this._isShelve;
            }
            set
            {
                this._isShelve = value;
                this.RaisePropertyChanged("IsShelve");
            }
        }

        /// <summary>
        /// 是否是总部酒店
        /// </summary> 
        public bool IsCenterControl
        {
            get
            {
                return this._IsCenterControl;
            }
            set
            {
                // Unlike the other settable properties in this class, setting this raises no
                // change notification.
                this._IsCenterControl = value;
            }
        }

        public string QueryText
        {
            get { return _QueryText; }
            set
            {
                _QueryText = value;
                this.RaisePropertyChanged("QueryText");
            }
        }
        #endregion
    }

    /// <summary>
    /// Carries the selected user and the access flags into AddUserView. The setters are internal,
    /// so only code in this assembly can fill it.
    /// </summary>
    public class CurrentInfro
    {
        /// <summary>
        /// 所选用户
        /// </summary>
        public UsersModel SelectedUser { get; internal set; }

        /// <summary>
        /// 连锁母公司登录
        /// </summary>        
        public bool IsCenterAccess { get; internal set; }

        /// <summary>
        /// 实名制使用
        /// </summary>
        public bool IsPmsClient { get; internal set; }

        /// <summary>
        /// 编辑状态
        /// </summary>
        public bool IsEdit { get; internal set; }
    }
}
