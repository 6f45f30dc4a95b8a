/*
 * Backs the guest-management top navigation bar. It holds the menu items shown there and opens
 * guest tabs by page name. A request arrives either through the bound command or as an
 * "AddTabItemHandle" message on the MVVM Light default messenger, and both routes end in
 * ViewKey.AddTabItem with the GuestViews enum, this model's container and its region manager.
 */
using ALMERO.SvcModel.SpecialModel;

using MELREVIO.Client.Services;

using GalaSoft.MvvmLight.Messaging;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model.UserModels;
using Common.ViewModelBase;
using System;
using System.Windows.Input;
using System.Collections.ObjectModel;
using CustomedMenuItem = MELREVIO.Controls.CustomControls.CustomedMenuItem; // 菜单项取 010 CustomedMenu.MenuItems 的项类型（028 也用它）

namespace MELREVIO.Client.Main.ViewModel
{
    public class LS_TopNavKRViewModel : BaseViewModel
    {

        #region 私有成员
        private readonly IRegionManager _regionManager;
        private readonly IUnityContainer _container;
        private ObservableCollection<CustomedMenuItem> _KrMenuItems = new ObservableCollection<CustomedMenuItem>();
        #endregion

        #region 构造
        public LS_TopNavKRViewModel(IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;
            _regionManager = regionManager;

            // InitMenu runs before the subscription below, so the menu collection is set before
            // any tab request can be handled.
            InitMenu();
            // Every object registered for this notification receives it, LS_TopNavYDViewModel
            // included. One "AddTabItemHandle" message, with a page name as Content, is therefore
            // handled by each constructed navigation model, and other notification strings are
            // ignored.
            Messenger.Default.Register<NotificationMessage<string>>(this, nm =>
            {
                if (nm.Notification.Equals("AddTabItemHandle"))
                {
                    AddTabItemHandle(nm.Content);
                }
            });
        }
        #endregion

        #region 页面初始化
        private void InitMenu()
        {
            // Replaces the field's initial empty collection with another empty one through the
            // property, which also raises the KrMenuItems change notification.
            KrMenuItems = new ObservableCollection<CustomedMenuItem>();
        }
        #endregion

        #region 页面跳转方法
        public ICommand AddTabItemCommand
        {
            // Each read builds a new DelegateCommand, and the string command parameter becomes the
            // page name.
            get { return new DelegateCommand<string>(AddTabItemHandle); }
        }
        private void AddTabItemHandle(string name)
        {
            // The name is resolved against GuestViews, with this model's container and region
            // manager passed through.
            ViewKey.AddTabItem<GuestViews>(name, _container, _regionManager, PopWndAction);
        }
        #endregion

        private void PopWndAction(string name)
        {

        }
        #region 属性
        public ObservableCollection<CustomedMenuItem> KrMenuItems
        {
            get
            {
                return _KrMenuItems;
            }
            set
            {
                _KrMenuItems = value;
                this.RaisePropertyChanged("KrMenuItems");
            }
        }
        #endregion

    }
}
