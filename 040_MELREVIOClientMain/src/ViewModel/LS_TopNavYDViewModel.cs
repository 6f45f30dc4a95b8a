/*
 * Backs the reservation top navigation bar. It holds its menu items and opens reservation tabs by
 * page name, either from the bound command or from an "AddTabItemHandle" message on the MVVM Light
 * default messenger. Both routes call ViewKey.AddTabItem with the ReserveViews enum.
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
    public class LS_TopNavYDViewModel : BaseViewModel
    {

        #region 私有成员
        private readonly IRegionManager _regionManager;
        private readonly IUnityContainer _container;
        /// <summary>
        /// The field is spelled _YdMenuItems, but the public property and its change notification
        /// use "YDMenuItems", so bindings must use that casing.
        /// </summary>
        private ObservableCollection<CustomedMenuItem> _YdMenuItems = new ObservableCollection<CustomedMenuItem>();
        #endregion

        #region 构造
        public LS_TopNavYDViewModel(IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;
            _regionManager = regionManager;

            InitMenu();
            // LS_TopNavKRViewModel registers for the same notification, so one message is handled
            // by both models, each against its own views enum.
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
            // Replaces the initial empty collection through the property so that the YDMenuItems
            // notification is raised.
            YDMenuItems = new ObservableCollection<CustomedMenuItem>();
        }
        #endregion


        #region 页面跳转方法
        public ICommand AddTabItemCommand
        {
            // A new command is built on every read, and its string parameter is the page name
            // passed to AddTabItemHandle.
            get { return new DelegateCommand<string>(AddTabItemHandle); }
        }
        private void AddTabItemHandle(string name)
        {
            // The page name is looked up among ReserveViews rather than GuestViews.
            ViewKey.AddTabItem<ReserveViews>(name, _container, _regionManager, PopWndAction);
        }
        #endregion

        private void PopWndAction(string name)
        {

        }

        #region 属性
        public ObservableCollection<CustomedMenuItem> YDMenuItems
        {
            get
            {
                return _YdMenuItems;
            }
            set
            {
                _YdMenuItems = value;
                this.RaisePropertyChanged("YDMenuItems");
            }
        }
        #endregion

    }
}
