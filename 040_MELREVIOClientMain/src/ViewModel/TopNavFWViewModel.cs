/*
 * Serves the housekeeping top navigation: it builds two menu lists whose items are shown or
 * collapsed by the user's role permissions, and two flags from the hotel's version type. The
 * constructor runs InitMenu, then Init, and only then registers two Messenger handlers. Each
 * handler opens a RoomsViews tab through ViewKey.AddTabItem, using the injected container and
 * region manager. The AddTabItem command and both handlers all end in that same call; the
 * parameterised path passes resolver overrides along.
 */
#region

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Common;
using Common.ViewModelBase;
using ALMERO.SvcModel.SpecialModel;
using Model.UserModels;
using CustomedMenuItem = MELREVIO.Controls.CustomControls.CustomedMenuItem; // 菜单项取 010 CustomedMenu.MenuItems 的项类型（028 也用它）
#endregion

namespace MELREVIO.Client.Main.ViewModel
{
    /// <summary>
    /// 菜单模块
    /// </summary>
    internal class TopNavFWViewModel : Common.ViewModelBase.BaseViewModel
    {
        /// <summary>
        /// Passed into every ViewKey.AddTabItem call so the opened tab can be placed in a region.
        /// </summary>
        private readonly IRegionManager _regionManager;

        /// <summary>
        /// Resolves the shared navigation header list, and is handed to ViewKey.AddTabItem to build
        /// tab views.
        /// </summary>
        private readonly IUnityContainer _container;

        /// <summary>
        /// Starts empty and is replaced as a whole by InitMenu through the FjMenuItems setter.
        /// </summary>
        private ObservableCollection<CustomedMenuItem> _FjMenuItems = new ObservableCollection<CustomedMenuItem>();

        private ObservableCollection<CustomedMenuItem> _BbMenuItems = new ObservableCollection<CustomedMenuItem>();

        /// <summary>
        /// Both flags start true; Init can only clear them, so a version type that allows a group
        /// leaves it at its default.
        /// </summary>
        private bool _fj=true;

        private bool _bb = true;

        /// <summary>
        /// InitMenu and Init run before the Messenger registrations, so menus and flags are set
        /// before any message can open a tab.
        /// </summary>
        public TopNavFWViewModel(IUnityContainer container, IRegionManager regionManager)
        {
            this._container = container;
            this._regionManager = regionManager;
            InitMenu();
            Init();

            // This handler has no module check: any "AddTabItemHandleRooms" message opens the tab
            // named by its string content, whichever module is active.
            Messenger.Default.Register<NotificationMessage<string>>(this, nm =>
            {
                if (nm.Notification.Equals("AddTabItemHandleRooms"))
                {
                    AddTabItemHandle(nm.Content);
                }
            });

            Messenger.Default.Register<NotificationMessage<ItemParamsMsg>>(this, nm => 
            { 
                var navMode = _container.Resolve<ObservableCollection<NavigtionHeaderModel>>(Constants.CURRENT_MODULE).FirstOrDefault(x => x.IsCheck);
                // The report message is acted on only while the housekeeping module is the checked
                // navigation header, so other modules' panels receiving the same message don't
                // each open a tab. If no header is checked, navMode is null and the message is ignored.
                if (navMode != null && Constants.FWGL.Equals(navMode.ModelName) && nm.Notification.Equals("AddFWSysTabReportItem"))
                {
                    // Each key/value pair in Params becomes a Unity ParameterOverride. For
                    // example, {"roomNo": "101"} becomes ParameterOverride("roomNo", "101"), which
                    // supplies that constructor argument by name when the view is resolved.
                    List<ResolverOverride> ro = new List<ResolverOverride>();
                    nm.Content.Params.ToList().ForEach(x => ro.Add(new ParameterOverride(x.Key, x.Value)));
                    AddTabItemHandleParams(nm.Content.ItemName, ro.ToArray());
                }
            });
        }

        /// <summary>
        /// 初始化菜单项
        /// </summary>
        private void InitMenu()
        {
            // Items without permission are collapsed, not removed, so the list always holds all
            // eight entries and only its visibility changes.
            FjMenuItems = new ObservableCollection<CustomedMenuItem>
                {
                    new CustomedMenuItem {Id = "fjgl", Name = "房间管理", Visibility = User.VerifyRolePerm(Constants.FWGL00fj) ? Visibility.Visible : Visibility.Collapsed},
                    new CustomedMenuItem {Id = "wxjl", Name = "维修记录", Visibility = User.VerifyRolePerm(Constants.FWGL00wx) ? Visibility.Visible : Visibility.Collapsed},
                    new CustomedMenuItem {Id = "ftdy", Name = "房态打印", Visibility = User.VerifyRolePerm(Constants.FWGL00dy) ? Visibility.Visible : Visibility.Collapsed},
                    new CustomedMenuItem {Id = "ftrz", Name = "房态日志", Visibility = User.VerifyRolePerm(Constants.FWGL00rz) ? Visibility.Visible : Visibility.Collapsed},
                    new CustomedMenuItem {Id = "fscx", Name = "房扫查询", Visibility = User.VerifyRolePerm(Constants.FWGL00fs) ? Visibility.Visible : Visibility.Collapsed},
                    new CustomedMenuItem {Id = "krwpgl", Name = "客人物品管理", Visibility = User.VerifyRolePerm(Constants.FWGL00wp) ? Visibility.Visible : Visibility.Collapsed},
                    new CustomedMenuItem {Id = "krrzxx", Name = "客人入住信息", Visibility = User.VerifyRolePerm(Constants.FWGL00kz) ? Visibility.Visible : Visibility.Collapsed},
                    new CustomedMenuItem {Id = "cfrz", Name = "查房日志", Visibility = User.VerifyRolePerm(Constants.FWGL00cf) ? Visibility.Visible : Visibility.Collapsed},
                };

            // The report centre item shows if either of two permissions is held; the composite
            // report item needs its own single permission.
            BbMenuItems = new ObservableCollection<CustomedMenuItem>
                {
                    new CustomedMenuItem {Id = "bbzx", Name = "报表中心", Visibility = (User.VerifyRolePerm(Constants.FWGL00bb)||User.VerifyRolePerm(Constants.BBQX00bb))? Visibility.Visible : Visibility.Collapsed},
                    new CustomedMenuItem {Id = "zhbb", Name = "综合报表", Visibility = (User.VerifyRolePerm(Constants.ZHBB0001))? Visibility.Visible : Visibility.Collapsed},
                };
        }

        /// <summary>
        /// A new DelegateCommand is built on every read; its string parameter is the tab name given
        /// to AddTabItemHandle.
        /// </summary>
        public ICommand AddTabItemCommand
        {
            get
            {
                return new DelegateCommand<string>(AddTabItemHandle);
            }
        }

        private void AddTabItemHandle(string name)
        {
            ViewKey.AddTabItem<RoomsViews>(name, _container, _regionManager, PopWndAction);
        }

        private void AddTabItemHandleParams(string name,params ResolverOverride[] exParams)
        {
            ViewKey.AddTabItem<RoomsViews>(name, _container, _regionManager, PopWndAction, exParams);
        }


        private void PopWndAction(string name)
        {
        }

        public ObservableCollection<CustomedMenuItem> FjMenuItems
        {
            get { return _FjMenuItems; }
            // Replacing the whole collection raises PropertyChanged so bound menus pick up the new
            // instance; changes inside the collection notify through ObservableCollection itself.
            set
            {
                _FjMenuItems = value;
                this.RaisePropertyChanged("FjMenuItems");
            }
        }

        public ObservableCollection<CustomedMenuItem> BbMenuItems
        {
            get { return _BbMenuItems; }
            set
            {
                _BbMenuItems = value;
                this.RaisePropertyChanged("BbMenuItems");
            }
        }

        private void Init()
        {
            // Only the first hotel of the logged-in user decides the version-type restrictions,
            // and the user object is cast to THUser.
            MaleControlByVesersiontype MaleControlByVesersiontype = StockUsers.VerifyByVersiontype(((THUser)User.GetUser()).HHotels[0].VersionType);
            if (MaleControlByVesersiontype.FjMenuItems == false)
            {
                // Writes the backing field instead of the property, so no change notification is
                // raised; this runs inside the constructor, before anything can hold a reference
                // to the instance.
                _fj = false;
            }
            if (MaleControlByVesersiontype.BbMenuItems == false)
            {
                _bb = false;
            }
        }

        /// <summary>
        /// Exposes the room-menu flag computed by Init; setting it later raises
        /// PropertyChanged("fj").
        /// </summary>
        public bool fj
        {
            get { return _fj; }
            set
            {
                _fj = value;
                RaisePropertyChanged("fj");
            }
        }
        /// <summary>
        /// Same pattern for the report-menu flag, which Init clears when the version type disallows
        /// report menus.
        /// </summary>
        public bool bb
        {
            get { return _bb; }
            set
            {
                _bb = value;
                RaisePropertyChanged("bb");
            }
        }
    }
}
