/*
 * Backs the top navigation of the stock area: it builds eight menu-item collections and five
 * visibility flags, and it opens tabs for chosen entries. The constructor runs InitMenu, which
 * sets each item's Visibility from a role-permission check on the current user, then CkInint,
 * which clears flags according to the version type of the user's first hotel, and finally
 * subscribes to string messages that open warning tabs. AddTabItemHandle and LackWarning both go
 * through ViewKey.AddTabItem with CKViews and the stored container and region manager, passing
 * PopWndAction as the callback that opens the print-settings dialog.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using ALMERO.StockManage.ChildWindow;
using GalaSoft.MvvmLight.Messaging;
using Common;
using Common.ViewModelBase;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model.UserModels;
using CustomedMenuItem = MELREVIO.Controls.CustomControls.CustomedMenuItem; // 菜单项取 010 CustomedMenu.MenuItems 的项类型（028 也用它）

namespace MELREVIO.Client.Main.ViewModel
{
    public class TopNavCKViewModel : BaseViewModel
    {
        #region Fileds
        /// <summary>
        /// Kept only to hand to ViewKey.AddTabItem on every tab request.
        /// </summary>
        private readonly IRegionManager _regionManager;
        private readonly IUnityContainer _container;
        /// <summary>
        /// Menu collections bound by the navigation view; InitMenu never fills ZwMenuItems or
        /// BgMenuItems, so they stay empty.
        /// </summary>
        private ObservableCollection<CustomedMenuItem> _BbMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _CspzMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _QlMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _KcMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _ZwMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _SzMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _CrkMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _BgMenuItems = new ObservableCollection<CustomedMenuItem>();

        /// <summary>
        /// Visibility flags start at true; only CkInint lowers them, and nothing in this class sets
        /// them back to true.
        /// </summary>
        private bool _Kc = true;
        private bool _Ck = true;
        private bool _Sz = true;
        private bool _Bg = true;
        private bool _Crz = true;

        #endregion
        #region Constructor
        public TopNavCKViewModel(IUnityContainer container, IRegionManager regionManager)
        {
            this._container = container;
            this._regionManager = regionManager;
            InitMenu();
            CkInint();
            // The handler sees every string sent on the MVVM Light default messenger and acts on
            // two values only, ignoring all others. ShowInventoryWarning opens the stock-warning
            // tab with warningType 1, while ShowExpirationWarning goes through AddTabItemHandle
            // exactly like a menu click.
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "ShowInventoryWarning")
                {
                    LackWarning();
                }
                if (msg == "ShowExpirationWarning")
                {
                    AddTabItemHandle("过期预警");
                }
            });
        }
        #endregion
        private void InitMenu()
        {
            // Each item is Collapsed unless User.VerifyRolePerm grants its permission constant,
            // and the print-settings entry is always visible. Permissions are checked once, at
            // construction, and each assignment goes through the property setter, so bound menus
            // receive the new list.
            SzMenuItems= new ObservableCollection<CustomedMenuItem>()
            {
              new CustomedMenuItem() {Id = "ckgl",Name = "仓库管理",Visibility = User.VerifyRolePerm(Constants.KCGL20ck)?Visibility.Visible:Visibility.Collapsed},
              new CustomedMenuItem() {Id = "gysgl",Name = "供应商管理",Visibility = User.VerifyRolePerm(Constants.KCGL2gys)?Visibility.Visible:Visibility.Collapsed},
              new CustomedMenuItem() {Id = "hpgl",Name = "货品管理",Visibility = User.VerifyRolePerm(Constants.KCGL20hp)?Visibility.Visible:Visibility.Collapsed},
              new CustomedMenuItem() {Id = "dysz",Name = "打印设置",Visibility =Visibility.Visible},
              new CustomedMenuItem() {Id = "ckcksz",Name = "出库仓库设置",Visibility = User.VerifyRolePerm(Constants.KCGL2cksz)?Visibility.Visible:Visibility.Collapsed}
            };

            CrkMenuItems = new ObservableCollection<CustomedMenuItem>()
            {
              new CustomedMenuItem() {Id = "rkd",Name = "入库单",Visibility = User.VerifyRolePerm(Constants.KCGL30rk)?Visibility.Visible:Visibility.Collapsed},
              new CustomedMenuItem() {Id = "thd",Name = "退货单",Visibility = User.VerifyRolePerm(Constants.KCGL30th)?Visibility.Visible:Visibility.Collapsed},
              new CustomedMenuItem() {Id = "dbd",Name = "调拨单",Visibility = User.VerifyRolePerm(Constants.KCGL30db)?Visibility.Visible:Visibility.Collapsed},
              new CustomedMenuItem() {Id = "xsckd",Name = "销售出库单",Visibility = User.VerifyRolePerm(Constants.KCGL30xs)?Visibility.Visible:Visibility.Collapsed},
              new CustomedMenuItem() {Id = "lyckd",Name = "领用出库单",Visibility = User.VerifyRolePerm(Constants.KCGL30ly)?Visibility.Visible:Visibility.Collapsed}
    };

            // Four entries share the Id pcgl and differ only by Name, so the Id alone does not
            // tell them apart.
            KcMenuItems = new ObservableCollection<CustomedMenuItem>()
            {
              new CustomedMenuItem() {Id = "kccx",Name = "库存查询",Visibility = User.VerifyRolePerm(Constants.KCGL40cx)?Visibility.Visible:Visibility.Collapsed},
              new CustomedMenuItem() {Id = "kcbgjl",Name = "库存变更记录",Visibility = User.VerifyRolePerm(Constants.KCGL40bg)?Visibility.Visible:Visibility.Collapsed},
              new CustomedMenuItem() {Id = "kctz",Name = "库存调整",Visibility = User.VerifyRolePerm(Constants.KCGL40tz)?Visibility.Visible:Visibility.Collapsed},
              new CustomedMenuItem() {Id = "pcgl",Name = "盘存管理",Visibility = User.VerifyRolePerm(Constants.KCGL40pc)?Visibility.Visible:Visibility.Collapsed},
              new CustomedMenuItem() {Id = "pcgl",Name = "期初库存",Visibility = User.VerifyRolePerm(Constants.KCGL40qckc)?Visibility.Visible:Visibility.Collapsed},
              new CustomedMenuItem() {Id = "pcgl",Name = "库存预警",Visibility = User.VerifyRolePerm(Constants.KCGL40kcyj)?Visibility.Visible:Visibility.Collapsed},
              new CustomedMenuItem() {Id = "pcgl",Name = "过期预警",Visibility = User.VerifyRolePerm(Constants.KCGL40gqyj)?Visibility.Visible:Visibility.Collapsed}
    };

            // Report entries carry no permission check and are always Visible.
            BbMenuItems = new ObservableCollection<CustomedMenuItem>()
            {
              new CustomedMenuItem() {Id = "kcbb",Name = "库存报表",Visibility =Visibility.Visible},
              new CustomedMenuItem() {Id = "rkmx",Name = "入库明细表",Visibility=Visibility.Visible},
              new CustomedMenuItem() {Id = "rkhz",Name = "入库汇总表",Visibility=Visibility.Visible},
              new CustomedMenuItem() {Id = "ckmx",Name = "出库明细表",Visibility=Visibility.Visible},
              new CustomedMenuItem() {Id = "ckhz",Name = "出库汇总表",Visibility=Visibility.Visible},
              new CustomedMenuItem() {Id = "jxchz",Name = "进销存汇总表",Visibility=Visibility.Visible},
              new CustomedMenuItem() {Id = "hpxs",Name = "货品销售成本分析表",Visibility=Visibility.Visible},
              new CustomedMenuItem() {Id = "cgjgbdb",Name = "采购价格变动表",Visibility=Visibility.Visible},
              new CustomedMenuItem() {Id = "yfyeb",Name = "应付余额表",Visibility=Visibility.Visible}
    };

            QlMenuItems = new ObservableCollection<CustomedMenuItem>()
            {
              new CustomedMenuItem() {Id = "fkdj",Name = "付款登记",Visibility = User.VerifyRolePerm(Constants.KCGL160fkdj)?Visibility.Visible:Visibility.Collapsed},
              new CustomedMenuItem() {Id = "yftj",Name = "应付统计",Visibility = User.VerifyRolePerm(Constants.KCGL160yftj)?Visibility.Visible:Visibility.Collapsed},
              new CustomedMenuItem() {Id = "qcyfk",Name = "期初应付款",Visibility = User.VerifyRolePerm(Constants.KCGL160qcyfk)?Visibility.Visible:Visibility.Collapsed}
            };

            CspzMenuItems = new ObservableCollection<CustomedMenuItem>()
            {
              new CustomedMenuItem() {Id = "cspz",Name = "参数配置",Visibility = User.VerifyRolePerm(Constants.KCGL50cs)?Visibility.Visible:Visibility.Collapsed}
    };
        }

        #region AddTab
        public ICommand AddTabItemCommand
        {
            get
            {
                // Each read builds a new DelegateCommand whose string parameter is handed to
                // AddTabItemHandle as the tab name.
                return new DelegateCommand<string>(AddTabItemHandle);
            }
        }

        private void AddTabItemHandle(string name)
        {
                // From the menu, the 库存预警 tab opens with a Unity ParameterOverride of warningType
                // 0; LackWarning opens the same tab name with 1, and the two paths differ only in
                // this value.
                if (name=="库存预警")
                {
                    ViewKey.AddTabItem<CKViews>(name, this._container, this._regionManager, this.PopWndAction, new ParameterOverride("warningType",0));
                    return;

                }
            
                // Every other name, including 过期预警 from the message handler, opens without
                // overrides.
                ViewKey.AddTabItem<CKViews>(name, this._container, this._regionManager, this.PopWndAction);
        }

        /// <summary>
        /// 库存预警
        /// </summary>
        private void LackWarning()
        {
            // Called only from the ShowInventoryWarning message handler.
            ViewKey.AddTabItem<CKViews>("库存预警", this._container, this._regionManager, this.PopWndAction, new ParameterOverride("warningType", 1));
        }
        /// <summary>
        /// Callback handed to ViewKey.AddTabItem. Only 打印设置 has an action: it opens
        /// PrintSettingView as a modal dialog owned by the main window, so ShowDialog blocks until
        /// the dialog closes. Any other name does nothing.
        /// </summary>
        private void PopWndAction(string name)
        {
            if (name == "打印设置")
            {

                PrintSettingView PrintSettingViews = new PrintSettingView();
                var ownerWindow = Application.Current.MainWindow;
                PrintSettingViews.Owner = ownerWindow;
                PrintSettingViews.ShowDialog();
            }
        }
        #endregion

        /// <summary>
        /// The setters of these collection properties raise PropertyChanged, so replacing a whole
        /// collection updates the bound menus.
        /// </summary>
        public ObservableCollection<CustomedMenuItem> BbMenuItems
        {
            get
            {
                return _BbMenuItems;
            }
            set
            {
                _BbMenuItems = value;
                RaisePropertyChanged("BbMenuItems");
            }
        }

        public ObservableCollection<CustomedMenuItem> CspzMenuItems
        {
            get
            {
                return _CspzMenuItems;
            }
            set
            {
                _CspzMenuItems = value;
                RaisePropertyChanged("CspzMenuItems");
            }
        }

        public ObservableCollection<CustomedMenuItem> QlMenuItems
        {
            get
            {
                return _QlMenuItems;
            }
            set
            {
                _QlMenuItems = value;
                RaisePropertyChanged("QlMenuItems");
            }
        }

        public ObservableCollection<CustomedMenuItem> KcMenuItems
        {
            get
            {
                return _KcMenuItems;
            }
            set
            {
                _KcMenuItems = value;
                RaisePropertyChanged("KcMenuItems");
            }
        }

        public ObservableCollection<CustomedMenuItem> ZwMenuItems
        {
            get
            {
                return _ZwMenuItems;
            }
            set
            {
                _ZwMenuItems = value;
                RaisePropertyChanged("ZwMenuItems");
            }
        }

        public ObservableCollection<CustomedMenuItem> SzMenuItems
        {
            get
            {
                return _SzMenuItems;
            }
            set
            {
                _SzMenuItems = value;
                RaisePropertyChanged("SzMenuItems");
            }
        }

        public ObservableCollection<CustomedMenuItem> CrkMenuItems
        {
            get
            {
                return _CrkMenuItems;
            }
            set
            {
                _CrkMenuItems = value;
                RaisePropertyChanged("CrkMenuItems");
            }
        }

        public ObservableCollection<CustomedMenuItem> BgMenuItems
        {
            get
            {
                return _BgMenuItems;
            }
            set
            {
                _BgMenuItems = value;
                RaisePropertyChanged("BgMenuItems");
            }
        }

        /// <summary>
        /// Bound visibility switches whose setters notify the view; CkInint bypasses the setters.
        /// </summary>
        public bool Kc
        {
            get { return _Kc; }
            set
            {
                _Kc = value;
                RaisePropertyChanged("Kc");
            }
        }
        public bool Ck
        {
            get { return _Ck; }
            set
            {
                _Ck = value;
                RaisePropertyChanged("Ck");
            }
        }
        public bool Sz
        {
            get { return _Sz; }
            set
            {
                _Sz = value;
                RaisePropertyChanged("Sz");
            }
        }
        public bool Bg
        {
            get { return _Bg; }
            set
            {
                _Bg = value;
                RaisePropertyChanged("Bg");
            }
        }
        public bool Crz
        {
            get { return _Crz; }
            set
            {
                _Crz = value;
                RaisePropertyChanged("Crz");
            }
        }

        public void CkInint()
        {
            // The allowed menus come from StockUsers.VerifyByVersiontype for the first entry in
            // the current user's HHotels, so the user must be a THUser with at least one hotel, or
            // the cast or the index throws.
            MELREVIO.Shared.UserCommon.MaleControlByVesersiontype hotel = MELREVIO.Shared.UserCommon.StockUsers.VerifyByVersiontype(((MELREVIO.Server.Models.Hotel.THUser)User.GetUser()).HHotels[0].VersionType);
            if (!hotel.KcMenuItems)
            {
                // Writes the backing field directly, so no PropertyChanged is raised. This works
                // for the constructor call, which runs before any binding, but a later call would
                // not refresh bound views.
                _Kc = false;
            }
            if (!hotel.ZwMenuItems)
            {
                // Ck follows hotel.ZwMenuItems, and Crz below follows hotel.CrkMenuItems.
                _Ck = false;
            }
            if (!hotel.SzMenuItems)
            {
                _Sz = false;
            }
            if (!hotel.BgMenuItems)
            {
                _Bg = false;
            }
            if (!hotel.CrkMenuItems)
            {
                _Crz = false;
            }
        }
    }
}
