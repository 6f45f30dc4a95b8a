/*
 * Backs the chain-membership top navigation. InitMenu fills ChainHyMenuItems with five entries
 * whose visibility comes from role-permission checks and leaves ChainHyConsumeMenuItems empty. Tab
 * requests, whether they come from AddTabItemCommand or from a NotificationMessage<string> whose
 * Notification is AddTabItemHandle, all reach ViewKey.AddTabItem with VipViews and the stored
 * container and region manager.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using Common;
using Common.ViewModelBase;
using Model.UserModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using CustomedMenuItem = MELREVIO.Controls.CustomControls.CustomedMenuItem; // 菜单项取 010 CustomedMenu.MenuItems 的项类型（028 也用它）

namespace MELREVIO.Client.Main.ViewModel
{
    public class TopNavChainHYViewModel : BaseViewModel
    {
        #region Fileds
        private readonly IRegionManager _regionManager;
        private readonly IUnityContainer _container;
        private ObservableCollection<CustomedMenuItem> _ChainHyMenuItems = new ObservableCollection<CustomedMenuItem>();
        public ObservableCollection<CustomedMenuItem> ChainHyMenuItems
        {
            get
            {
                return _ChainHyMenuItems;
            }
            set
            {
                _ChainHyMenuItems = value;
                RaisePropertyChanged("ChainHyMenuItems");
            }
        }

        /// <summary>
        /// InitMenu replaces this with an empty collection, so the consume menu has no entries.
        /// </summary>
        private ObservableCollection<CustomedMenuItem> _ChainHyConsumeMenuItems = new ObservableCollection<CustomedMenuItem>();
        public ObservableCollection<CustomedMenuItem> ChainHyConsumeMenuItems
        {
            get
            {
                return _ChainHyConsumeMenuItems;
            }
            set
            {
                _ChainHyConsumeMenuItems = value;
                RaisePropertyChanged("ChainHyConsumeMenuItems");
            }
        }
        #endregion
        #region Constructor
        public TopNavChainHYViewModel(IUnityContainer container, IRegionManager regionManager)
        {
            this._container = container;
            this._regionManager = regionManager;

            InitMenu();

            // Any part of the program can open a tab here by sending a NotificationMessage<string>
            // with Notification AddTabItemHandle and the tab name as Content; other notifications
            // are ignored.
            Messenger.Default.Register<NotificationMessage<string>>(this, (nm) =>
            {
                if (nm.Notification.Equals("AddTabItemHandle"))
                {
                    AddTabItemHandle(nm.Content);
                }
            });
        }
        #endregion
        private void InitMenu()
        {
            // Each item is Collapsed unless User.VerifyRolePerm grants its LinkHY permission;
            // permissions are checked once, at construction.
            ChainHyMenuItems = new ObservableCollection<CustomedMenuItem>(){
               new CustomedMenuItem() {Id = "hylx",Name = "级别与价格",Visibility = User.VerifyRolePerm(Constants.LinkHY0002)?Visibility.Visible:Visibility.Collapsed},
               new CustomedMenuItem() {Id = "jfgz",Name = "积分规则",Visibility = User.VerifyRolePerm(Constants.LinkHY0003)?Visibility.Visible:Visibility.Collapsed},
               new CustomedMenuItem() {Id = "czzsgz",Name = "充值赠送规则",Visibility = User.VerifyRolePerm(Constants.LinkHY0004)?Visibility.Visible:Visibility.Collapsed},
               new CustomedMenuItem() {Id = "jfdhgz",Name = "积分兑换规则",Visibility = User.VerifyRolePerm(Constants.LinkHY0009)?Visibility.Visible:Visibility.Collapsed},
               new CustomedMenuItem() {Id = "sjgz",Name = "升级规则",Visibility = User.VerifyRolePerm(Constants.LinkHY0005)?Visibility.Visible:Visibility.Collapsed},
    };
            ChainHyConsumeMenuItems = new ObservableCollection<CustomedMenuItem>()
            {
            };
        }

        #region AddTab
        public ICommand AddTabItemCommand
        {
            get
            {
                // Each read builds a new DelegateCommand whose string parameter is the tab name.
                return new DelegateCommand<string>(AddTabItemHandle);
            }
        }

        private void AddTabItemHandle(string name)
        {
            ViewKey.AddTabItem<VipViews>(name, _container, _regionManager, this.PopWndAction);
        }
        /// <summary>
        /// Passed as the popup callback; it does nothing, so no name opens a dialog from this menu.
        /// </summary>
        private void PopWndAction(string name)
        {

        }
        #endregion
    }
}
