/*
 * Loads the permissions granted to a role from the warehouse service and arranges them into a tree
 * for binding. GetRolePermission fetches the flat list and appends a synthetic root node with
 * PermCode "0". When not in link mode it drops the chain-permission entries. It then hands the
 * list to BindRolePerm, which hangs each node under its parent by ParentCode, using the recursive
 * FindDownwardRolePerm search. IsLink, set by the role constructor or by OnNavigatedTo, picks the
 * root label and decides whether chain entries survive, so it only takes effect if it is set
 * before Refresh runs.
 */
using Common;
using Common.Command;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows;

namespace Backstage.ViewModel
{
    public class OperatorRightsManageVM : BaseViewModel, System.ComponentModel.INotifyPropertyChanged, INavigationAware
    {
        #region 参数
        //操作人权限集合
        private ObservableCollection<HDepts> _outputList = new ObservableCollection<HDepts>();
        public ObservableCollection<HDepts> outputList
        {
            get { return _outputList; }
            set { _outputList = value; RaisePropertyChanged("outputList"); }
        }

        //木偶权限集合
        private ObservableCollection<HPermission> _outputPermList = new ObservableCollection<HPermission>();
        public ObservableCollection<HPermission> outputPermList
        {
            get { return _outputPermList; }
            set { _outputPermList = value; RaisePropertyChanged("outputPermList"); }
        }

        private IUnityContainer _unity;

        private IRegionManager _region;
        #endregion 参数

        #region 绑定
        private bool _IsLink;
        public bool IsLink
        {
            get { return _IsLink; }
            set { _IsLink = value; RaisePropertyChanged("IsLink"); }
        }

        private string _disPlayName;
        public string DisPlayName
        {
            get { return _disPlayName; }
            set { _disPlayName = value; RaisePropertyChanged("DisPlayName"); }
        }

        private ObservableCollection<HRolePerm> _thRolePerm;
        /// <summary>
        /// Created empty on first read, so Clear and Add in GetRolePermission have a collection to
        /// act on before any service result is assigned.
        /// </summary>
        public ObservableCollection<HRolePerm> RolePermsList
        {
            get { return _thRolePerm ?? (_thRolePerm = new ObservableCollection<HRolePerm>()); }

            set { _thRolePerm = value; RaisePropertyChanged("RolePermsList"); }
        }

        private ObservableCollection<HRolePerm> _outputRolePermList;
        public ObservableCollection<HRolePerm> outputRolePermList
        {
            get { return _outputRolePermList ?? (_outputRolePermList = new ObservableCollection<HRolePerm>()); }

            set { _outputRolePermList = value; RaisePropertyChanged("outputRolePermList"); }
        }

        private Visibility _LinkRightsVisibility = Visibility.Collapsed;
        public Visibility LinkRightsVisibility
        {
            get { return _LinkRightsVisibility; }
            set { _LinkRightsVisibility = value; RaisePropertyChanged("LinkRightsVisibility"); }
        }

        #endregion 绑定

        #region 方法

        /// <summary>
        /// Used by the container. IsLink is still false at this point, so the first load uses a
        /// freshly constructed HRole and the store root. OnNavigatedTo may change IsLink afterwards
        /// but does not reload the tree.
        /// </summary>
        public OperatorRightsManageVM(IUnityContainer unity, IRegionManager region)
        {
            this._unity = unity;
            this._region = region;
            Refresh(new HRole());
        }

        /// <summary>
        /// Builds the title from the role name plus a permissions suffix. IsLinkRole is copied into
        /// IsLink before loading (1 means link, any other value means not link), because
        /// GetRolePermission reads IsLink.
        /// </summary>
        public OperatorRightsManageVM(HRole role)
        {
            this.DisPlayName = role.RoleName + "权限";
            if (role.IsLinkRole == 1)
            {
                IsLink = true;
            }
            else
            {
                IsLink = false;
            }

            Refresh(role);
        }

        public void Refresh(HRole role)
        {
            GetRolePermission(role);
        }

        #region 获取权限
        /// <summary>
        /// 获得所有权限
        /// </summary>
        /// <param name="hRole"></param>
        public void GetRolePermission(HRole hRole)
        {
            // Both bound collections are emptied first, so views still holding the old instances
            // clear out before the replacements are assigned.
            RolePermsList.Clear();
            outputRolePermList.Clear();
            RolePermsList = new ObservableCollection<HRolePerm>();
            THRolePerm tr = new THRolePerm
            {
                RoleCode = hRole.RoleCode
            };
            try
            {
                // The service returns the flat permission list for the role's RoleCode. Any
                // exception reaches the caller unchanged.
                RolePermsList = ServiceConnect.WareHouseConnect.SearchHRolePerm(tr);
            }
            catch (Exception)
            {
                throw;
            }
            // The synthetic root has ParentCode "-2" and PermCode "0", so entries whose ParentCode
            // is "0" end up under it in BindRolePerm. Its label reads store, or group when IsLink
            // is true.
            HRolePerm roleperm = new HRolePerm { ParentCode = "-2", PermName = "门店", PermCode = "0" };
            if (IsLink)
            {
                roleperm = new HRolePerm { ParentCode = "-2", PermName = "集团", PermCode = "0" };
            }
            
            RolePermsList.Add(roleperm);
            if (!IsLink)
            {
                // ToList takes a snapshot of the matches; removing items from RolePermsList while
                // enumerating the live Where query would throw.
                foreach (var r in RolePermsList.Where(p => p.PermName == "连锁权限").ToList())
                {
                    RolePermsList.Remove(r);
                }
            }
             
            outputRolePermList = BindRolePerm(RolePermsList);
        }
#endregion
        private ObservableCollection<HPermission> GetPermission(ObservableCollection<HPermission> nodes)
        {
            ObservableCollection<HPermission> outputList = new ObservableCollection<HPermission>();

            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].ParentCode == null)
                {
                    //没有父列 最上层列
                    outputList.Add(nodes[i]);
                }
                else
                {
                    //有父类 
                    HPermission downward = FindDownwardPermission(nodes, nodes[i].ParentCode);
                    if (downward != null)
                    {
                        //添加子类
                        downward.ThPermissions.Add(nodes[i]);
                    }
                    outputList = downward.ThPermissions;
                }
            }

            return outputList;
        }
        /// <summary>
        /// 権限查询一级
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        private HPermission FindDownwardPermission(ObservableCollection<HPermission> nodes, string id)
        {
            // Depth-first, pre-order search: each node is tested before its ThPermissions subtree,
            // so the first match in that order wins. A null collection ends that branch and yields
            // null.
            if (nodes == null)
            {
                return null;
            }
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].PermCode == id)
                {
                    return nodes[i];
                }
                HPermission item = FindDownwardPermission(nodes[i].ThPermissions, id);
                if (item != null)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the tree in one pass. A node with ParentCode "-2" becomes a root and gets parent
        /// null. Every other node is appended to ThRolePerms of the first node whose PermCode
        /// equals its ParentCode, and its parent is set to that node. Because the whole flat list
        /// is searched, a parent is found whatever its position in the list. A node whose parent
        /// code matches nothing is left out. Example: root {PermCode 0, ParentCode -2}, A {10, 0},
        /// B {11, 10} gives root &gt; A &gt; B, and the output holds only root.
        /// </summary>
        private ObservableCollection<HRolePerm> BindRolePerm(ObservableCollection<HRolePerm> nodes)
        {
            ObservableCollection<HRolePerm> outputList = new ObservableCollection<HRolePerm>();
            for (int i = 0; i < nodes.Count; i++)
            {
                if ("-2".Equals(nodes[i].ParentCode))
                {
                    //没有父列 最上层列
                    outputList.Add(nodes[i]);
                    nodes[i].parent = null;
                }
                else
                {
                    //有父类 
                    HRolePerm downward = FindDownwardRolePerm(nodes, nodes[i].ParentCode);
                    if (downward != null)
                    {
                        //添加子类
                        downward.ThRolePerms.Add(nodes[i]);
                        nodes[i].parent = downward;
                    }
                }
            }

            return outputList;
        }
        /// <summary>
        /// 权限一级查询
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        private HRolePerm FindDownwardRolePerm(ObservableCollection<HRolePerm> nodes, string id)
        {
            // Matches on PermCode in pre-order, descending through ThRolePerms. A null collection
            // stops that branch.
            if (nodes == null)
            {
                return null;
            }
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].PermCode == id)
                {
                    return nodes[i];
                }
                //递归查询
                HRolePerm item = FindDownwardRolePerm(nodes[i].ThRolePerms, id);
                if (item != null)
                {
                    return item;
                }
            }
            return null;
        }
        #endregion

        #region 接口实现
        /// <summary>
        /// Returning true lets Prism's region navigation reuse this instance instead of creating a
        /// new view model on each navigation.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // In a link-version deployment, link rights are shown and IsLink is set. If the
            // current user has a HotelCode, both revert to hidden and false. The same else-branch
            // outcome applies to non-link deployments. None of this reloads the permission tree.
            if (ServiceConnect.HotelConnect.IsLinkHotelVesion())
            {
                IsLink = true;
                this._IsLink = true;
                this.LinkRightsVisibility = Visibility.Visible;
                THUser user = global::Common.User.GetUser();
                if (!string.IsNullOrEmpty(user.HotelCode))
                {
                    LinkRightsVisibility = Visibility.Collapsed;
                    IsLink = false;
                }
            }
            else
            {
                this.LinkRightsVisibility = Visibility.Collapsed;
                IsLink = false;
            }
        }
        #endregion
    }
}
