/*
 * Backs the unit-management top menu. It holds a bindable menu-item list, which starts empty, and
 * opens or activates a tab by name in the UnitViews group. A name can arrive through
 * AddTabItemCommand or through a default Messenger notification "AddTabItemHandle". Both paths end
 * in AddTabItemHandle, which passes the stored Unity container and region manager to
 * ViewKey.AddTabItem.
 */
using Common;
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model.UserModels;
using System.Collections.ObjectModel;
using System.Windows.Input;
using CustomedMenuItem = MELREVIO.Controls.CustomControls.CustomedMenuItem; // 菜单项取 010 CustomedMenu.MenuItems 的项类型（028 也用它）
namespace MELREVIO.Client.Main.ViewModel
{
    /// <summary>
    /// 新增该类作为单位管理系统顶部菜单栏
    /// </summary>
    public class LS_TopNavDWViewModel : BaseViewModel
    {
        #region fields

        readonly IRegionManager _regionManager;
        readonly IUnityContainer _container;

        private ObservableCollection<CustomedMenuItem> _DwMenuItems = new ObservableCollection<CustomedMenuItem>();
        #endregion
        #region constructor

        public LS_TopNavDWViewModel(
            IUnityContainer container,
            IRegionManager regionManager
            )
        {

            _container = container;
            _regionManager = regionManager;
            InitMenu();
            // Only a NotificationMessage<string> whose text is exactly "AddTabItemHandle" opens a
            // tab. Its Content, read through the GenericMessage<string> base, is the tab name.
            Messenger.Default.Register<NotificationMessage<string>>(this, nm =>
            {
                if (nm.Notification.Equals("AddTabItemHandle"))
                    AddTabItemHandle(((GenericMessage<string>)nm).Content);
            });
        }

        private void InitMenu()
        {
            // Swaps the initial empty collection for another empty one through the setter, so a
            // DwMenuItems change notification is raised.
            DwMenuItems=new ObservableCollection<CustomedMenuItem>();
        }
        #endregion

        #region commands


        /// <summary>
        /// 主菜单下的按钮事件：选中添加或激活Tab
        /// </summary>
        public ICommand AddTabItemCommand
        {
            get
            {
                // A new DelegateCommand is built on every read. Its string parameter is the tab
                // name given to AddTabItemHandle.
                return new DelegateCommand<string>(AddTabItemHandle);
            }
        }
        #endregion
        #region private method
        private void AddTabItemHandle(string name)
        {
            ViewKey.AddTabItem<UnitViews>(name, _container, _regionManager, PopWndAction);
        }
        private void PopWndAction(string name)
        {
        }

        #endregion
        #region properties
        public ObservableCollection<CustomedMenuItem> DwMenuItems {
            get
            { 
                return _DwMenuItems;
            }
            set
            {
                _DwMenuItems = value;
                RaisePropertyChanged("DwMenuItems");
            }
        }
        #endregion
    }
}
