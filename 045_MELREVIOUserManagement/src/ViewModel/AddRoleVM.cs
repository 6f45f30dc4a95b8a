/*
 * View model for a dialog that adds, edits or only views a role and its permission assignments.
 * Either constructor first fixes the mode flags (centre or single-store role, read-only or
 * editable) and then starts TaskRefresh, which loads the role's flat permission list in the
 * background. GetRolePermission splits that flat list into up to three trees, each hung under a
 * synthetic root node. When the user confirms, ConfirmCommand picks EditRoleHandle or AddRole by
 * comparing the DisPlayName text. Both save the role through UserConnect and then write every
 * entry of RolePermsList back according to its IsSelected state.
 */
using MELREVIO.Server.Contracts;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using System.Threading.Tasks;
using System;
using System.Windows;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.BaseModel;
using ALMERO.Common;
using MELREVIO.UserManagement.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.Utils;
using MELREVIO.Controls.NotificationShowMessage;

namespace MELREVIO.UserManagement.ViewModel
{
    public class AddRoleVM : BaseViewModel
    {
        /// <summary>
        /// Snapshot of the logged-in user taken at construction; its HotelCode scopes the
        /// permission query and the saves, and its UserId becomes the creator.
        /// </summary>
        private MELREVIO.Shared.UserCommon.StockUsersInfo CurrentUser;

        /// <summary>
        /// Any BusinessSource other than 2 counts as PMS here, and that choice decides which
        /// centre/single-store branch the default constructor takes.
        /// </summary>
        public bool IsPms = false;
        public bool _IsSynthesis = true;

        /// <summary>
        /// Constructor for a new role. Every flag that GetRolePermission reads (IsEnabled,
        /// _IsSynthesis) is set before TaskRefresh runs, because the background load reads them
        /// immediately.
        /// </summary>
        public AddRoleVM()
        {
            CurrentUser = StockUsers.GetStockUser();
            IsPms = StockUsers.GetStockUser().BusinessSource != 2;

            _IsSynthesis = true;//启动综合版之前都是表示的综合版

            _IsShowPms = true;
            isLoginFailed = true;
            _isCanEnabled = true;
            _linkRolePermList = new ObservableCollection<HRolePerm>();
            _cyRolePermList = new ObservableCollection<HRolePerm>();

            _LinkRightsVisibility = Visibility.Collapsed;
            this.DisPlayName = "新增角色";

            // Centre mode is offered only to PMS users on a linked installation whose HotelCode is
            // empty. Every other path ends in single-store mode with the centre choice hidden.
            if (IsPms)
            {
                IsLink = UserConnect.IsLinkHotelVesion();
                if (IsLink)
                {
                    //正常登录用户，如果是集团权限则不能设置单店权限，
                    //如果是单店权限则只能设置单店权限
                    IsCenter = true;
                    IsShowCenter = Visibility.Visible;
                    IsSingle = false;
                    IsShowSingle = Visibility.Visible;
                    if (!string.IsNullOrEmpty(CurrentUser.HotelCode))
                    {
                        IsCenter = false;
                        IsShowCenter = Visibility.Collapsed;
                        IsSingle = true;
                        IsShowSingle = Visibility.Visible;
                    }
                }
                else
                {
                    IsSingle = true;
                    IsShowSingle = Visibility.Visible;
                    IsCenter = false;
                    IsShowCenter = Visibility.Collapsed;
                }
            }
            else
            {
                IsCenter = false;
                IsShowCenter = Visibility.Collapsed;
                IsSingle = true;
                IsShowSingle = Visibility.Visible;
            }
            //如果是集团管理员新增角色只能新增集团角色
            if (IsCenter)
            {
                // IsEnabled is what GetRolePermission checks to decide whether to build the Link
                // (group) tree, so a new single-store role never gets one.
                IsEnabled = true;
            }
            _IsSynthesis = GetSynthesisType();
            // A new role has no code yet, so a serial code is fetched first; the permission query
            // below is keyed by this code.
            ShRole.RoleCode = UserConnect.GetCommonSerialCode(Constants.HJS);
            // Only RoleCode matters to GetRolePermission, so a bare HRole carrying the new code is
            // enough.
            this.TaskRefresh(new HRole() { RoleCode =ShRole.RoleCode });

        }

        /// <summary>
        /// 获取是否是综合版，如果不是综合版则新增角色不能关联点餐权限
        /// </summary>
        /// <returns></returns>

        private bool GetSynthesisType()
        {
            return UserConnect.IsSynthesis();
        }
        /// <summary>
        /// 修改角色构造函数
        /// </summary>
        /// <param name="hRole">角色</param>
        /// <param name="flag">指定标志
        /// 如果是0则表示不是查看功能,如果是1则表示查看功能</param>
        public AddRoleVM(HRole hRole, int flag)
        {
            CurrentUser = StockUsers.GetStockUser();
            IsPms = StockUsers.GetStockUser().BusinessSource != 2;

            _IsSynthesis = true;
            _IsShowPms = true;
            isLoginFailed = true;
            _isCanEnabled = true;
            _linkRolePermList = new ObservableCollection<HRolePerm>();
            _cyRolePermList = new ObservableCollection<HRolePerm>();

            _LinkRightsVisibility = Visibility.Collapsed;
            this.DisPlayName = "修改角色";
            // The title string set here also selects the behaviour of ConfirmCommand: "查看权限" makes
            // confirm do nothing, and "修改角色" routes to EditRoleHandle.
            if (flag == 1)
            {
                this.DisPlayName = "查看权限";
            }
            // The dialog works on a copy, so the caller's HRole is not changed by edits that are
            // never confirmed.
            ShRole = hRole.Copy();
            if (flag == 1)
            {
                IsCanEnabled = false;
            }

            // IsLinkRole == 1 marks a centre role. Only then is IsEnabled set, so only then is the
            // Link tree built.
            if (ShRole.IsLinkRole == 1)
            {
                IsCenter = true;
                IsEnabled = true;
                IsShowCenter = Visibility.Visible;
                IsSingle = false;
                IsShowSingle = Visibility.Collapsed;
            }
            else
            {
                IsCenter = false;
                IsShowCenter = Visibility.Collapsed;
                IsSingle = true;
                IsShowSingle = Visibility.Visible;
            }
            _IsSynthesis = GetSynthesisType();
            TaskRefresh(ShRole);
        }

        /// <summary>
        /// 任务刷新
        /// </summary>
        /// <param name="hRole">角色</param>
        private void TaskRefresh(HRole hRole)
        {
            IsBusy = true;
            Task task = new Task(() =>
            {
                GetRolePermission(hRole);//查询当前角色的所有权限
            });
            task.Start();
            task.ContinueWith(t => { IsBusy = false; });
        }

        /// <summary>
        /// 获取角色权限数据,存放到权限列表中
        /// </summary>
        public void GetRolePermission(HRole hRole)
        {
            // Lists are cleared first so a reload starts empty. A tree that is not rebuilt below
            // (Link when IsEnabled is false, catering when not synthesis) then stays empty.
            RolePermsList.Clear();
            outputRolePermList.Clear();
            LinkRolePermList.Clear();
            CyRolePermList.Clear();
            THRolePerm thRolePerm = new THRolePerm
            {
                RoleCode = hRole.RoleCode,
                HotelCode = CurrentUser.HotelCode
            };
            RolePermsList = UserConnect.GetHRolePerm(thRolePerm);
            ObservableCollection<HRolePerm> thRolePermLink = new ObservableCollection<HRolePerm>();
            ObservableCollection<HRolePerm> thRolePermSh = new ObservableCollection<HRolePerm>();
            if (IsEnabled)//集团管理员
            {
                //权限是编辑模式下，且角色是集团角色
                thRolePermLink = RolePermsList.Where(p => p.PermCode.Contains("Link")).ToObservableCollection();//获取Link开头的权限(集团权限)数据
                // Synthetic root with PermCode "0": entries whose ParentCode is "0" hang under it.
                // It is added only to the filtered copy, never to RolePermsList, so it is never
                // saved.
                thRolePermLink.Add(new HRolePerm() { ParentCode = "-2", PermName = "集团", PermCode = "0" });
                LinkRolePermList = BindRolePerm(thRolePermLink);//将Link开头的权限(集团权限)数据转化成树结构
            }

            // Everything that is neither Link nor TypeCode 1 goes here. A Link entry with TypeCode
            // 1 falls into both the Link and the catering trees.
            thRolePermSh = RolePermsList.Where(p => !p.PermCode.Contains("Link") && p.TypeCode != 1).ToObservableCollection();//获取不是Link开头的权限(单店权限除了餐饮)数据
            thRolePermSh.Add(new HRolePerm() { ParentCode = "-2", PermName = "客房", PermCode = "0" });
            outputRolePermList = BindRolePerm(thRolePermSh);//将不是Link开头的权限(单店权限除了餐饮)数据转化成树结构

            // Catering (TypeCode 1) permissions get their own tree only in the synthesis edition;
            // otherwise CyRolePermList stays empty.
            if (_IsSynthesis)
            {
                ObservableCollection<HRolePerm> CySh = RolePermsList.Where(c => c.TypeCode == 1).ToObservableCollection();
                CySh.Add(new HRolePerm() { ParentCode = "-2", PermName = "餐饮", PermCode = "0" });
                CyRolePermList = BindRolePerm(CySh);//将 餐饮权限数据转化成树结构
            }
        }


        /// <summary>
        /// 树形结构数据转换
        /// </summary>
        /// <param name="nodes"></param>
        /// <returns></returns>
        private ObservableCollection<HPermission> GetPermission(ObservableCollection<HPermission> nodes)
        {

            var list = new ObservableCollection<HPermission>();

            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].ParentCode == null) //查找根节点 进行循环 
                {
                    list.Add(nodes[i]);
                }
                else //非根节点
                {
                    HPermission hPermission = FindDownwardPermission(nodes, nodes[i].ParentCode);//查找当前节点的父节点
                    if (hPermission != null)
                    {
                        hPermission.ThPermissions.Add(nodes[i]);//将当前节点添加到父节点的list集合中
                    }
                    list = hPermission.ThPermissions;
                }
            }
            return list;//返回集团树结构数据
        }

        #region 查找节点,递归核心
        /// <summary>
        /// 查找节点
        /// </summary>
        /// <param name="nodes">数据集合</param>
        /// <param name="id">节点的编码</param>
        /// <returns>返回当前节点</returns>
        private HPermission FindDownwardPermission(ObservableCollection<HPermission> nodes, string id)
        {
            if (nodes == null) return null;
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].PermCode == id)//判断当前节点与查找的节点是否相同
                {
                    return nodes[i];//如果相同则返回当前节点
                }
                HPermission node = FindDownwardPermission(nodes[i].ThPermissions, id);//不相同 则继续查找当前节点的子节点
                if (node != null)//判断当前节点的子节点是否相同
                {
                    return node;//如果相同的话也将其返回
                }
            }
            return null;
        }
        #endregion
        /// <summary>
        /// 树形结构数据转换
        /// </summary>
        /// <param name="nodes"></param>
        /// <returns></returns>
        private ObservableCollection<HRolePerm> BindRolePerm(ObservableCollection<HRolePerm> nodes)
        {

            var list = new ObservableCollection<HRolePerm>();

            for (int i = 0; i < nodes.Count; i++)
            {
                if ("-2".Equals(nodes[i].ParentCode)) //查找根节点
                {
                    list.Add(nodes[i]);
                    nodes[i].parent = null;
                }
                else //非根节点
                {
                    // Because every node is still in the flat list, the match is usually found at
                    // the top level; the recursive descent only repeats nodes already visited.
                    HRolePerm hPermission = FindDownwardRolePerm(nodes, nodes[i].ParentCode);//查找当前节点的父节点
                    if (hPermission != null)
                    {
                        hPermission.ThRolePerms.Add(nodes[i]);//将当前节点添加到父节点的list集合中
                        nodes[i].parent = hPermission;
                    }
                }
            }
            return list;//返回树结构数据
        }

        #region 查找节点,递归核心
        /// <summary>
        /// 查找节点
        /// </summary>
        /// <param name="nodes">数据集合</param>
        /// <param name="id">节点的编码</param>
        /// <returns>返回当前节点</returns>
        private HRolePerm FindDownwardRolePerm(ObservableCollection<HRolePerm> nodes, string id)
        {
            if (nodes == null) return null;
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].PermCode == id)//判断当前节点与查找的节点是否相同
                {
                    return nodes[i];//如果相同则返回当前节点
                }
                HRolePerm node = FindDownwardRolePerm(nodes[i].ThRolePerms, id);//不相同 则继续查找当前节点的子节点
                if (node != null)//判断当前节点的子节点是否相同
                {
                    return node;//如果相同的话也将其返回
                }
            }
            return null;
        }
        #endregion
        /// <summary>
        /// 更新及保存角色权限关系
        /// </summary>
        /// <param name="obj">角色权限列表</param>
        public void UpdateandsaveRolePerm(ObservableCollection<HRolePerm> obj)
        {
            foreach (var item in obj)
            {
                THRolePerm thRolePerm = new THRolePerm
                {
                    Id = item.Id,
                    RoleCode = item.RoleCode,
                    PermCode = item.PermCode,
                    IsLinkRole = item.IsLinkRole ?? 0,
                    HotelCode = CurrentUser.HotelCode,
                    Creater = item.Creater ?? CurrentUser.UserId
                };
                //看一下是否选中了
                //选中了则更新或新增
                //没选中且id存在则删除
                if (item.IsSelected == true || item.IsSelected == null)
                {
                    UserConnect.UpdateorAddHRolePerm(thRolePerm);

                }
                else if (thRolePerm.Id > 0)
                {
                    UserConnect.DeleteHRolePerm(thRolePerm);
                }
            }
        }

        //新增角色方法
        public void AddRole()
        {
            try
            {
                if (ShRole != null)
                {
                    //角色名不能为空
                    if (string.IsNullOrWhiteSpace(ShRole.RoleName))
                    {
                        NotificationShow.ShowWarningBox("角色名不能为空");
                        return;
                    }
                    //不能新增超级管理员
                    if (ShRole.RoleName == "超级管理员")
                    {
                        NotificationShow.ShowWarningBox("不能新增超级管理员");
                        return;
                    }
                    THRole thRole = new THRole
                    {
                        RoleName = ShRole.RoleName,
                        Creater = CurrentUser.UserId,
                        HotelCode = CurrentUser.HotelCode,
                        RoleCode = ShRole.RoleCode,
                    };
                    // The role's link flag mirrors the mode chosen in the constructor: 1 for
                    // centre, 0 for single store.
                    if (IsCenter)
                    {
                        thRole.IsLinkRole = 1;
                    }
                    else
                    {
                        thRole.IsLinkRole = 0;

                    }
                    string isSuccess = UserConnect.UpdateorAddHRole(thRole);
                    // The reply is compared with Constants.Failure and Constants.ERROR2, which the
                    // messages report as failure and as an already existing role. Any other reply
                    // is treated as success.
                    if (isSuccess.Equals(Constants.Failure))
                    {
                        NotificationShow.ShowWarningBox("添加失败");
                        return;
                    }
                    else if (isSuccess.Equals(Constants.ERROR2))
                    {
                        NotificationShow.ShowWarningBox("角色已存在");
                        return;
                    }
                    ShRole.RoleCode = thRole.RoleCode;
                    UpdateandsaveRolePerm(RolePermsList);
                    NotificationShow.ShowSuccessBox("添加成功");
                    // The constructors set IsLoginFailed to true, so this change always raises a
                    // notification once a save succeeds.
                    IsLoginFailed = false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        //修改角色
        public void EditRoleHandle(HRole hRole)
        {
            try
            {
                // Because the ShRole getter creates an HRole when the field is null, the null
                // check below sees that fresh object rather than null.
                ShRole = hRole;
                if (ShRole == null)
                {
                    return;
                }
                //名称不能修改为超级管理员
                if (ShRole.RoleName == "超级管理员")
                {
                    NotificationShow.ShowWarningBox("名称不能修改为" + ShRole.RoleName);
                    return;
                }
                ShRole.IsAddFlag = true;
                ShRole.IsVisibility = true;
                THRole thRole = new THRole
                {
                    Id = ShRole.Id,
                    RoleCode = ShRole.RoleCode,
                    RoleName = ShRole.RoleName,
                    Creater = CurrentUser.UserId,
                };
                if (IsCenter)
                {
                    thRole.IsLinkRole = 1;
                }
                else
                {
                    thRole.IsLinkRole = 0;

                }
                string isSuccess = UserConnect.UpdateorAddHRole(thRole);
                if (isSuccess.Equals(Constants.Failure))
                {
                    NotificationShow.ShowWarningBox("修改失败");
                    return;
                }
                else if (isSuccess.Equals(Constants.ERROR2))
                {
                    NotificationShow.ShowWarningBox("角色已存在");
                    return;
                }
                UpdateandsaveRolePerm(RolePermsList);
                NotificationShow.ShowSuccessBox("修改成功");
                IsLoginFailed = false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        //提交选择权限
        public ICommand ConfirmCommand
        {
            get
            {
                return new DelegateCommand(() =>
                {
                    if (DisPlayName == "查看权限")
                    {
                        return;
                    }
                    if (DisPlayName == "修改角色")
                    {
                        EditRoleHandle(ShRole);
                    }
                    else
                    {
                        AddRole();
                    }
                });
            }
        }


        /// <summary>
        /// 繁忙标识
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return _IsBusy;
            }
            set
            {
                _IsBusy = value;
                this.RaisePropertyChanged("IsBusy");
            }
        }
        private bool _IsBusy;


        /// <summary>
        /// 是否显示PMS
        /// </summary>
        public bool IsShowPms
        {
            get
            {
                return _IsShowPms;
            }
            set
            {
                _IsShowPms = value;
                this.RaisePropertyChanged("IsShowPms");
            }
        }
        private bool _IsShowPms;
        /// <summary>
        /// 登录未获取数据
        /// </summary>
        public bool IsLoginFailed
        {
            get
            {
                return isLoginFailed;
            }
            // Notifies only on a real change, unlike the other setters here, which notify on every
            // assignment.
            set
            {
                if (isLoginFailed != value)
                {
                    isLoginFailed = value;
                    RaisePropertyChanged("IsLoginFailed");
                }
            }
        }
        private bool isLoginFailed;

        /// <summary>
        /// 展示
        /// </summary>
        public string DisPlayName
        {
            get
            {
                return _disPlayName;
            }

            set
            {
                _disPlayName = value;
                RaisePropertyChanged("DisPlayName");
            }
        }
        private string _disPlayName;

        /// <summary>
        /// 标识是否为集团角色
        /// </summary>
        public bool IsEnabled
        {
            // Despite the name, this is true only for centre roles, and it gates building the Link
            // tree.
            get
            {
                return _is_enabled;
            }
            set
            {
                _is_enabled = value;
                RaisePropertyChanged("IsEnabled");
            }
        }
        private bool _is_enabled;


        /// <summary>
        /// 是否联网版
        /// </summary>
        public bool IsLink { get; private set; }

        /// <summary>
        /// 是否是中心权限
        /// </summary>
        public bool IsCenter
        {
            get { return _IsCenter; }
            set
            {
                _IsCenter = value;
                RaisePropertyChanged("IsCenter");
            }
        }
        private bool _IsCenter;
        /// <summary>
        /// 是否是单店权限
        /// </summary>
        public bool IsSingle
        {
            get { return _IsSingle; }
            set
            {
                _IsSingle = value;
                RaisePropertyChanged("IsSingle");
            }
        }
        private bool _IsSingle;
        /// <summary>
        /// 中心权限可见性
        /// </summary>
        public Visibility IsShowCenter
        {
            get { return _IsShowCenter; }
            set
            {
                _IsShowCenter = value;
                RaisePropertyChanged("IsShowCenter");
            }
        }
        private Visibility _IsShowCenter;
        /// <summary>
        /// 单店权限可见性
        /// </summary>
        public Visibility IsShowSingle
        {
            get { return _IsShowSingle; }
            set
            {
                _IsShowSingle = value;
                RaisePropertyChanged("IsShowSingle");
            }
        }
        private Visibility _IsShowSingle;

        /// <summary>
        /// 查看角色
        /// </summary>
        public bool IsCanEnabled
        {
            get { return _isCanEnabled; }
            set
            {
                _isCanEnabled = value;
                RaisePropertyChanged("IsCanEnabled");
            }
        }
        private bool _isCanEnabled;


        /// <summary>
        /// 角色权限列表
        /// </summary>
        public ObservableCollection<HRolePerm> RolePermsList
        {
            // Lazily created, so the property never returns null even before the first load.
            // GetRolePermission replaces it with the server list.
            get { return _thRolePerm ?? (_thRolePerm = new ObservableCollection<HRolePerm>()); }
            set
            {
                _thRolePerm = value;
                this.RaisePropertyChanged("RolePermsList");
            }
        }
        private ObservableCollection<HRolePerm> _thRolePerm;

        /// <summary>
        /// 角色权限列表集合
        /// </summary>
        public ObservableCollection<HRolePerm> outputRolePermList
        {
            get { return _outputRolePermList ?? (_outputRolePermList = new ObservableCollection<HRolePerm>()); }
            set
            {
                _outputRolePermList = value;
                this.RaisePropertyChanged("outputRolePermList");
            }
        }
        private ObservableCollection<HRolePerm> _outputRolePermList;
        /// <summary>
        /// 角色权限列表集合
        /// </summary>
        public ObservableCollection<HRolePerm> LinkRolePermList
        {
            // Not lazily created; the constructors create it before TaskRefresh clears it.
            get { return _linkRolePermList; }
            set
            {
                _linkRolePermList = value;
                this.RaisePropertyChanged("LinkRolePermList");
            }
        }
        private ObservableCollection<HRolePerm> _linkRolePermList;

        /// <summary>
        /// 角色权限列表集合
        /// </summary>
        public ObservableCollection<HRolePerm> CyRolePermList
        {
            get { return _cyRolePermList; }
            set
            {
                _cyRolePermList = value;
                this.RaisePropertyChanged("CyRolePermList");
            }
        }
        private ObservableCollection<HRolePerm> _cyRolePermList;

        /// <summary>
        /// 集团权限界面显示或隐藏
        /// </summary>
        private Visibility _LinkRightsVisibility;

        /// <summary>
        /// 集团权限界面显示或隐藏
        /// </summary>
        public Visibility LinkRightsVisibility
        {
            get { return _LinkRightsVisibility; }
            set
            {
                _LinkRightsVisibility = value;
                this.RaisePropertyChanged("LinkRightsVisibility");
            }
        }


        /// <summary>
        /// 角色
        /// </summary>
        public HRole ShRole
        {
            // Lazily creates an empty role, so reading the property never yields null even after
            // null has been assigned to it.
            get { return _shRole ?? (_shRole = new HRole()); }
            set
            {
                _shRole = value;
                RaisePropertyChanged("ShRole");
            }
        }
        private HRole _shRole;
    }
}
