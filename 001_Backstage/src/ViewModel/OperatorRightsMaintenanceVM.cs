/*
 * Backs the operator and role permission screen, which has two levels of tabs. The first tab lists
 * operators, filtered through a department tree that can be edited inline. The second tab lists
 * roles and, for the selected role, ten permission trees, each fetched by its own remark category.
 * Server results arrive as flat ObservableCollections, and Bind, BindPermission and BindRolePerm
 * fold them into parent-child trees that share the same node objects. Ten _sTab2Item flags record
 * which permission tabs are already loaded for the current role, so they must be reset before
 * another role's data can load. The IsLink flag, decided in Refresh and OnNavigatedTo, picks the
 * linked (1) or unlinked (0) variant of most queries and saves.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Model;
using Common;
using Common.Command;
using Common.Event;
using Common.ShowWindow;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace Backstage.ViewModel
{
    /// <summary>
    /// Prism calls OnNavigatedTo each time the region shows this view. That call only re-decides
    /// link mode; the lists themselves are first loaded by the constructor and reloaded through the
    /// tab and command handlers.
    /// </summary>
    public class OperatorRightsMaintenanceVM : BaseViewModel, INotifyPropertyChanged, INavigationAware
    {
        private THDept[] _thDept;
        private THEmpl[] _thEmpl;
        /// <summary>
        /// Holds the department code of the node last picked in the department tree, so that
        /// Refresh applies the same filter when it reloads users. "0" is the code of the synthetic
        /// all-departments root, and Refresh turns it back into no filter.
        /// </summary>
        public string _dept;
        private THUser[] _thUser;
        private ObservableCollection<THUser> _userList;
        private RelayCommand _saveCommand;
        private RelayCommand _addCommand;
        private RelayCommand _addRoleCommand;
        private RelayCommand _cannelCommand;
        private Device selectedItem;
        private TreeViewItem selectedTreeViewItem;

        /// <summary>
        /// Raises a change notification only when a different reference is assigned, so assigning
        /// the same Device again stays silent.
        /// </summary>
        public Device SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (selectedItem != value)
                {
                    selectedItem = value;

                    RaisePropertyChanged("SelectedItem");
                }
            }
        }

        /// <summary>
        /// Works like SelectedItem but names the property through a lambda, so a rename of the
        /// property carries over to the notification.
        /// </summary>
        public TreeViewItem SelectedTreeViewItem
        {
            get { return selectedTreeViewItem; }
            set
            {
                if (selectedTreeViewItem == value) return;

                selectedTreeViewItem = value;

                RaisePropertyChanged(() => SelectedTreeViewItem);
            }
        }

		/// <summary>
		/// The remark sent with each role-permission query. QueryTab2BySelectList overwrites it
		/// with the requested tab's category label before each fetch, and the initial value equals
		/// the label of tab 0.
		/// </summary>
		private string _selectremark = "前台营业";
        /// <summary>
        /// Root nodes of the department tree shown to the user. It is rebuilt by Bind on every
        /// Refresh, and the inline-edit handlers change it in place.
        /// </summary>
        private ObservableCollection<HDepts> _outputList = new ObservableCollection<HDepts>();

		/// <summary>
		/// Both indexes start at 0. A first call that asks for index 0 therefore returns early,
		/// relying on the data the constructor or Refresh_Role already loaded.
		/// </summary>
		private long _selectTab1Index;
		private long _selectTab2Index;
        /// <summary>
        /// RoleCode of the role whose permissions the tabs now show. QueryRolePermBySelectRole
        /// compares an incoming role against it and skips the reload when they match.
        /// </summary>
        private string _selectData;
        /// <summary>
        /// FirstValue of the M_YHGL system constant, read once in the constructor. When it is "1"
        /// in a linked version and the signed-in user has a HotelCode, every user row loaded is
        /// marked not editable.
        /// </summary>
        private string _isLinkControl;

        /// <summary>
        /// One flag per permission tab index, 0 through 9 mapping to Item1 through Item10. True
        /// means that tab's lists already hold data for the current role, and QueryTab2BySelectList
        /// then returns without calling the server.
        /// </summary>
        private bool _sTab2Item1;
        private bool _sTab2Item2;
        private bool _sTab2Item3;
        private bool _sTab2Item4;
        private bool _sTab2Item5;
        private bool _sTab2Item6;
        private bool _sTab2Item7;
        private bool _sTab2Item8;
        private bool _sTab2Item9;
        private bool _sTab2Item10;

        private IUnityContainer _unity;
        private IRegionManager _region;

        private THRole[] _thRole;
        /// <summary>
        /// When false, both user queries add Forbidden = 0. When true, the field is left unset,
        /// which widens the list beyond enabled users.
        /// </summary>
        private bool _isStop;
        private Visibility _YhVisibility;
        private bool _IsLink;

        /// <summary>
        /// Starts collapsed. Refresh and OnNavigatedTo make it visible only while link mode holds.
        /// </summary>
        private Visibility _LinkRightsVisibility = Visibility.Collapsed;

        /// <summary>
        /// Resolved through Unity. The container and region manager are stored alongside the
        /// services reached through the static ServiceConnect.
        /// </summary>
        public OperatorRightsMaintenanceVM(IUnityContainer unity, IRegionManager region)
        {
            DisPlayName = "操作员|权限维护";
            _unity = unity;
            _region = region;
            // First() throws InvalidOperationException if the search returns no row, so an M_YHGL
            // constant must exist before this view can be built.
            _isLinkControl = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = "M_YHGL" }).First().FirstValue;
            // Loads the department tree and the user list of tab 0. Roles and permissions load
            // later, when QueryTab1BySelectIndex is called with a non-zero index.
            Refresh();
        }

        /// <summary>
        /// Reloads tab 0 in a fixed order: link mode first, because both following queries read
        /// IsLink; then the department tree; then the users, enriched with hotel names, role names
        /// and an editable flag. Exceptions from the service calls are rethrown to the caller
        /// unchanged.
        /// </summary>
        public void Refresh()
        {
            // Link mode holds only when the server reports a linked version and the signed-in user
            // has no HotelCode. For example, in a linked version a user with HotelCode "H01" ends
            // with IsLink false and the link panel collapsed, while a user with an empty code gets
            // IsLink true and the panel visible.
            if (ServiceConnect.HotelConnect.IsLinkHotelVesion())
            {
                IsLink = true;
                _IsLink = true;
                LinkRightsVisibility = Visibility.Visible;
                if (!string.IsNullOrEmpty(((THUser)User.GetUser()).HotelCode))
                {
                    LinkRightsVisibility = Visibility.Collapsed;
                    IsLink = false;
                }

            }
            else
            {
                LinkRightsVisibility = Visibility.Collapsed;
                IsLink = false;
            }
            try
            {
                // IsGroupDept mirrors IsLink as 1 or 0, so the department query returns only the
                // matching kind of department.
                var para = new THDept();
                if (IsLink)
                {
                    para.IsGroupDept = 1;
                }
                else
                {
                    para.IsGroupDept = 0;
                }
                // Replaces DeptsList with a fresh server collection. Bind then inserts the
                // synthetic root into that collection, so a later call starts from clean data
                // again.
                DeptsList = ServiceConnect.WareHouseConnect.SearchHDept(para);
            }
            catch (Exception)
            {

                throw;
            }
            // Clearing the old tree first notifies any view still bound to its instance before the
            // property is replaced with the new tree.
            this.outputList.Clear();
            outputList = Bind(DeptsList);

            // Filter fields left unset on the THUser are not assigned here, so only DeptCode,
            // IsLink and possibly Forbidden narrow the query.
            var parasd = new THUser();
            if (!string.IsNullOrWhiteSpace(_dept))
            {
                parasd.DeptCode = _dept;
            }

            try
            {
                if (IsLink)
                {
                    parasd.IsLink = 1;
                }
                else
                {
                    parasd.IsLink = 0;
                }
                // "0" belongs to the synthetic all-departments node, so picking it removes the
                // department filter instead of looking for a department coded "0".
                if (parasd.DeptCode == "0")
                {
                    parasd.DeptCode = null;
                }
                if (!IsStop) parasd.Forbidden = 0;
                UsersList = ServiceConnect.WareHouseConnect.QueryHUser(parasd);
                // The user-role links, all roles and all hotels are fetched once per refresh and
                // joined in memory below, instead of one lookup call per user.
                var Userroles = ServiceConnect.WareHouseConnect.SearchHUserRole(new THUserRole());
                var roleList = ServiceConnect.WareHouseConnect.SearchHRole(new THRole());
                var hotels = ServiceConnect.HotelConnect.SearchHHotelList(new THHotel());
                foreach (var item in UsersList)
                {
                    if (!string.IsNullOrWhiteSpace(item.HotelCode))
                    {
                        // SingleOrDefault throws if two hotels share a code. When no hotel
                        // matches, HotelName keeps whatever the server returned.
                        var hno = (hotels.Where(x => x.HotelCode == item.HotelCode)).SingleOrDefault();
                        if (hno != null)
                        {
                            item.HotelName = hno.Name;
                        }
                    }

                    var UserRoleName = string.Empty;
                    var roleName = string.Empty;
                    // Each role name found is appended with a trailing space. For example, links
                    // to R1 "Cashier" and R2 "Manager" give RoleName "Cashier Manager ". A link
                    // whose RoleCode matches no role adds nothing, and a user with no links gets
                    // an empty string.
                    Userroles.Where(x => x.UserId == item.UserId).ToList().ForEach(x =>
                    {
                        var rname = (roleList.Where(y => y.RoleCode == x.RoleCode)).SingleOrDefault();
                        if (rname != null)
                        {
                            roleName = rname.RoleName;
                            roleName += " ";
                            UserRoleName += roleName;
                        }


                    });
                    item.RoleName = UserRoleName;

                    // Every row starts as editable and is cleared for the fixed user ids "admin"
                    // and "ThirdUser". The second half of each condition does not depend on the
                    // row: in a linked version with _isLinkControl "1" and a signed-in user who
                    // has a HotelCode, every row becomes not editable.
                    item.Iscan = true;
                    //admin用户不能修改禁用
                    if (item.UserId.Equals("admin") || ((ServiceConnect.HotelConnect.IsLinkHotelVesion() && _isLinkControl == "1") && (!string.IsNullOrEmpty(((THUser)User.GetUser()).HotelCode))))
                    {
                        item.Iscan = false;
                    }
                    //ThirdUser用户不能修改禁用
                    if (item.UserId.Equals("ThirdUser") || ((ServiceConnect.HotelConnect.IsLinkHotelVesion() && _isLinkControl == "1") && (!string.IsNullOrEmpty(((THUser)User.GetUser()).HotelCode))))
                    {
                        item.Iscan = false;
                    }


                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Loads tab 1. It fetches the roles for the current IsLink and then every permission, and
        /// selects the first role as ShRole. It then loads that role's permissions for the
        /// remembered second-level tab. When no roles come back it returns before touching
        /// PermissionsList or the permission tabs.
        /// </summary>
        public void Refresh_Role()
        {
            // The empty collection stays in place if SearchHRole throws, so the view never sees
            // the previous role list after a failed reload.
            RolesList = new ObservableCollection<HRole>();
            //默认查询角色组树
            var parasThRole = new THRole();
            if (IsLink)
            {
                parasThRole.IsLinkRole = 1;
            }
            else
            {
                parasThRole.IsLinkRole = 0;
            }
            try
            {
                
                RolesList = ServiceConnect.WareHouseConnect.SearchHRole(parasThRole);
                // Stopping here leaves EditRole, _selectData and the permission lists as they were
                // before the call.
                if (RolesList == null || RolesList.Count <= 0)
                {
                    return;
                }


            }
            catch (Exception)
            {

                throw;
            }

            PermissionsList = new ObservableCollection<HPermission>();
            // An empty THPermission carries no filter values, so the whole permission catalog is
            // requested.
            var parasHPermission = new THPermission();
            try
            {
                PermissionsList = ServiceConnect.WareHouseConnect.SearchHPermission(parasHPermission);
            }
            catch (Exception)
            {

                throw;
            }

            if (RolesList != null)
            {
                ShRole = RolesList.FirstOrDefault();
                //加载权限信息 默认查询第一项
                ResetTab2Loaded();
                this.QueryTab2BySelectList(RolesList.First(), _selectTab2Index);
                EditRole = true;
                // Recording the first role here means that selecting the same role in the list
                // afterwards does not query again.
                _selectData = RolesList.First().RoleCode;
            }
        }


        /// <summary>
        /// The setter raises the notification, so the whole tree swap in Refresh reaches the bound
        /// tree view; changes inside nodes rely on the node collections' own notifications.
        /// </summary>
        public ObservableCollection<HDepts> outputList
        {
            get
            {
                return _outputList;
            }
            set
            {
                this._outputList = value;
                this.RaisePropertyChanged("outputList");
            }
        }

        // 绑定部门树
        private ObservableCollection<HDepts> Bind(ObservableCollection<HDepts> nodes)
        {
            // Builds the tree in one pass over the flat list. The synthetic root "0" is inserted
            // at index 0 of the caller's list. A node whose ParentId is "-1" becomes a root; any
            // other node is attached to the ThDeptses of the first node FindDownward finds with
            // its parent's code. Because the search scans the whole flat list, input order does
            // not matter. For example, [A(-1), C(parent B), B(parent A)] gives roots [0, A], with
            // B under A and C under B. A node whose parent code is absent is dropped.
            var result = new ObservableCollection<HDepts>();

            nodes.Insert(0, new HDepts { DeptCode = "0", DeptName = "全部部门", ParentId = "-1" });
            for (var i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].ParentId == "-1")
                {
                    result.Add(nodes[i]);
                }
                else
                {
                    var node = FindDownward(nodes, nodes[i].ParentId);
                    if (node != null)
                    {
                        node.ThDeptses.Add(nodes[i]);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Depth-first, pre-order search that returns the first node whose DeptCode equals id, or
        /// null. The null check at the top lets it descend into nodes whose child collection is
        /// null.
        /// </summary>
        private HDepts FindDownward(ObservableCollection<HDepts> nodes, string id)
        {
            if (nodes == null) return null;
            for (var i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].DeptCode == id) return nodes[i];
                var temp = FindDownward(nodes[i].ThDeptses, id);
                if (temp != null) return temp;
            }
            return null;
        }

        public ObservableCollection<HPermission> outputPermList { get; set; }

        // 绑定权限树
        private ObservableCollection<HPermission> BindPermission(ObservableCollection<HPermission> nodes)
        {
            // Same folding as Bind, but for the permission catalog. Roots are the nodes whose
            // ParentCode is null, children are attached through ThPermissions, and nothing
            // synthetic is inserted.
            var result = new ObservableCollection<HPermission>();

            for (var i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].ParentCode == null)
                {
                    result.Add(nodes[i]);
                }
                else
                {
                    var node = FindDownwardPermission(nodes, nodes[i].ParentCode);
                    if (node != null)
                    {
                        node.ThPermissions.Add(nodes[i]);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Pre-order search on PermCode through ThPermissions; it returns null when no node
        /// matches.
        /// </summary>
        private HPermission FindDownwardPermission(ObservableCollection<HPermission> nodes, string id)
        {
            if (nodes == null) return null;
            for (var i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].PermCode == id) return nodes[i];
                var temp = FindDownwardPermission(nodes[i].ThPermissions, id);
                if (temp != null) return temp;
            }
            return null;
        }


        /// <summary>
        /// Folds one tab's role-permission rows into a tree. Roots are rows whose ParentCode is "0"
        /// or "-1", and their parent link is set to null. Other rows go under the first row
        /// FindDownwardRolePerm finds with PermCode equal to their ParentCode, and they get that
        /// row as parent. A row whose parent is missing is neither attached nor given a parent. The
        /// tree holds the same objects as the flat list, so a checkbox set in the tree is seen by
        /// UpdateandsaveRolePerm.
        /// </summary>
        private ObservableCollection<HRolePerm> BindRolePerm(ObservableCollection<HRolePerm> nodes)
        {
            var result = new ObservableCollection<HRolePerm>();

            for (var i = 0; i < nodes.Count; i++)
            {
                if (("0").Equals(nodes[i].ParentCode) || ("-1").Equals(nodes[i].ParentCode))
                {
                    result.Add(nodes[i]);
                    nodes[i].parent = null;
                }
                else
                {
                    var node = FindDownwardRolePerm(nodes, nodes[i].ParentCode);
                    if (node != null)
                    {
                        node.ThRolePerms.Add(nodes[i]);
                        nodes[i].parent = node;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Pre-order search on PermCode through ThRolePerms; it returns null when nothing matches.
        /// </summary>
        private HRolePerm FindDownwardRolePerm(ObservableCollection<HRolePerm> nodes, string id)
        {
            if (nodes == null) return null;
            for (var i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].PermCode == id) return nodes[i];
                var temp = FindDownwardRolePerm(nodes[i].ThRolePerms, id);
                if (temp != null) return temp;
            }
            return null;
        }

        // 绑定部门树到编辑状态
        private HDepts FindDownwardEdit(ObservableCollection<HDepts> nodes)
        {
            // Returns the first node, in pre-order, that is in inline edit mode (IsVisibility
            // true), or null when none is. It is used to abandon a pending edit and to block
            // deletes while one is open.
            if (nodes == null) return null;
            for (var i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].IsVisibility) return nodes[i];
                var temp = FindDownwardEdit(nodes[i].ThDeptses);
                if (temp != null) return temp;
            }
            return null;
        }

        // 查询用户
        public void QueryWGoodsBySelectCategory(HDepts wdept)
        {
            // Reloads the user list for a picked department. A null node does nothing. Any node
            // whose ParentId is "-1", including the synthetic root, adds no department filter. The
            // node's code is stored in _dept so that Refresh filters the same way on its next run.
            if (wdept == null) return;

            var para = new THUser();
            if (wdept.ParentId != "-1")
            {
                para.DeptCode = wdept.DeptCode;
            }
            _dept = wdept.DeptCode;
            if (IsLink)
            {
                para.IsLink = 1;
            }
            else
            {
                para.IsLink = 0;
            }
            // Mirrors Refresh. While IsStop is false, only users with Forbidden = 0 are requested.
            if (!IsStop) para.Forbidden = 0;
            try
            {
                UsersList = ServiceConnect.WareHouseConnect.QueryHUser(para);
                var Userroles = ServiceConnect.WareHouseConnect.SearchHUserRole(new THUserRole());
                var roleList = ServiceConnect.WareHouseConnect.SearchHRole(new THRole());
                var hotels = ServiceConnect.HotelConnect.SearchHHotelList(new THHotel());
                // This enrichment loop matches the one in Refresh step for step. A change to the
                // hotel, role-name or Iscan rules has to be made in both places.
                foreach (var item in UsersList)
                {
                    if (!string.IsNullOrWhiteSpace(item.HotelCode))
                    {
                        var hno = (hotels.Where(x => x.HotelCode == item.HotelCode)).SingleOrDefault();
                        if (hno != null)
                        {
                            item.HotelName = hno.Name;
                        }
                    }

                    var UserRoleName = string.Empty;
                    var roleName = string.Empty;
                    Userroles.Where(x => x.UserId == item.UserId).ToList().ForEach(x =>
                    {
                        var rname = (roleList.Where(y => y.RoleCode == x.RoleCode)).SingleOrDefault();
                        if (rname != null)
                        {
                            roleName = rname.RoleName;
                            roleName += " ";
                            UserRoleName += roleName;
                        }


                    });
                    item.RoleName = UserRoleName;

                    item.Iscan = true;
                    //admin用户不能修改禁用
                    if (item.UserId.Equals("admin") || ((ServiceConnect.HotelConnect.IsLinkHotelVesion() && _isLinkControl == "1") && (!string.IsNullOrEmpty(((THUser)User.GetUser()).HotelCode))))
                    {
                        item.Iscan = false;
                    }
                    //ThirdUser用户不能修改禁用
                    if (item.UserId.Equals("ThirdUser") || ((ServiceConnect.HotelConnect.IsLinkHotelVesion() && _isLinkControl == "1") && (!string.IsNullOrEmpty(((THUser)User.GetUser()).HotelCode))))
                    {
                        item.Iscan = false;
                    }


                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        #region 切换标签给对应list赋值

        /// <summary>
        /// Switches the permission tabs to another role. hRole must not be null, because its
        /// RoleCode is read first. If the role differs from _selectData, all ten flags and lists
        /// are cleared, and only the requested tab is fetched; the other tabs load when visited.
        /// _selectData is updated only after the fetch returns, so a failed fetch leaves the old
        /// code in place.
        /// </summary>
        public void QueryRolePermBySelectRole(HRole hRole, long selectTabIndexs)
        {
            //如果是原来的角色组名称不执行查询
            if (_selectData == hRole.RoleCode) return;

            this._sTab2Item1 = false;
            this._sTab2Item2 = false;
            this._sTab2Item3 = false;
            this._sTab2Item4 = false;
            this._sTab2Item5 = false;
            this._sTab2Item6 = false;
            this._sTab2Item7 = false;
            this._sTab2Item8 = false;
            this._sTab2Item9 = false;
            this._sTab2Item10 = false;

            // Clearing every tab means a tab not yet visited for the new role shows nothing,
            // rather than the previous role's permissions, until it is loaded.
            this.RolePermsList.Clear();
            this.outputRolePermList.Clear();
            this.RolePermsList2.Clear();
            this.outputRolePermList2.Clear();
            this.RolePermsList3.Clear();
            this.outputRolePermList3.Clear();
            this.RolePermsList4.Clear();
            this.outputRolePermList4.Clear();
            this.RolePermsList5.Clear();
            this.outputRolePermList5.Clear();
            this.RolePermsList6.Clear();
            this.outputRolePermList6.Clear();
            this.RolePermsList7.Clear();
            this.outputRolePermList7.Clear();
            this.RolePermsList8.Clear();
            this.outputRolePermList8.Clear();
            this.RolePermsList9.Clear();
            this.outputRolePermList9.Clear();
            this.RolePermsList10.Clear();
            this.outputRolePermList10.Clear();

            this.QueryTab2BySelectList(hRole, selectTabIndexs);

            _selectData = hRole.RoleCode;
        }

		/// <summary>
		/// Reacts only to a real change of the second-level tab. The stored index is what
		/// Refresh_Role, AddRole and the role delete use to decide which tab to reload. A call with
		/// the current index returns even when hRole differs, so role changes go through
		/// QueryRolePermBySelectRole.
		/// </summary>
		public void QueryTab2BySelectIndex(HRole hRole, long selectTabIndexs)
		{
			if (this._selectTab2Index == selectTabIndexs) return;

			this._selectTab2Index = selectTabIndexs;

            this.QueryTab2BySelectList(hRole, selectTabIndexs);

		}

		/// <summary>
		/// Index 0 reloads tab 0 through Refresh, and any other index reloads roles through
		/// Refresh_Role. A call with the current index does nothing.
		/// </summary>
		public void QueryTab1BySelectIndex(long selectTabIndexs)
		{
			if (this._selectTab1Index == selectTabIndexs) return;

			this._selectTab1Index = selectTabIndexs;

			//tab1页面查询数据
			if (selectTabIndexs == 0)
			{
				Refresh();
			}
			else
			{
				Refresh_Role();
			}

		}

		/// <summary>
		/// Ten parallel branches. Index i uses RolePermsList(i+1), outputRolePermList(i+1),
		/// _sTab2Item(i+1) and a fixed remark label that the server filters on. A branch returns at
		/// once when its flag is set. Indexes outside 0 to 9 do nothing. For example, index 4 with
		/// _sTab2Item5 false sets the remark, fetches by RoleCode and remark, builds the tree and
		/// sets the flag, and a second call with 4 then returns at once.
		/// </summary>
		public void QueryTab2BySelectList(HRole hRole, long selectTabIndexs)
		{
			if (selectTabIndexs == 0)
			{
				if (this._sTab2Item1) return;
                this._selectremark = "前台营业";
                // The existing instances are cleared before being replaced, so a view still bound
                // to them empties even if the fetch then throws.
                this.RolePermsList.Clear();
                this.outputRolePermList.Clear();
				RolePermsList = new ObservableCollection<HRolePerm>();
                var paraHRolePem = new THRolePerm { RoleCode = hRole.RoleCode, Remark = this._selectremark };
				try
				{
					// The flat list is kept, because EditRoleHandle saves from RolePermsList;
					// outputRolePermList holds the same objects arranged as a tree.
					RolePermsList = ServiceConnect.WareHouseConnect.SearchHRolePerm(paraHRolePem);
				}
				catch (Exception)
				{

					throw;
				}
                this.outputRolePermList = BindRolePerm(RolePermsList);
                // The flag is set only after a successful fetch and bind, so an exception leaves
                // it false and the next visit tries again.
                this._sTab2Item1 = true;
			}
			if (selectTabIndexs == 1)
			{
				if (this._sTab2Item2) return;
                // Index 1: same steps as index 0, using the second set of lists and flag.
                this._selectremark = "餐饮权限";
                this.RolePermsList2.Clear();
                this.outputRolePermList2.Clear();
				RolePermsList2 = new ObservableCollection<HRolePerm>();

                var paraHRolePem = new THRolePerm() { RoleCode = hRole.RoleCode, Remark = this._selectremark };
				try
				{
					RolePermsList2 = ServiceConnect.WareHouseConnect.SearchHRolePerm(paraHRolePem);
				}
				catch (Exception)
				{

					throw;
				}
                this.outputRolePermList2 = BindRolePerm(RolePermsList2);
                this._sTab2Item2 = true;
			}
			if (selectTabIndexs == 2)
			{
				if (this._sTab2Item3) return;
                // Index 2: same steps, using the third set.
                this._selectremark = "库存管理";
                this.RolePermsList3.Clear();
                this.outputRolePermList3.Clear();
                RolePermsList3 = new ObservableCollection<HRolePerm>();

                var paraHRolePem = new THRolePerm() { RoleCode = hRole.RoleCode, Remark = this._selectremark };
				try
				{
					RolePermsList3 = ServiceConnect.WareHouseConnect.SearchHRolePerm(paraHRolePem);
				}
				catch (Exception)
				{

					throw;
				}
                this.outputRolePermList3 = BindRolePerm(RolePermsList3);
                this._sTab2Item3 = true;
			}
			if (selectTabIndexs == 3)
			{
				if (this._sTab2Item4) return;
                // Index 3: same steps, using the fourth set.
                this._selectremark = "小飞鸽";
                this.RolePermsList4.Clear();
                this.outputRolePermList4.Clear();
				RolePermsList4 = new ObservableCollection<HRolePerm>();

                var paraHRolePem = new THRolePerm() { RoleCode = hRole.RoleCode, Remark = this._selectremark };
				try
				{
					RolePermsList4 = ServiceConnect.WareHouseConnect.SearchHRolePerm(paraHRolePem);
				}
				catch (Exception)
				{

					throw;
				}
                this.outputRolePermList4 = BindRolePerm(RolePermsList4);
                this._sTab2Item4 = true;
			}
			if (selectTabIndexs == 4)
			{

				if (this._sTab2Item5) return;
                // Index 4: same steps, using the fifth set.
                this._selectremark = "房务管理";
                this.RolePermsList5.Clear();
                this.outputRolePermList5.Clear();
				RolePermsList5 = new ObservableCollection<HRolePerm>();

                var paraHRolePem = new THRolePerm() { RoleCode = hRole.RoleCode, Remark = this._selectremark };
				try
				{
					RolePermsList5 = ServiceConnect.WareHouseConnect.SearchHRolePerm(paraHRolePem);
				}
				catch (Exception)
				{

					throw;
				}
                this.outputRolePermList5 = BindRolePerm(RolePermsList5);
                this._sTab2Item5 = true;
			}
			if (selectTabIndexs == 5)
			{

				if (this._sTab2Item6) return;
                // Index 5: same steps, using the sixth set.
                this._selectremark = "营销管理";
                this.RolePermsList6.Clear();
                this.outputRolePermList6.Clear();
				RolePermsList6 = new ObservableCollection<HRolePerm>();

                var paraHRolePem = new THRolePerm() { RoleCode = hRole.RoleCode, Remark = this._selectremark };
				try
				{
					RolePermsList6 = ServiceConnect.WareHouseConnect.SearchHRolePerm(paraHRolePem);
				}
				catch (Exception)
				{

					throw;
				}
                this.outputRolePermList6 = BindRolePerm(RolePermsList6);
                this._sTab2Item6 = true;
			}
			if (selectTabIndexs == 6)
			{

				if (this._sTab2Item7) return;
                // Index 6: same steps, using the seventh set.
                this._selectremark = "财务管理";
                this.RolePermsList7.Clear();
                this.outputRolePermList7.Clear();
				RolePermsList7 = new ObservableCollection<HRolePerm>();

                var paraHRolePem = new THRolePerm() { RoleCode = hRole.RoleCode, Remark = this._selectremark };
				try
				{
					RolePermsList7 = ServiceConnect.WareHouseConnect.SearchHRolePerm(paraHRolePem);
				}
				catch (Exception)
				{

					throw;
				}
                this.outputRolePermList7 = BindRolePerm(RolePermsList7);
                this._sTab2Item7 = true;
			}
			if (selectTabIndexs == 7)
			{
				if (this._sTab2Item8) return;
                // Index 7: same steps, using the eighth set.
                this._selectremark = "后台配置";
                this.RolePermsList8.Clear();
                this.outputRolePermList8.Clear();
				RolePermsList8 = new ObservableCollection<HRolePerm>();

                var paraHRolePem = new THRolePerm() { RoleCode = hRole.RoleCode, Remark = this._selectremark };
				try
				{
					RolePermsList8 = ServiceConnect.WareHouseConnect.SearchHRolePerm(paraHRolePem);
				}
				catch (Exception)
				{

					throw;
				}
                this.outputRolePermList8 = BindRolePerm(RolePermsList8);
                this._sTab2Item8 = true;
			}
			if (selectTabIndexs == 8)
			{
				if (this._sTab2Item9) return;
                // Index 8: same steps, using the ninth set.
                this._selectremark = "特殊权限";
                this.RolePermsList9.Clear();
                this.outputRolePermList9.Clear();
				RolePermsList9 = new ObservableCollection<HRolePerm>();

                var paraHRolePem = new THRolePerm() { RoleCode = hRole.RoleCode, Remark = this._selectremark };
				try
				{
					RolePermsList9 = ServiceConnect.WareHouseConnect.SearchHRolePerm(paraHRolePem);
				}
				catch (Exception)
				{

					throw;
				}
                this.outputRolePermList9 = BindRolePerm(RolePermsList9);
                this._sTab2Item9 = true;
			}
			if (selectTabIndexs == 9)
			{
                if (this._sTab2Item10) return;
                // Index 9: same steps, using the tenth set. These lists are saved as well when a
                // role edit is committed.
                this._selectremark = "连锁权限";
                this.RolePermsList10.Clear();
                this.outputRolePermList10.Clear();
                RolePermsList10 = new ObservableCollection<HRolePerm>();

                var paraHRolePem = new THRolePerm() { RoleCode = hRole.RoleCode, Remark = this._selectremark };
                try
                {
                    RolePermsList10 = ServiceConnect.WareHouseConnect.SearchHRolePerm(paraHRolePem);
                }
                catch (Exception)
                {

                    throw;
                }
                this.outputRolePermList10 = BindRolePerm(RolePermsList10);
                this._sTab2Item10 = true;
			}
		}

        #endregion

        /// <summary>
        /// Called when the tree selection moves, it abandons the pending inline edit. Only the
        /// first editing node FindDownwardEdit finds is handled. An unsaved new node is removed
        /// from its parent. An existing node gets its name read back from the server and leaves
        /// edit mode. CancelTreeViewItemHandle repeats this logic for a given node, so the two
        /// should change together.
        /// </summary>
        public void ChangedSelectedTreeView()
        {
            var curr = FindDownwardEdit(outputList);
            if (curr == null) return;

            //如果是添加的部门类型则继续添加
            if (curr.IsAddFlag)
            {
                // AddTreeViewItemHandle set ParentId to the parent's DeptCode, so this lookup
                // finds the collection that holds the placeholder.
                var temp = FindDownward(outputList, curr.ParentId);
                if (temp != null)
                {
                    temp.ThDeptses.Remove(curr);
                }
            }
            else
            {
                //还原自己的部门名称
                var para = new THDept();
                para.DeptCode = curr.DeptCode;
                // The lookup filters by DeptCode only. With no matching row the edited name stays;
                // with several rows, the last row's name wins.
                var result = ServiceConnect.WareHouseConnect.SearchHDept(para);
                foreach (var hDeptse in result)
                {
                    curr.DeptName = hDeptse.DeptName;
                }
                curr.IsVisibility = false;
            }
        }

        public ICommand AddRoleCommand
        {
            // The command is created once and cached. Its can-execute test is CanAdd, which is
            // true while IsAdd is false.
            get { return _addRoleCommand ?? (_addRoleCommand = new RelayCommand(param => { AddRole(); }, param => CanAdd)); }
        }

        /// <summary>
        /// 添加角色
        /// </summary>
        public void AddRole()
        {
            // Adding requires a non-null ManualRole, and the reserved super-administrator name is
            // refused. The new role gets a RoleCode from GetSerialNo(Constants.HJS) and the
            // current user as creator. The save result is compared with ERROR0 for failure and
            // ERROR2 for a duplicate; any other value counts as success.
            if (ManualRole != null)
            {
                if (ManualRole == "超级管理员")
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "不能新增超级管理员" });
                    return;
                }

                var para = new THRole
                {
                    RoleName = ManualRole,
                    Creater = ((THUser)User.GetUser()).UserId,
                    RoleCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.HJS)
                };
                if (IsLink)
                {
                    para.IsLinkRole = 1;
                }
                else
                {
                    para.IsLinkRole = 0;
                }
                var result = ServiceConnect.WareHouseConnect.UpdateorAddHRole(para);
                if (result.Equals(Constants.ERROR0))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "添加失败" });
                }
                else if (result.Equals(Constants.ERROR2))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "角色已存在" });
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "添加成功" });
                    // On success the role list is reloaded, and the current second-level tab is
                    // loaded for the new role. An HRole holding only RoleCode is enough, because
                    // QueryTab2BySelectList reads no other field.
                    RolesList.Clear();
                    //默认查询角色组树
                    var parasThRole = new THRole();
                    try
                    {
                        if (IsLink)
                        {
                            parasThRole.IsLinkRole = 1;
                        }
                        else
                        {
                            parasThRole.IsLinkRole = 0;
                        }
                        RolesList = ServiceConnect.WareHouseConnect.SearchHRole(parasThRole);
                        var roles = new HRole { RoleCode = para.RoleCode };
                        ResetTab2Loaded();
                        this.QueryTab2BySelectList(roles, _selectTab2Index);
                    }
                    catch (Exception)
                    {

                        throw;
                    }
                }
            }
        }

        public ICommand EditRoleCommand
        {
            // A new DelegateCommand is built on every get. The view supplies the role row as the
            // parameter.
            get { return new DelegateCommand<HRole>(EditRoleHandle); }
        }

        /// <summary>
        /// Acts as a toggle. When ShRole is not in edit mode, it only enters edit mode: IsEditFlag
        /// and EditPermission become true and EditRole false. When ShRole is already in edit mode,
        /// it saves the role name, writes all ten permission lists under ShRole.RoleCode if that
        /// save succeeds, and then leaves edit mode whatever the result. IsAddFlag and IsVisibility
        /// are set on every call, before the branch.
        /// </summary>
        public void EditRoleHandle(HRole hRole)
        {
            ShRole = hRole;
            if (ShRole == null) return;

            ShRole.IsAddFlag = true;
            ShRole.IsVisibility = true;
            if (ShRole.IsEditFlag)
            {
                var para = new THRole
                {
                    Id = ShRole.Id,
                    RoleCode = ShRole.RoleCode,
                    RoleName = ShRole.RoleName,
                };
                if (IsLink)
                {
                    para.IsLinkRole = 1;
                }
                else
                {
                    para.IsLinkRole = 0;
                }
                // Sending Id together with RoleCode lets the same upsert call serve both add and
                // update; ERROR2 reports a name conflict.
                var result = ServiceConnect.WareHouseConnect.UpdateorAddHRole(para);
                if (result.Equals(Constants.ERROR0))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "保存失败" });
                }
                else if (result.Equals(Constants.ERROR2))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "角色已存在" });
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "保存成功" });
                    try
                    {
                        // All ten lists are passed whether or not their tab was visited. After
                        // QueryRolePermBySelectRole, unvisited tabs are empty and write nothing.
                        UpdateandsaveRolePerm(RolePermsList);//前台营业
                        UpdateandsaveRolePerm(RolePermsList2);//餐饮权限
                        UpdateandsaveRolePerm(RolePermsList3);//库存管理
                        UpdateandsaveRolePerm(RolePermsList4);//小飞鸽POS
                        UpdateandsaveRolePerm(RolePermsList5);//房务管理
                        UpdateandsaveRolePerm(RolePermsList6);//营销管理
                        UpdateandsaveRolePerm(RolePermsList7);//财务管理
                        UpdateandsaveRolePerm(RolePermsList8);//后台配置
                        UpdateandsaveRolePerm(RolePermsList9);//特别权限
                        UpdateandsaveRolePerm(RolePermsList10);//连锁权限
                    }
                    catch (Exception)
                    {

                        throw;
                    }
                }
                ShRole.IsEditFlag = false;
                EditPermission = false;
                EditRole = true;
                return;
            }
            ShRole.IsEditFlag = true;
            EditPermission = true;
            EditRole = false;
        }

        /// <summary>
        /// Writes one tab's check states for ShRole. A row is upserted unless IsSelected is exactly
        /// false. An unchecked row is deleted only when its Id is above zero, meaning it is already
        /// stored; unchecked rows never saved are skipped. For example, Id 0 checked is added, Id
        /// 12 unchecked is deleted, and Id 0 unchecked is ignored. The service results are not
        /// inspected.
        /// </summary>
        private void UpdateandsaveRolePerm(ObservableCollection<HRolePerm> obj)
        {
            foreach (var hRolePermse in obj)
            {
                var tempRolePerm = new THRolePerm
                {
                    Id = hRolePermse.Id,
                    RoleCode = ShRole.RoleCode,
                    PermCode = hRolePermse.PermCode,
                    IsLinkRole = hRolePermse.IsLinkRole ?? 0,
                    Creater = hRolePermse.Creater ?? ((THUser)User.GetUser()).UserId
                };
                if (hRolePermse.IsSelected != false)
                {
                    ServiceConnect.WareHouseConnect.UpdateorAddHRolePerm(tempRolePerm);
                }
                else
                {
                    if (tempRolePerm.Id > 0)
                    {
                        ServiceConnect.WareHouseConnect.DeleteHRolePerm(tempRolePerm);
                    }
                }
            }
        }

        /// <summary>
        /// Marks every permission tab as not loaded but leaves the lists as they are. The next
        /// QueryTab2BySelectList call for any index therefore fetches again.
        /// </summary>
        private void ResetTab2Loaded()
        {
            this._sTab2Item1 = false;
            this._sTab2Item2 = false;
            this._sTab2Item3 = false;
            this._sTab2Item4 = false;
            this._sTab2Item5 = false;
            this._sTab2Item6 = false;
            this._sTab2Item7 = false;
            this._sTab2Item8 = false;
            this._sTab2Item9 = false;
            this._sTab2Item10 = false;
        }

        public ICommand DelRoleCommand
        {
            // A new command is built on every get; its parameter is the role row to delete.
            get { return new DelegateCommand<HRole>(ExcuteDelRoleCommand); }
        }


        /// <summary>
        /// Deletes a role after a Yes/No prompt. ERROR0 means failure and ERROR2 means the role is
        /// still assigned to users. On success the role list is reloaded, the flags reset and the
        /// current tab reloaded for the first remaining role. With no role left, an HRole without a
        /// RoleCode is queried instead. A null obj ends up as a new empty THRole through the
        /// AddRoles getter, so the prompt shows a blank name.
        /// </summary>
        private void ExcuteDelRoleCommand(HRole obj)
        {
            AddRoles = obj;
            if (MessageBox.Show("确认删除【" + AddRoles.RoleName + "】此角色？", "提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                var obj1 = new THRole
                {
                    Id = AddRoles.Id,
                    RoleCode = AddRoles.RoleCode,
                };
                var result = ServiceConnect.WareHouseConnect.DeleteHRole(obj1);
                if (result.Equals(Constants.ERROR0))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "删除失败" });
                }
                else if (result.Equals(Constants.ERROR2))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "角色已在用户中使用" });
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "删除成功" });
                    RolesList.Clear();
                    //默认查询角色组树
                    var parasThRole = new THRole { IsLinkRole = (short)(IsLink ? 1 : 0) };
                    try
                    {
                        RolesList = ServiceConnect.WareHouseConnect.SearchHRole(parasThRole);
                        ResetTab2Loaded();
                        if (RolesList != null && RolesList.Count > 0)
                        {
                            //加载权限信息 默认查询第一项
                            this.QueryTab2BySelectList(RolesList.FirstOrDefault(), _selectTab2Index);
                        }
                        else
                        {
                            this.QueryTab2BySelectList(new HRole(), _selectTab2Index);
                        }

                    }
                    catch (Exception)
                    {

                        throw;
                    }
                }
            }
            return;
        }


        public ICommand AddTreeViewItemCommand
        {
            // Each department tree command is created anew on each get and receives the clicked
            // HDepts node.
            get { return new DelegateCommand<HDepts>(this.AddTreeViewItemHandle); }
        }

        public ICommand DeleteTreeViewItemCommand
        {
            get { return new DelegateCommand<HDepts>(this.DeleteTreeViewItemHandle); }
        }

        public ICommand UpdateTreeViewItemCommand
        {
            get { return new DelegateCommand<HDepts>(this.UpdateTreeViewItemHandle); }
        }

        public ICommand SaveTreeViewItemCommand
        {
            get { return new DelegateCommand<HDepts>(this.SaveTreeViewItemHandle); }
        }

        public ICommand CancelTreeViewItemCommand
        {
            get { return new DelegateCommand<HDepts>(this.CancelTreeViewItemHandle); }
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="wgoods"></param>
        public void AddTreeViewItemHandle(HDepts wgoods)
        {
            // Inserts an unsaved placeholder at the top of the clicked node's children. Its
            // ParentId is the clicked node's DeptCode, and it is flagged as new, in edit mode and
            // selected. Nothing reaches the server until SaveTreeViewItemHandle runs; a cancel or
            // a selection change removes it again. The clicked node's ThDeptses must not be null.
            if (wgoods == null) return;

            var obj = new HDepts { ParentId = wgoods.DeptCode };
            wgoods.ThDeptses.Insert(0, obj);
            obj.IsAddFlag = true;
            obj.IsVisibility = true;
            obj.IsSelected = true;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="hdepts"></param>
        public void DeleteTreeViewItemHandle(HDepts hdepts)
        {
            // The synthetic root is recognised by its name and refused before the null check and
            // the confirmation prompt.
            if (hdepts != null && hdepts.DeptName != null && hdepts.DeptName == "全部部门")
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "不能删除全部部门" });
                return;
            }
            if (hdepts == null) return;
            if (UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.TOOLTIPDEL) != true) return;
            // While any node is open for edit or add, deletes are refused, so the tree cannot
            // change under a pending placeholder.
            if (FindDownwardEdit(outputList) != null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "存在正在编辑或新增的部门" });
                return;
            }
            if (hdepts.Id == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该部门不存在" });
            }
            // The parent is located so that the node can be detached from its ThDeptses once the
            // server confirms the delete.
            var dept = FindDownward(outputList, hdepts.ParentId);
            if (!(string.IsNullOrEmpty(dept.DeptCode) && string.IsNullOrEmpty(dept.DeptName)))
            {
                var para = new THDept
                {
                    DeptName = hdepts.DeptName,
                    DeptCode = hdepts.DeptCode,
                    Id = hdepts.Id,
                    IsChanged = true,
                    IsDeleted = false
                };
                if (IsLink)
                {
                    para.IsGroupDept = 1;
                }
                else
                {
                    para.IsGroupDept = 0;
                }
                // The node leaves the tree only on SUCCESS. ERROR2 reports users still assigned to
                // the department, and the tree is left unchanged for any result other than
                // SUCCESS.
                var result = ServiceConnect.WareHouseConnect.DeleteHDept(para);
                if (result.Equals(Constants.SUCCESS))
                {
                    dept.ThDeptses.Remove(hdepts);
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SUCCESS });
                }
                else if (result.Equals(Constants.ERROR2))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该部门下有用户存在！" });
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "删除失败" });
                }
            }
            return;
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="wgoods"></param>
        public void UpdateTreeViewItemHandle(HDepts wgoods)
        {
            // Opens an existing node for inline edit. The synthetic root is refused. Clearing
            // IsAddFlag makes a later save send an update and a later cancel read the name back
            // from the server.
            if (wgoods != null && wgoods.DeptName != null && wgoods.DeptName == "全部部门")
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "不能修改全部部门" });
                return;
            }
            if (wgoods == null) return;
            wgoods.IsAddFlag = false;
            wgoods.IsVisibility = true;
            wgoods.IsSelected = true;
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="hdept"></param>
        public void SaveTreeViewItemHandle(HDepts hdept)
        {
            // Saves an inline edit. An empty name is refused and keeps edit mode open; otherwise
            // edit mode closes before the server call. A new node gets a code from
            // GetSerialNo(Constants.HBM) and its parent's DeptCode as ParentId. An existing node
            // sends only its name and Id, with IsChanged true. IsAddFlag is cleared whatever the
            // result.
            if (hdept == null) return;
            if (string.IsNullOrEmpty(hdept.DeptName))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请输入部门名称" });
                return;
            }
            hdept.IsVisibility = false;

            // The parent is read only in the add branch, where its DeptCode becomes the new
            // department's ParentId.
            var dept = FindDownward(outputList, hdept.ParentId);
            THDept para;
            if (hdept.IsAddFlag)
            {
                para = new THDept
                {
                    DeptCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.HBM),
                    DeptName = hdept.DeptName,
                    Id = hdept.Id,
                    IsChanged = false,
                    IsDeleted = false,
                    ParentId = dept.DeptCode
                };
            }
            else
            {
                para = new THDept
                {
                    DeptName = hdept.DeptName,
                    Id = hdept.Id,
                    IsChanged = true,
                    IsDeleted = false
                };
            }
            if (IsLink)
            {
                para.IsGroupDept = 1;
            }
            else
            {
                para.IsGroupDept = 0;
            }
            var result = ServiceConnect.WareHouseConnect.UpdateorAddHDept(para);
            if (result.Equals(Constants.ERROR0))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR0 });
            }
            else if (result.Equals(Constants.ERROR2))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR2 });
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SUCCESS });
                // After a successful add, the department is looked up by its new code, and the
                // stored Id and DeptCode are copied back. Later edits and deletes then target the
                // stored row. First() throws if that lookup returns nothing.
                if (hdept.IsAddFlag)
                {
                    var hDept = new THDept { DeptCode = para.DeptCode };
                    if (IsLink)
                    {
                        hDept.IsGroupDept = 1;
                    }
                    else
                    {
                        hDept.IsGroupDept = 0;
                    }
                    var obj = ServiceConnect.WareHouseConnect.SearchHDept(hDept);
                    hdept.Id = obj.First().Id;
                    hdept.DeptCode = obj.First().DeptCode;
                }
            }
            hdept.IsAddFlag = false;
        }

        /// <summary>
        /// 取消选择的目录
        /// </summary>
        /// <param name="wgoods"></param>
        public void CancelTreeViewItemHandle(HDepts wgoods)
        {
            // Cancels the edit on the given node, with the same two paths as
            // ChangedSelectedTreeView. A new placeholder is removed from its parent. An existing
            // node gets its last stored name back and leaves edit mode; with no matching row the
            // edited name stays, and with several the last one wins.
            if (wgoods == null) return;
            if (wgoods.IsAddFlag)
            {
                var dept = FindDownward(outputList, wgoods.ParentId);
                if (dept != null)
                {
                    dept.ThDeptses.Remove(wgoods);
                }
            }
            else
            {
                //还原自己的部门名称
                var para = new THDept();
                para.DeptCode = wgoods.DeptCode;
                var result = ServiceConnect.WareHouseConnect.SearchHDept(para);
                foreach (var hDeptse in result)
                {
                    wgoods.DeptName = hDeptse.DeptName;
                }
                wgoods.IsVisibility = false;
            }
        }

        public void ExcuteStopCommand(HUser obj)
        {
            // Toggles the user's disabled state. Forbidden 1 is sent as 0 (enable), and any other
            // value is sent as 1 (disable). Only Id and Forbidden are sent. After success Refresh
            // reloads the list, so with IsStop false a user who was just disabled drops out of it
            // because of the Forbidden = 0 filter.
            AddUser = obj;
            string tooltip;
            var tempParam = new THUser { Id = AddUser.Id };
            if (AddUser.Forbidden == 1)
            {
                tempParam.Forbidden = 0;
                tooltip = "启用";
            }
            else
            {
                tempParam.Forbidden = 1;
                tooltip = "禁用";
            }
            try
            {
                if (!ServiceConnect.WareHouseConnect.UpdateHUser(tempParam))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = tooltip + "失败！" });
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = tooltip + "成功！" });
                    Refresh();
                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        public void ExcuteDelCommand(HUser obj)
        {
            // Deletes a user after confirmation, sending Id and UserId. ERROR0 shows a failure.
            // ERROR2 shows a second prompt, and either answer ends the method without reloading.
            // Any other result reloads the list through Refresh.
            AddUser = obj;
            if (UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.TOOLTIPDEL) != true) return;
            try
            {
                var tempParam = new THUser
                {
                    Id = AddUser.Id,
                    UserId = AddUser.UserId
                };
                var result = ServiceConnect.WareHouseConnect.DeleteHUser(tempParam);
                if (result.Equals(Constants.ERROR0))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "删除失败" });
                }
                else if (result.Equals(Constants.ERROR2))
                {
                    //需要询问用户
                    if (UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.TOOLTIPDELUSER) != true) return;
                }
                else
                {
                    Refresh();
                }
            }
            catch (Exception)
            {

                throw;
            }
        }





        /// <summary>
        /// The setter refreshes on every assignment, including one that does not change the value,
        /// so each toggle repeats all the server calls of Refresh.
        /// </summary>
        public bool IsStop
        {
            get
            {
                return _isStop;
            }

            set
            {
                _isStop = value;
                RaisePropertyChanged("IsStop");
                Refresh();
            }
        }

        /// <summary>
        /// Set to Hidden by OnNavigatedTo when the M_YHGL constant is "1" for a user tied to a
        /// hotel.
        /// </summary>
        public Visibility YhVisibility
        {
            get
            {
                return _YhVisibility;
            }

            set
            {
                _YhVisibility = value;
                RaisePropertyChanged("YhVisibility");
            }
        }

        /// <summary>
        /// Backing state for link mode. Refresh and OnNavigatedTo write it, and the query and save
        /// builders read it to choose 1 or 0.
        /// </summary>
        public bool IsLink
        {
            get
            {
                return _IsLink;
            }

            set
            {
                _IsLink = value;
                RaisePropertyChanged("IsLink");
            }
        }



        #region 验证
        /// <summary>
        /// Only the "_name" key is validated, and it maps to AddUser.Name.
        /// </summary>
        private static readonly string[] ValidatedProperties = { "_name" };

        private string error;

        /// <summary>
        /// The shared error field is reset on every call, so it reflects only the last property
        /// checked.
        /// </summary>
        private string GetValidationError(string propertyName)
        {
            error = null;

            if (propertyName == "_name")
            {
                error = ValidateFirstName();
            }

            return error;
        }

        /// <summary>
        /// AddUser is created empty when unset, so validation fails until a name is entered. For
        /// example, a name of "  " fails the check and yields the empty-name message.
        /// </summary>
        private string ValidateFirstName()
        {
            if (IsStringMissing(AddUser.Name))
            {
                return "姓名不能为空！";
            }

            return null;
        }

        private static bool IsStringMissing(string value)
        {
            // A string of only whitespace counts as missing, the same as null or empty.
            return string.IsNullOrEmpty(value) || value.Trim() == string.Empty;
        }

        public bool CanSave
        {
            get
            {
                return IsValid;
            }
        }

        public bool IsValid
        {
            get
            {
                // True only when every validated property returns no error; with the single
                // "_name" entry, this reduces to AddUser.Name holding a non-blank value.
                return ValidatedProperties.All(property => GetValidationError(property) == null);
            }
        }

        #endregion


        #region 命令
        private bool _isAdd;
        public bool IsAdd
        {
            get { return _isAdd; }
            set
            {
                _isAdd = value;
                RaisePropertyChanged("IsAdd");
            }
        }
        /// <summary>
        /// The inverse of IsAdd, and the can-execute test of AddRoleCommand.
        /// </summary>
        public bool CanAdd
        {
            get
            {
                return (IsAdd == true) ? false : true;
            }
        }

        public bool CanCannel
        {
            // Always true, so cancel is never disabled.
            get { return true; }
        }
        #endregion

        #region 集合
        private ObservableCollection<HDepts> _thDepts;
        public ObservableCollection<HDepts> DeptsList
        {
            // Each collection getter creates an empty instance when unset. Clear() calls and Bind
            // never meet null, even before the first load.
            get { return _thDepts ?? (_thDepts = new ObservableCollection<HDepts>()); }
            set
            {
                _thDepts = value;
                RaisePropertyChanged("DeptsList");
            }
        }
        private ObservableCollection<HUser> _thUsers;
        public ObservableCollection<HUser> UsersList
        {
            get { return _thUsers ?? (_thUsers = new ObservableCollection<HUser>()); }
            set
            {
                _thUsers = value;
                RaisePropertyChanged("UsersList");
            }
        }

        private ObservableCollection<HRole> _thRoles;
        public ObservableCollection<HRole> RolesList
        {
            get { return _thRoles ?? (_thRoles = new ObservableCollection<HRole>()); }
            set
            {
                _thRoles = value;
                RaisePropertyChanged("RolesList");
            }
        }

        private ObservableCollection<HPermission> _thPermission;
        public ObservableCollection<HPermission> PermissionsList
        {
            get { return _thPermission ?? (_thPermission = new ObservableCollection<HPermission>()); }
            set
            {
                _thPermission = value;
                RaisePropertyChanged("PermissionsList");
            }
        }

        #region --前台营业
        private ObservableCollection<HRolePerm> _thRolePerm;
        /// <summary>
        /// The flat role-permission rows for tab 0. EditRoleHandle saves from this list, and the
        /// tree in outputRolePermList holds the same objects.
        /// </summary>
        public ObservableCollection<HRolePerm> RolePermsList
        {
            get { return _thRolePerm ?? (_thRolePerm = new ObservableCollection<HRolePerm>()); }
            set
            {
                _thRolePerm = value;
                RaisePropertyChanged("RolePermsList");
            }
        }
        #endregion

        #region --餐饮权限

        private ObservableCollection<HRolePerm> _thRolePerm2;
        /// <summary>
        /// The flat rows for tab 1, loaded by QueryTab2BySelectList index 1 and saved by
        /// EditRoleHandle.
        /// </summary>
        public ObservableCollection<HRolePerm> RolePermsList2
        {
            get { return _thRolePerm2 ?? (_thRolePerm2 = new ObservableCollection<HRolePerm>()); }
            set
            {
                _thRolePerm2 = value;
                RaisePropertyChanged("RolePermsList2");
            }
        }
        #endregion

        #region 仓库管理
        private ObservableCollection<HRolePerm> _thRolePerm3;
        /// <summary>
        /// The flat rows for tab 2.
        /// </summary>
        public ObservableCollection<HRolePerm> RolePermsList3
        {
            get { return _thRolePerm3 ?? (_thRolePerm3 = new ObservableCollection<HRolePerm>()); }
            set
            {
                _thRolePerm3 = value;
                RaisePropertyChanged("RolePermsList3");
            }
        }
        #endregion

        #region 小飞鸽POS
        private ObservableCollection<HRolePerm> _thRolePerm4;
        /// <summary>
        /// The flat rows for tab 3.
        /// </summary>
        public ObservableCollection<HRolePerm> RolePermsList4
        {
            get { return _thRolePerm4 ?? (_thRolePerm4 = new ObservableCollection<HRolePerm>()); }
            set
            {
                _thRolePerm4 = value;
                RaisePropertyChanged("RolePermsList4");
            }
        }
        #endregion

        #region 房务管理
        private ObservableCollection<HRolePerm> _thRolePerm5;
        /// <summary>
        /// The flat rows for tab 4.
        /// </summary>
        public ObservableCollection<HRolePerm> RolePermsList5
        {
            get { return _thRolePerm5 ?? (_thRolePerm5 = new ObservableCollection<HRolePerm>()); }
            set
            {
                _thRolePerm5 = value;
                RaisePropertyChanged("RolePermsList5");
            }
        }
        #endregion

        #region 营销管理
        private ObservableCollection<HRolePerm> _thRolePerm6;
        /// <summary>
        /// The flat rows for tab 5.
        /// </summary>
        public ObservableCollection<HRolePerm> RolePermsList6
        {
            get { return _thRolePerm6 ?? (_thRolePerm6 = new ObservableCollection<HRolePerm>()); }
            set
            {
                _thRolePerm6 = value;
                RaisePropertyChanged("RolePermsList6");
            }
        }
        #endregion

        #region 财务管理

        private ObservableCollection<HRolePerm> _thRolePerm7;
        /// <summary>
        /// The flat rows for tab 6.
        /// </summary>
        public ObservableCollection<HRolePerm> RolePermsList7
        {
            get { return _thRolePerm7 ?? (_thRolePerm7 = new ObservableCollection<HRolePerm>()); }
            set
            {
                _thRolePerm7 = value;
                RaisePropertyChanged("RolePermsList7");
            }
        }
        #endregion

        #region 后台配置

        private ObservableCollection<HRolePerm> _thRolePerm8;
        /// <summary>
        /// The flat rows for tab 7.
        /// </summary>
        public ObservableCollection<HRolePerm> RolePermsList8
        {
            get { return _thRolePerm8 ?? (_thRolePerm8 = new ObservableCollection<HRolePerm>()); }
            set
            {
                _thRolePerm8 = value;
                RaisePropertyChanged("RolePermsList8");
            }
        }
        #endregion

        #region 特殊权限

        private ObservableCollection<HRolePerm> _thRolePerm9;
        /// <summary>
        /// The flat rows for tab 8.
        /// </summary>
        public ObservableCollection<HRolePerm> RolePermsList9
        {
            get { return _thRolePerm9 ?? (_thRolePerm9 = new ObservableCollection<HRolePerm>()); }
            set
            {
                _thRolePerm9 = value;
                RaisePropertyChanged("RolePermsList9");
            }
        }
        #endregion
        #region 连锁权限
        private ObservableCollection<HRolePerm> _thRolePerm10;
        /// <summary>
        /// The flat rows for tab 9, the last index QueryTab2BySelectList handles.
        /// </summary>
        public ObservableCollection<HRolePerm> RolePermsList10
        {
            get { return _thRolePerm10 ?? (_thRolePerm10 = new ObservableCollection<HRolePerm>()); }
            set
            {
                _thRolePerm10 = value;
                RaisePropertyChanged("RolePermsList10");
            }
        }
        #endregion
        #region --前台营业

        private ObservableCollection<HRolePerm> _outputRolePermList;
        /// <summary>
        /// Root rows of the tab 0 permission tree, as built by BindRolePerm. It is replaced on each
        /// reload and cleared when the role changes.
        /// </summary>
        public ObservableCollection<HRolePerm> outputRolePermList
        {
            get { return _outputRolePermList ?? (_outputRolePermList = new ObservableCollection<HRolePerm>()); }
            set
            {
                _outputRolePermList = value;
                RaisePropertyChanged("outputRolePermList");
            }
        }
        #endregion

        #region --餐饮权限

        private ObservableCollection<HRolePerm> _outputRolePermList2;
        /// <summary>
        /// Tree roots for tab 1. Every outputRolePermList below follows the same replace-and-clear
        /// pattern for its own tab index.
        /// </summary>
        public ObservableCollection<HRolePerm> outputRolePermList2
        {
            get { return _outputRolePermList2 ?? (_outputRolePermList2 = new ObservableCollection<HRolePerm>()); }
            set
            {
                _outputRolePermList2 = value;
                RaisePropertyChanged("outputRolePermList2");
            }
        }
        #endregion

        #region 仓库管理

        private ObservableCollection<HRolePerm> _outputRolePermList3;
        public ObservableCollection<HRolePerm> outputRolePermList3
        {
            get { return _outputRolePermList3 ?? (_outputRolePermList3 = new ObservableCollection<HRolePerm>()); }
            set
            {
                _outputRolePermList3 = value;
                RaisePropertyChanged("outputRolePermList3");
            }
        }
        #endregion

        #region 小飞鸽POS

        private ObservableCollection<HRolePerm> _outputRolePermList4;
        public ObservableCollection<HRolePerm> outputRolePermList4
        {
            get { return _outputRolePermList4 ?? (_outputRolePermList4 = new ObservableCollection<HRolePerm>()); }
            set
            {
                _outputRolePermList4 = value;
                RaisePropertyChanged("outputRolePermList4");
            }
        }
        #endregion

        #region 房务管理

        private ObservableCollection<HRolePerm> _outputRolePermList5;
        public ObservableCollection<HRolePerm> outputRolePermList5
        {
            get { return _outputRolePermList5 ?? (_outputRolePermList5 = new ObservableCollection<HRolePerm>()); }
            set
            {
                _outputRolePermList5 = value;
                RaisePropertyChanged("outputRolePermList5");
            }
        }
        #endregion

        #region 营销管理

        private ObservableCollection<HRolePerm> _outputRolePermList6;
        public ObservableCollection<HRolePerm> outputRolePermList6
        {
            get { return _outputRolePermList6 ?? (_outputRolePermList6 = new ObservableCollection<HRolePerm>()); }
            set
            {
                _outputRolePermList6 = value;
                RaisePropertyChanged("outputRolePermList6");
            }
        }
        #endregion

        #region 财务管理

        private ObservableCollection<HRolePerm> _outputRolePermList7;
        public ObservableCollection<HRolePerm> outputRolePermList7
        {
            get { return _outputRolePermList7 ?? (_outputRolePermList7 = new ObservableCollection<HRolePerm>()); }
            set
            {
                _outputRolePermList7 = value;
                RaisePropertyChanged("outputRolePermList7");
            }
        }
        #endregion

        #region 后台配置
        private ObservableCollection<HRolePerm> _outputRolePermList8;
        public ObservableCollection<HRolePerm> outputRolePermList8
        {
            get { return _outputRolePermList8 ?? (_outputRolePermList8 = new ObservableCollection<HRolePerm>()); }
            set
            {
                _outputRolePermList8 = value;
                RaisePropertyChanged("outputRolePermList8");
            }
        }
        #endregion

        #region 特殊权限

        private ObservableCollection<HRolePerm> _outputRolePermList9;
        public ObservableCollection<HRolePerm> outputRolePermList9
        {
            get { return _outputRolePermList9 ?? (_outputRolePermList9 = new ObservableCollection<HRolePerm>()); }
            set
            {
                _outputRolePermList9 = value;
                RaisePropertyChanged("outputRolePermList9");
            }
        }
        #endregion
        #region 连锁权限
        private ObservableCollection<HRolePerm> _outputRolePermList10;
        public ObservableCollection<HRolePerm> outputRolePermList10
        {
            get { return _outputRolePermList10 ?? (_outputRolePermList10 = new ObservableCollection<HRolePerm>()); }
            set
            {
                _outputRolePermList10 = value;
                RaisePropertyChanged("outputRolePermList10");
            }
        }
        #endregion
        #endregion

        #region 屬性

        /// <summary>
        /// Shown only in link mode. Refresh and OnNavigatedTo recompute it and collapse it for a
        /// user tied to a hotel.
        /// </summary>
        public Visibility LinkRightsVisibility
        {
            get { return _LinkRightsVisibility; }
            set
            {
                _LinkRightsVisibility = value;
                RaisePropertyChanged("LinkRightsVisibility");
            }
        }

        private bool _editPermission;
        /// <summary>
        /// True while a role is in edit mode, set by EditRoleHandle opposite to EditRole.
        /// </summary>
        public bool EditPermission
        {
            get { return _editPermission; }
            set
            {
                _editPermission = value;
                RaisePropertyChanged("EditPermission");
            }
        }

        private bool _editRole;
        /// <summary>
        /// False while a role is being edited. Refresh_Role sets it back to true after loading.
        /// </summary>
        public bool EditRole
        {
            get { return _editRole; }
            set
            {
                _editRole = value;
                RaisePropertyChanged("EditRole");
            }
        }

        private string _manualRole;
        /// <summary>
        /// Name typed for a new role. AddRole does nothing while it is null.
        /// </summary>
        public string ManualRole
        {
            get { return _manualRole; }
            set
            {
                _manualRole = value;
                RaisePropertyChanged("ManualRole");
            }
        }

        #endregion

        private HUser _addUser;
        private THRole _addRoles;
        private HRole _shRole;
        public HUser AddUser
        {
            // Falls back to a new empty HUser when unset, so validation and the user handlers can
            // read fields without a null check. The stop and delete handlers assign the row being
            // acted on.
            get { return _addUser ?? (_addUser = new HUser()); }
            set
            {
                _addUser = value;
                RaisePropertyChanged("AddUser");
            }
        }

        public THRole AddRoles
        {
            // The role picked for deletion; a new empty THRole replaces null.
            get { return _addRoles ?? (_addRoles = new THRole()); }
            set
            {
                _addRoles = value;
                RaisePropertyChanged("AddRoles");
            }
        }
        public HRole ShRole
        {
            // The role whose permissions are shown and edited. A new empty HRole replaces null,
            // and UpdateandsaveRolePerm reads its RoleCode for every row it writes.
            get { return _shRole ?? (_shRole = new HRole()); }
            set
            {
                _shRole = value;
                RaisePropertyChanged("ShRole");
            }
        }


        /// <summary>
        /// Check if the current view can navigate to the desired view.
        /// </summary>
        /// <param name="navigationContext">The navigation context</param>
        /// <returns>True if it can navigate</returns>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets Prism reuse this instance for every navigation request to the
            // view, instead of creating a new one.
            return true;
        }

        /// <summary>
        /// Triggered when the view is no longer the current view.
        /// </summary>
        /// <param name="navigationContext">The navigation context</param>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Triggered when the view becomes the current view.
        /// </summary>
        /// <param name="navigationContext">The navigation context</param>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Repeats the link-mode decision of Refresh without reloading any list. For a user
            // tied to a hotel, it also reads M_YHGL fresh rather than using the cached
            // _isLinkControl, and hides YhVisibility when the value is "1". First() throws if the
            // constant is missing.
            if (ServiceConnect.HotelConnect.IsLinkHotelVesion())
            {
                IsLink = true;
                _IsLink = true;
                LinkRightsVisibility = Visibility.Visible;
                if (!string.IsNullOrEmpty(((THUser)User.GetUser()).HotelCode))
                {
                    if (ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = "M_YHGL" }).First().FirstValue == "1")
                    {
                        YhVisibility = Visibility.Hidden;
                    }

                    LinkRightsVisibility = Visibility.Collapsed;
                    IsLink = false;
                }


            }
            else
            {
                LinkRightsVisibility = Visibility.Collapsed;
                IsLink = false;
            }

        }
    }
}
