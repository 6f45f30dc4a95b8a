/*
 * Hosts the SMS module's tabbed shell. On first read, StoreWorkSpaces creates the workspace
 * collection, resolves the five page view models from the Unity container, and opens the home
 * page. AddTabItemCommand passes a menu key to AddTabItemHandle. If no open workspace has the
 * matching display name, that method adds the page and refreshes it; either way, it then makes the
 * page the current item of the collection's default view. Closing a workspace disposes it and
 * removes it, but the page stays in its field, so reopening re-adds the same object.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Common.Event;
using Common.ViewModelBase;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace SmsManagement.ViewModel
{
    /// <summary>
    /// 注入Unity容器
    /// </summary>
    public class SmsMainViewModel : BaseViewModel
    {
        private IUnityContainer _unity;
        private readonly IRegionManager _regionManager;
        /// <summary>
        /// Page instances are resolved once in StoreWorkSpaces and reused each time a tab is
        /// reopened.
        /// </summary>
        private SmaMainPageViewModel smsMainPage;
        private SmsSearchViewModel smsSearchvM;
        private TemplateManagementVm templateManagementVm;
        private SmsBussinessVm smsBussinessVm;
        private SmsAccountViewModel smsmAccountVml;
        #region 构造函数
        /// <summary>
        /// 绑定主菜单ViewModel
        /// </summary>
        /// <param name="unity"></param>
        /// <param name="region"></param>
        public SmsMainViewModel(IUnityContainer unity, IRegionManager region)
        {
            this.DisPlayName = "小飞鸽";
            this._unity = unity;
            this._regionManager = region;
        }
        #endregion


        #region 提供的属性
        /// <summary>
        /// 添加主菜单命令
        /// </summary>
        /// <returns></returns>
        public ICommand AddTabItemCommand
        {
            get
            {
                // A new DelegateCommand is created on every read of this property.
                return new DelegateCommand<string>(this.AddTabItemHandle);
            }
        }

        /// <summary>
        /// 主菜单响应函数
        /// </summary>
        /// <param name="str"></param>
        public void AddTabItemHandle(string str)
        {
            // A key not matched below leaves selectworkspace as a new BaseViewModel that is not in
            // the collection.
            BaseViewModel selectworkspace = new BaseViewModel();
            // Reads _storeWorkSpaces and the page fields directly, so StoreWorkSpaces must have
            // been read first; its getter creates them.
            switch (str)
            {
                case "首页":
                    // Menu keys differ from the display names checked; for example, key "查询" looks
                    // for "短信查询". A page is refreshed only when newly added, so selecting an open
                    // tab keeps its current data.
                    if (_storeWorkSpaces.FirstOrDefault(s => s.DisPlayName == "首页") == null)
                    {
                        _storeWorkSpaces.Add(smsMainPage);
                        selectworkspace = smsMainPage;
                        smsMainPage.Refsher();
                    }
                    else
                    {
                        selectworkspace = smsMainPage;
                    }
                    break;
               
                case "查询":
                    if (_storeWorkSpaces.FirstOrDefault(s => s.DisPlayName == "短信查询") == null)
                    {
                        _storeWorkSpaces.Add(smsSearchvM);
                        selectworkspace = smsSearchvM;
                        smsSearchvM.Refsher();
                    }
                    else
                    {
                        selectworkspace = smsSearchvM;
                    }
                    break;
                case "模板":
                    if (_storeWorkSpaces.FirstOrDefault(s => s.DisPlayName == "模板管理") == null)
                    {
                        _storeWorkSpaces.Add(templateManagementVm);
                        selectworkspace = templateManagementVm;
                        templateManagementVm.Refresh();
                    }
                    else
                    {
                        selectworkspace = templateManagementVm;
                    }
                    break;
                case "业务":
                    if (_storeWorkSpaces.FirstOrDefault(s => s.DisPlayName == "业务设置") == null)
                    {
                        _storeWorkSpaces.Add(smsBussinessVm);
                        selectworkspace = smsBussinessVm;
                        smsBussinessVm.Refsher();
                    }
                    else
                    {
                        selectworkspace = smsBussinessVm;
                    }
                    break;
                // The account page is added without a refresh call.
                case "账户":
                    if (_storeWorkSpaces.FirstOrDefault(s => s.DisPlayName == "账户管理") == null)
                    {
                        _storeWorkSpaces.Add(smsmAccountVml);
                        selectworkspace = smsmAccountVml;
                    }
                    else
                    {
                        selectworkspace = smsmAccountVml;
                    }
                    break;

            }
            // GetDefaultView returns the one shared default view of this collection, so moving its
            // current item changes the selection that synchronized bindings show.
            var _storeWorkSpace = CollectionViewSource.GetDefaultView(_storeWorkSpaces);
            _storeWorkSpace.MoveCurrentTo(selectworkspace);
        }

        /// <summary>
        /// 保存工作区实例
        /// </summary>
        /// <value>The store work spaces.</value>
        public ObservableCollection<BaseViewModel> StoreWorkSpaces
        {
            get
            {
                if (_storeWorkSpaces == null)
                {
                    _storeWorkSpaces = new ObservableCollection<BaseViewModel>();
                    // Subscribed before any page is added, so the home page added below also gets
                    // its RequestClose handler.
                    _storeWorkSpaces.CollectionChanged += OnWorkspacesChanged;
                    #region 实例化话业务工作区
                    // Each page is resolved by a registered name.
                    smsMainPage = _unity.Resolve<SmaMainPageViewModel>("SmaMainPageViewModel");
                    smsSearchvM = _unity.Resolve<SmsSearchViewModel>("SmsSearchViewModel");
                    smsBussinessVm = _unity.Resolve<SmsBussinessVm>("SmsBussinessVm");
                    templateManagementVm = _unity.Resolve<TemplateManagementVm>("TemplateManagementVm");
                    smsmAccountVml = _unity.Resolve<SmsAccountViewModel>("TemplateManagementVm");
                    #endregion
                    this._storeWorkSpaces.Add(smsMainPage);

                    // The returned view is discarded here; AddTabItemHandle fetches the same
                    // default view again later.
                    CollectionViewSource.GetDefaultView(this._storeWorkSpaces);
                    smsMainPage.Refsher();
                }
                return _storeWorkSpaces;
            }
        }
        private void OnWorkspacesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handlers follow membership: added items subscribe and removed items unsubscribe, so
            // a page closed and reopened holds only one subscription.
            if (e.NewItems != null && e.NewItems.Count != 0)
            {
                foreach (BaseViewModel workspace in e.NewItems)
                {
                    workspace.RequestClose += this.OnWorkspaceRequestClose;
                }
            }
            if (e.OldItems != null && e.OldItems.Count != 0)
            {
                foreach (BaseViewModel workspace in e.OldItems)
                {
                    workspace.RequestClose -= this.OnWorkspaceRequestClose;
                }
            }
        }
        private void OnWorkspaceRequestClose(object sender, EventArgs e)
        {
            // Disposes the page, then removes it through the property; that removal raises
            // CollectionChanged, which unsubscribes this handler.
            var workspace = sender as BaseViewModel;
            workspace.Dispose(); ;
            this.StoreWorkSpaces.Remove(workspace);
        }
        private ObservableCollection<BaseViewModel> _storeWorkSpaces;
        #endregion
        /// <summary>
        /// Occurs when [notfity store manager event].
        /// </summary>
        public event EventHandler<CustomEventArgs> NotfityStoreManagerEvent;

        /// <summary>
        /// Raises the <see cref="E:NotfityStoreManagerEvent"/> event.
        /// </summary>
        /// <param name="args">The <see cref="CustomEventArgs"/> instance containing the event data.</param>
        protected virtual void OnNotfityStoreManagerEvent(CustomEventArgs args)
        {
            // Copied to a local, so a handler removed between the null check and the call cannot
            // cause a null invocation.
            var handler = NotfityStoreManagerEvent;
            if (handler != null) handler(this, args);
        }
    }

}
