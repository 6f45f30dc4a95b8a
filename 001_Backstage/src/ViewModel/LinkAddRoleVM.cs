/*
 * Backs a dialog that creates a new role or edits an existing one, together with its permissions.
 * The parameterless constructor starts add mode with a fresh serial-number role code. The (HRole,
 * int) constructor starts edit mode. Both load the role's permissions and split them into three
 * trees bound to the view. ConfirmCommand picks AddRole or EditRoleHandle by the DisPlayName
 * title; each saves the role first, then writes the permissions in RolePermsList by their
 * IsSelected state, then reloads the trees. IsLink comes from the hotel version and the current
 * user's HotelCode, or from the edited role, and decides the IsLinkRole value saved with the role.
 */
using Common.Event;
using MELREVIO.Server.Models.Hotel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Model;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using Common;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Shared.Utils;
using System;
using System.Linq;


namespace Backstage.ViewModel
{
    /// <summary>
    /// Implements INavigationAware. IsNavigationTarget returning true lets Prism reuse an existing
    /// instance, and OnNavigatedTo recomputes link mode whenever the view is navigated to.
    /// </summary>
    public class LinkAddRoleVM : BaseViewModel, INavigationAware
    {
        #region public field
        /// <summary>
        /// A new DelegateCommand is built on every read. Add and edit are told apart only by
        /// comparing DisPlayName with the title the edit constructor sets, so changing that title
        /// string in one place without the other sends edits down the add path.
        /// </summary>
        public ICommand ConfirmCommand
        {
            get
            {
                return new DelegateCommand(() =>
                {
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
        #endregion
        #region private field
        private string _disPlayName;

        private bool _is_enabled = false;

        private Visibility _displayenable = Visibility.Hidden;

        /// <summary>
        /// Backing field of Displaymdnable, which shows it in add mode and in edit mode for a
        /// non-link role, and collapses it when editing a link role.
        /// </summary>
        public Visibility _displaymdnable = Visibility.Hidden;

        private bool _IsLink;
        private bool _IsSingle;

        /// <summary>
        /// Starts true and is set false only after a successful add or edit. Its setter, unlike the
        /// others, raises a change only when the value really differs.
        /// </summary>
        private bool isLoginFailed = true;

        private bool _isCanEnabled = true;

        private ObservableCollection<HRolePerm> _thRolePerm;

        private ObservableCollection<HRolePerm> _outputRolePermList;

        /// <summary>
        /// LinkRolePermList and CyRolePermList are created at declaration because GetRolePermission
        /// calls Clear on them before its first assignment. RolePermsList and outputRolePermList
        /// get the same guarantee from their lazy getters.
        /// </summary>
        private ObservableCollection<HRolePerm> _linkRolePermList = new ObservableCollection<HRolePerm>();

        private ObservableCollection<HRolePerm> _cyRolePermList = new ObservableCollection<HRolePerm>();

        private Visibility _LinkRightsVisibility = Visibility.Collapsed;

        private HRole _shRole;
        #endregion
        #region init
        public LinkAddRoleVM()
        {
            // Add mode. The title set here is what ConfirmCommand compares against to choose the
            // add path.
            DisPlayName = "新增角色";
            Displaymdnable = Visibility.Visible;
            // Link mode needs both the link hotel version and a user with an empty HotelCode. For
            // example, HotelCode "" leaves IsLink true and Displayenable Visible, while any
            // non-empty code falls back to single mode with Displayenable Hidden.
            if (ServiceConnect.HotelConnect.IsLinkHotelVesion())
            {
                IsLink = true;
                _IsLink = true;
                IsSingle = false;
                Displayenable = Visibility.Visible;
                if (!string.IsNullOrEmpty(((THUser)User.GetUser()).HotelCode))
                {
                    IsLink = false;
                    IsSingle = true;
                    Displayenable = Visibility.Hidden;
                }
            }
            else
            {
                IsSingle = true;
                IsLink = false;
                Displayenable = Visibility.Hidden;
            }
            // IsEnabled is switched on only here, so it keeps its false default in single mode and
            // in edit mode.
            if (IsLink)
            {
                IsEnabled = true;
            }
            // ShRole's lazy getter creates a new HRole, so this writes the generated code into it.
            // That code is then used both by the permission query below and by a later AddRole.
            ShRole.RoleCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.HJS);

            GetRolePermission(new HRole
            {
                RoleCode = ShRole.RoleCode
            });
        }

        /// <summary>
        /// Reloads the trees for the current role code. It passes a new HRole carrying only
        /// RoleCode, because that is the only field GetRolePermission reads.
        /// </summary>
        public void Refresh()
        {

            GetRolePermission(new HRole
            {
                RoleCode = ShRole.RoleCode
            });
        }

        /// <summary>
        /// Edit mode. A flag of 1 turns IsCanEnabled off; any other value leaves it at its default
        /// of true. Link mode is taken from the role's own IsLinkRole (1 means link), not from the
        /// hotel version or the user.
        /// </summary>
        public LinkAddRoleVM(HRole hRole, int flag)
        {
            DisPlayName = "修改角色";
            ShRole = hRole;
            if (flag == 1)
            {
                IsCanEnabled = false;
            }
            if (ShRole.IsLinkRole == 1)
            {
                IsLink = true;
                IsSingle = false;
                Displayenable = Visibility.Visible;
                Displaymdnable = Visibility.Collapsed;
            }
            else
            {
                Displaymdnable = Visibility.Visible;
                IsLink = false;
                IsSingle = true;
                Displayenable = Visibility.Hidden;
            }
            GetRolePermission(ShRole);
        }
        #endregion
        #region method
        /// <summary>
        /// Replaces all four collections with the role's permissions. The flat list is split into
        /// three groups: codes containing "Link"; the rest with TypeCode other than 1; and every
        /// entry with TypeCode 1. Each group gets a synthetic root with ParentCode "-2" and
        /// PermCode "0", so entries whose ParentCode is "0" hang beneath it once BindRolePerm
        /// builds the tree.
        /// </summary>
        public void GetRolePermission(HRole hRole)
        {
            // Clearing first empties the existing instances in place, so bound views go blank
            // before the service call. New collections are assigned afterwards.
            RolePermsList.Clear();
            outputRolePermList.Clear();
            LinkRolePermList.Clear();
            CyRolePermList.Clear();
            RolePermsList = new ObservableCollection<HRolePerm>();
            THRolePerm rolePerm = new THRolePerm
            {
                RoleCode = hRole.RoleCode
            };
            try
            {
                // A service exception propagates unchanged and leaves all four collections empty.
                RolePermsList = ServiceConnect.WareHouseConnect.GetHRolePerm(rolePerm);
            }
            catch (Exception)
            {
                throw;
            }
            var linkHouseHRolePerm = new ObservableCollection<HRolePerm>();
            var outputRolePerm = new ObservableCollection<HRolePerm>();
            // Example: a PermCode "LinkRoom" lands in this group, while "Room" with TypeCode 2
            // lands in outputRolePerm.
            linkHouseHRolePerm = RolePermsList.Where(p => p.PermCode.Contains("Link")).ToObservableCollection();
            linkHouseHRolePerm.Add(new HRolePerm
            {
                ParentCode="-2",//root
                PermName="集团",
                PermCode="0",
            });
            
            outputRolePerm = RolePermsList.Where(p => ! p.PermCode.Contains("Link") && p.TypeCode != 1).ToObservableCollection();
            outputRolePerm.Add(new HRolePerm
            {
                ParentCode = "-2",//root
                PermName = "客房",
                PermCode = "0",
            });
            // Each group is bound into its own tree, so the parent lookups in one group never see
            // nodes of another.
            outputRolePermList = BindRolePerm(outputRolePerm);
            LinkRolePermList = BindRolePerm(linkHouseHRolePerm);
            var cyRolePermList = RolePermsList.Where(c => c.TypeCode == 1).ToObservableCollection();
            cyRolePermList.Add(new HRolePerm
            {
                ParentCode = "-2",//root
                PermName = "餐饮",
                PermCode = "0",
            });
            CyRolePermList = BindRolePerm(cyRolePermList);
        }
        /// <summary>
        /// Builds an HPermission tree from a flat list. Nodes with a null ParentCode count as
        /// roots. Every other node is appended to ThPermissions of the node that
        /// FindDownwardPermission finds for its ParentCode.
        /// </summary>
        private ObservableCollection<HPermission> GetPermission(ObservableCollection<HPermission> nodes)
        {
            ObservableCollection<HPermission> root = new ObservableCollection<HPermission>();

            //循环所有节点
            for (int i = 0; i < nodes.Count; i++)
            {
                //如果这个节点的父节点为null，那么就是跟节点。直接加入到树中去
                if (nodes[i].ParentCode == null)
                {
                    root.Add(nodes[i]);
                }
                else
                {
                    //否则，找到这个节点的父节点
                    HPermission parent = FindDownwardPermission(nodes, nodes[i].ParentCode);
                    if (parent != null)
                    {
                        //将这个节点作为父节点的子节点使用
                        parent.ThPermissions.Add(nodes[i]);
                    }
                    root= parent.ThPermissions;
                }
            }
            return root;
        }
        /// <summary>
        /// Depth-first search by PermCode: each node is checked before its ThPermissions subtree,
        /// and the first match wins. With duplicate codes, the earlier one in list order is
        /// returned; a null or exhausted list gives null.
        /// </summary>
        private HPermission FindDownwardPermission(ObservableCollection<HPermission> nodes, string id)
        {
            //如果parent没有子节点的话，那么直接返回null
            if (nodes == null)
            {
                return null;
            }
            for (int i = 0; i < nodes.Count; i++)//循环当前所有子节点
            {
                //如果id匹配到当前节点中的某个节点的id，那么说明已经找到了父节点，直接返回即可
                if (nodes[i].PermCode == id)
                {
                    return nodes[i];
                }
                //否则的话，把此节点当做父节点，继续搜寻他的子节点中的节点
                HPermission child = FindDownwardPermission(nodes[i].ThPermissions, id);
                //如果child这么做不为空，那么说明已经找到该节点了，否则的话继续搜寻该节点的同辈节点
                if (child != null)
                {
                    return child;
                }
            }
            return null;
        }

        /// <summary>
        /// Links the flat list into a tree and returns only the top-level nodes, those with
        /// ParentCode "-2". The lookup runs over the whole flat list, so a parent later in the list
        /// is still found. For example, the synthetic root added last still adopts the children
        /// listed before it. A node whose ParentCode matches no PermCode is attached nowhere and
        /// drops out of the result.
        /// </summary>
        private ObservableCollection<HRolePerm> BindRolePerm(ObservableCollection<HRolePerm> nodes)
        {
            ObservableCollection<HRolePerm> root = new ObservableCollection<HRolePerm>();

            //循环所有节点
            for (int i = 0; i < nodes.Count; i++)
            {
                //如果这个节点的父节点为"-2"，那么就是跟节点。直接加入到树中去
                if ("-2".Equals(nodes[i].ParentCode))
                {
                    root.Add(nodes[i]);
                    // A null parent marks a top-level node; child nodes get the back-reference
                    // below.
                    nodes[i].parent = null;

                }
                else
                {
                    //否则，找到这个节点的父节点
                    HRolePerm parent = FindDownwardRolePerm(nodes, nodes[i].ParentCode);
                    if (parent != null)
                    {
                        //将这个节点作为父节点的子节点使用
                        parent.ThRolePerms.Add(nodes[i]);
                        nodes[i].parent = parent;
                    }
                }
            }
            return root;
        }
        /// <summary>
        /// Same first-match depth-first search as FindDownwardPermission, walking ThRolePerms
        /// instead.
        /// </summary>
        private HRolePerm FindDownwardRolePerm(ObservableCollection<HRolePerm> nodes, string id)
        {
            //如果parent没有子节点的话，那么直接返回null
            if (nodes == null)
            {
                return null;
            }
            for (int i = 0; i < nodes.Count; i++)//循环当前所有子节点
            {
                //如果id匹配到当前节点中的某个节点的id，那么说明已经找到了父节点，直接返回即可
                if (nodes[i].PermCode == id)
                {
                    return nodes[i];
                }
                //否则的话，把此节点当做父节点，继续搜寻他的子节点中的节点
                HRolePerm child = FindDownwardRolePerm(nodes[i].ThRolePerms, id);
                //如果child这么做不为空，那么说明已经找到该节点了，否则的话继续搜寻该节点的同辈节点
                if (child != null)
                {
                    return child;
                }
            }
            return null;
        }

        /// <summary>
        /// Syncs each permission with the server, one call per item. IsSelected true upserts the
        /// row. False deletes it only when Id is above 0, meaning the row is already stored; null
        /// sends nothing. A missing IsLinkRole becomes 0 and a missing Creater becomes the current
        /// user's id. Example: false with Id 0 is skipped, since nothing was stored for it.
        /// </summary>
        public void UpdateandsaveRolePerm(ObservableCollection<HRolePerm> obj)
        {

            foreach (HRolePerm info in obj)
            {
                THRolePerm uprolePerm = new THRolePerm
                {
                    Id = info.Id,
                    RoleCode = info.RoleCode,
                    PermCode = info.PermCode,
                    IsLinkRole = info.IsLinkRole ?? 0,
                    Creater = info.Creater ?? ((THUser)User.GetUser()).UserId,
                };
                if (info.IsSelected == true)
                {
                    ServiceConnect.WareHouseConnect.UpdateorAddHRolePerm(uprolePerm);
                }
                else if (info.IsSelected != null)
                {
                    if (uprolePerm.Id > 0)
                    {
                        ServiceConnect.WareHouseConnect.DeleteHRolePerm(uprolePerm);
                    }
                }
            }
        }

        /// <summary>
        /// Validates the name, then saves the role. Only when the result is neither
        /// Constants.ERROR0 nor Constants.ERROR2 does it go on to save permissions, reload the
        /// trees and clear IsLoginFailed. On either code, a message is shown and nothing else
        /// changes.
        /// </summary>
        public void AddRole()
        {

            if (ShRole != null)
            {
                if (string.IsNullOrWhiteSpace(ShRole.RoleName))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "角色名不能为空" });
                    return;
                }
                // This one reserved name is refused by exact string comparison before any service
                // call.
                if (ShRole.RoleName == "超级管理员")
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "不能新增超级管理员" });
                    return;
                }
                THRole addHRole = new THRole
                {
                    RoleName = ShRole.RoleName,
                    Creater = ((THUser)User.GetUser()).UserId,
                    RoleCode = ShRole.RoleCode

                };

                // The saved flag follows the dialog's current mode: 1 in link mode, 0 otherwise.
                if (IsLink)
                {
                    addHRole.IsLinkRole = 1;
                }
                else
                {
                    addHRole.IsLinkRole = 0;
                }

                var result = ServiceConnect.WareHouseConnect.UpdateorAddHRole(addHRole);
                if (result.Equals(Constants.ERROR0))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "添加失败" });
                    return;
                }
                if (result.Equals(Constants.ERROR2))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "角色已存在" });
                    return;
                }
                // Copies the code back onto ShRole before GetRolePermission(ShRole) reloads with
                // it.
                ShRole.RoleCode = addHRole.RoleCode;
                // Permissions are written only after the role itself was accepted, so a rejected
                // role leaves the stored permissions untouched.
                UpdateandsaveRolePerm(RolePermsList);
                GetRolePermission(ShRole);
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "添加成功" });

                IsLoginFailed = false;
            }

        }

        /// <summary>
        /// Saves edits to an existing role. The THRole carries Id so the upsert targets that row.
        /// IsLinkRole follows the current IsLink, which OnNavigatedTo may have recomputed after the
        /// constructor set it from the role. IsAddFlag and IsVisibility are set on the passed HRole
        /// before the save and stay set whatever the result.
        /// </summary>
        public void EditRoleHandle(HRole hRole)
        {
            ShRole = hRole;
            if (ShRole == null)
            {
                return;
            }
            ShRole.IsAddFlag = true;
            ShRole.IsVisibility = true;
            THRole editHRole = new THRole
            {
                Id = ShRole.Id,
                RoleCode = ShRole.RoleCode,
                RoleName = ShRole.RoleName,

            };

            if (IsLink)
            {
                editHRole.IsLinkRole = 1;
            }
            else
            {
                editHRole.IsLinkRole = 0;
            }

            var result = ServiceConnect.WareHouseConnect.UpdateorAddHRole(editHRole);
            if (result.Equals(Constants.ERROR0))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "保存失败" });
                return;
            }
            if (result.Equals(Constants.ERROR2))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "角色已存在" });
                return;
            }
            // The success message appears before the permissions are written. If
            // UpdateandsaveRolePerm or the reload throws, the exception propagates after that
            // message and IsLoginFailed stays true.
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "保存成功" });



            try
            {
                UpdateandsaveRolePerm(RolePermsList);
                GetRolePermission(hRole);
                IsLoginFailed = false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
        /// <summary>
        /// Applies the same link-mode rule as the add constructor and also toggles
        /// LinkRightsVisibility. IsSingle, Displayenable and IsEnabled keep their constructor
        /// values, so they can disagree with IsLink afterwards.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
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
        }


        #endregion

        #region pulic Property
        public bool IsLoginFailed
        {
            get
            {
                return isLoginFailed;
            }
            set
            {
                if (isLoginFailed != value)
                {
                    isLoginFailed = value;
                    this.RaisePropertyChanged("IsLoginFailed");
                }
            }
        }

        /// <summary>
        /// Raises a change on every assignment, even of an equal value, as do the setters below.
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
                this.RaisePropertyChanged("DisPlayName");
            }
        }
        public Visibility Displayenable
        {
            get { return _displayenable; }
            set
            {
                _displayenable = value;
                this.RaisePropertyChanged("Displayenable");
            }
        }
        public bool IsEnabled
        {
            get
            {
                return _is_enabled;
            }

            set
            {

                _is_enabled = value;

                this.RaisePropertyChanged("IsEnabled");

            }
        }
        public Visibility Displaymdnable
        {
            get { return _displaymdnable; }
            set
            {
                _displaymdnable = value;
                this.RaisePropertyChanged("Displaymdnable");
            }
        }


        public bool IsLink
        {
            get
            {
                return _IsLink;
            }
            set
            {
                _IsLink = value;
                this.RaisePropertyChanged("IsLink");
            }
        }

        public bool IsSingle
        {
            get { return _IsSingle; }
            set
            {
                _IsSingle = value;
                this.RaisePropertyChanged("IsSingle");
            }
        }

        public bool IsCanEnabled
        {
            get
            {
                return _isCanEnabled;
            }
            set
            {
                _isCanEnabled = value;
                this.RaisePropertyChanged("IsCanEnabled");
            }
        }

        /// <summary>
        /// The lazy getter means reads never return null; assigning null is replaced by an empty
        /// collection on the next read.
        /// </summary>
        public ObservableCollection<HRolePerm> RolePermsList
        {
            get { return _thRolePerm ?? (_thRolePerm = new ObservableCollection<HRolePerm>()); }
            set
            {
                _thRolePerm = value;
                this.RaisePropertyChanged("RolePermsList");
            }
        }
        public ObservableCollection<HRolePerm> outputRolePermList
        {
            get { return _outputRolePermList ?? (_outputRolePermList = new ObservableCollection<HRolePerm>()); }
            set
            {
                _outputRolePermList = value;
                this.RaisePropertyChanged("outputRolePermList");
            }
        }

        public ObservableCollection<HRolePerm> LinkRolePermList
        {
            get { return _linkRolePermList; }
            set
            {
                _linkRolePermList = value;
                this.RaisePropertyChanged("LinkRolePermList");
            }
        }

        public ObservableCollection<HRolePerm> CyRolePermList
        {
            get { return _cyRolePermList; }
            set
            {
                _cyRolePermList = value;
                this.RaisePropertyChanged("CyRolePermList");
            }
        }

        public Visibility LinkRightsVisibility
        {
            get
            {
                return _LinkRightsVisibility;
            }
            set
            {
                _LinkRightsVisibility = value;
                this.RaisePropertyChanged("LinkRightsVisibility");
            }
        }

        /// <summary>
        /// Never returns null: a null backing field is replaced by a new HRole on read. That is
        /// what lets the add constructor write RoleCode before any role is assigned.
        /// </summary>
        public HRole ShRole
        {
            get { return _shRole ?? (_shRole = new HRole()); }
            set
            {
                _shRole = value;
                this.RaisePropertyChanged("ShRole");
            }
        }
        #endregion
    }
}
