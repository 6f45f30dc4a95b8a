/*
 * Sets up the system-settings top navigation with four bindable menu collections, which InitMenu
 * leaves empty. It opens tabs from HotelViews through AddTabItemCommand. The container and region
 * manager given to the constructor are kept only to pass on to ViewKey.AddTabItem.
 */
using Common;
using Common.ViewModelBase;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model;
using Model.UserModels;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using CustomedMenuItem = MELREVIO.Controls.CustomControls.CustomedMenuItem; // 菜单项取 010 CustomedMenu.MenuItems 的项类型（028 也用它）

namespace MELREVIO.Client.Main.ViewModel
{
    public class TopNavLSViewModel: Common.ViewModelBase.BaseViewModel
    {
        #region 字段
        private readonly IRegionManager _regionManager;
        private readonly IUnityContainer _container;
        /// <summary>
        /// Each collection starts empty, so bindings never see null.
        /// </summary>
        private ObservableCollection<CustomedMenuItem> _JurisdictionMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _UserManagementMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _ArgumentsMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _InfoMenuItems = new ObservableCollection<CustomedMenuItem>();
        #endregion

        #region 数据
        /// <summary>
        /// The setter swaps in the whole collection and raises the change so the bound menu
        /// rebinds.
        /// </summary>
        public ObservableCollection<CustomedMenuItem> JurisdictionMenuItems
        {
            get { return _JurisdictionMenuItems; }
            set
            {
                _JurisdictionMenuItems = value;
                RaisePropertyChanged("JurisdictionMenuItems");
            }
        }
        public ObservableCollection<CustomedMenuItem> UserManagementMenuItems
        {
            get { return _UserManagementMenuItems; }
            set
            {
                _UserManagementMenuItems = value;
                RaisePropertyChanged("UserManagementMenuItems");
            }
        }
        public ObservableCollection<CustomedMenuItem> ArgumentsMenuItems
        {
            get { return _ArgumentsMenuItems; }
            set
            {
                _ArgumentsMenuItems = value;
                RaisePropertyChanged("ArgumentsMenuItems");
            }
        }
        public ObservableCollection<CustomedMenuItem> InfoMenuItems
        {
            get { return _InfoMenuItems; }
            set
            {
                _InfoMenuItems = value;
                RaisePropertyChanged("InfoMenuItems");
            }
        }
        #endregion

        public TopNavLSViewModel(IUnityContainer container, IRegionManager regionManager)
        {
            this._container = container;
            this._regionManager = regionManager;
            InitMenu();
        }

        #region 初始化菜单权限值
        /// <summary>
        /// All four collections are replaced with empty ones, so no menu items are shown unless
        /// items are added to them later.
        /// </summary>
        private void InitMenu() 
        {
            JurisdictionMenuItems = new ObservableCollection<CustomedMenuItem>()
            {
               
            };
            UserManagementMenuItems = new ObservableCollection<CustomedMenuItem>()
            {
                
            };
            ArgumentsMenuItems = new ObservableCollection<CustomedMenuItem>()
            {
               
            };
            InfoMenuItems = new ObservableCollection<CustomedMenuItem>()
            {
                
            };
        }
        #endregion

        #region 添加tab页
        /// <summary>
        /// The tab is resolved from HotelViews, not FinanceViews, using the stored container and
        /// region manager.
        /// </summary>
        private void AddTabItemHandle(string name)
        {
            ViewKey.AddTabItem<HotelViews>(name, _container, _regionManager, PopWndAction);
        }
        #endregion

        #region 弹出窗执行
        /// <summary>
        /// Given to AddTabItem as the popup callback. Its body is empty.
        /// </summary>
        private void PopWndAction(string name)
        {
        }
        #endregion

        #region 人员管理点击事件
        /// <summary>
        /// A new DelegateCommand is built on each read, and its parameter is the tab name.
        /// </summary>
        public ICommand AddTabItemCommand
        {
            get { return new DelegateCommand<string>(AddTabItemHandle); }
        }
        #endregion
    }
}
