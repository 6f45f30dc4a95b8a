/*
 * Builds the system configuration menu groups for the current user and manages the tabs shown in
 * the supplied tab control. The constructor fills eight menu collections, then opens a fixed,
 * non-closable "首页" tab. Each menu item stays in its collection whether or not it is allowed. Its
 * Visibility is set from a role-permission check, and for some items also from a version-type
 * feature flag. Later tabs open through ExecAddTabItem. It is reached either by AddTabItemCommand
 * from a binding or by an "AddHTTabItem" messenger notification, and it reuses any tab whose
 * header text matches.
 */
using ALMERO.Common;
using ALMERO.Services;
using GalaSoft.MvvmLight.Command;
using MahApps.Metro.Controls;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using MELREVIO.Controls.CustomControls;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using ALMERO.Client.Main.Navigate;

using System.Windows.Controls;

using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;


namespace ALMERO.Client.Main.ViewModel.ModuleViewModel
{
    /// <summary>
    /// View model that owns the configuration menus and drives the injected tab control directly,
    /// rather than exposing a tab collection for binding.
    /// </summary>
    public class SysConfigVm : BaseViewModel
    {
        /// <summary>
        /// Tab control shared by the constructor and ExecAddTabItem. Every tab this class opens is
        /// added to its Items.
        /// </summary>
        private MetroAnimatedSingleRowTabControl Tab;
        /// <summary>
        /// Backing fields for the eight menu groups. Each is assigned once in InitItems through its
        /// property setter.
        /// </summary>
        private ObservableCollection<CustomedMenuItem> _CTMenuItems;
        private ObservableCollection<CustomedMenuItem> _ZTMenuItems;
        private ObservableCollection<CustomedMenuItem> _CPMenuItems;
        private ObservableCollection<CustomedMenuItem> _HYMenuItems;
        private ObservableCollection<CustomedMenuItem> _GZMenuItems;
        private ObservableCollection<CustomedMenuItem> _XTMenuItems;
        private ObservableCollection<CustomedMenuItem> _WXDCMenuItems;
        private ObservableCollection<CustomedMenuItem> _sfMenuItems;
        /// <summary>
        /// InitItems runs before the home tab is added, so the menu properties are set by the time
        /// the tab content appears. The messenger registration comes last and uses this instance as
        /// the recipient.
        /// </summary>
        public SysConfigVm(MetroAnimatedSingleRowTabControl tab)
        {
            this.Tab = tab;
            InitItems();

            // NavigateToView supplies the view for the header "首页". The tab is created with
            // closing disabled, so it cannot be closed through the tab's close button.
            object sy_vw = NavigateToView.GetHTView("首页");
            MetroTabItem item = new MetroTabItem { Header = "首页", Content = sy_vw, CloseButtonEnabled = false };
            Tab.Items.Add(item);
            // Selects the home tab so it is the active tab when the module opens.
            Tab.SelectedItem = item;

            // Only NotificationMessage<string> with the exact notification text "AddHTTabItem" is
            // handled, and any other text is ignored. Its Content is the header name, passed on
            // the same path the command uses.
            Messenger.Default.Register<NotificationMessage<string>>(this, (nm) =>
            {
                if (nm.Notification.Equals("AddHTTabItem"))
                {
                    ExecAddTabItem(nm.Content);
                }
            });
        }

        #region Method
        /// <summary>
        /// Sets every menu collection through its property setter, so each assignment raises
        /// PropertyChanged. A denied item is Collapsed rather than removed, so every collection
        /// keeps all its entries.
        /// </summary>
        private void InitItems()
        {
            // The version-type flags are read once here and combined with permission checks
            // further down. Only some items depend on them.
            MaleControlByVesersiontype versionType = MELREVIO.Shared.UserCommon.StockUsers.VerifyByVersiontype(MELREVIO.Shared.UserCommon.StockUsers.GetVersionType());
            CTMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                new CustomedMenuItem{Name="营业点信息",Visibility=User.VerifyRolePerm(Constants.CYHTPZ0002)?Visibility.Visible:Visibility.Collapsed },
                new CustomedMenuItem{Name="角色管理",Visibility=User.VerifyRolePerm(Constants.CYHTPZ0004)?Visibility.Visible:Visibility.Collapsed },
                new CustomedMenuItem{Name="用户管理",Visibility=User.VerifyRolePerm(Constants.CYHTPZ0005)?Visibility.Visible:Visibility.Collapsed },
                new CustomedMenuItem{Name="初始化",Visibility=User.VerifyRolePerm(Constants.CYHTPZ0024)?Visibility.Visible:Visibility.Collapsed },
            };
            ZTMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                new CustomedMenuItem{Name="附加费管理", Visibility=User.VerifyRolePerm(Constants.CYHTPZ0006)?Visibility.Visible:Visibility.Collapsed },
               new CustomedMenuItem{Name="区域管理",  Visibility=User.VerifyRolePerm(Constants.CYHTPZ0007)?Visibility.Visible:Visibility.Collapsed },
               new CustomedMenuItem{Name="桌台管理",   Visibility=User.VerifyRolePerm(Constants.CYHTPZ0008)?Visibility.Visible:Visibility.Collapsed },
            };
            // In this group only "标准成本卡" also needs versionType.CostAndProfitAccounting. It is
            // collapsed when either that flag or its permission is false.
            CPMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                new CustomedMenuItem{Name="菜品分类设置"  , Visibility=User.VerifyRolePerm(Constants.CYHTPZ0009)?Visibility.Visible:Visibility.Collapsed},
                new CustomedMenuItem{Name="菜品管理"      , Visibility=User.VerifyRolePerm(Constants.CYHTPZ0010)?Visibility.Visible:Visibility.Collapsed},
               new CustomedMenuItem{Name="必选菜品"     , Visibility=User.VerifyRolePerm(Constants.CYHTPZ0011)?Visibility.Visible:Visibility.Collapsed},
               new CustomedMenuItem{Name="团餐设置"     , Visibility=User.VerifyRolePerm(Constants.CYHTPZ0023)?Visibility.Visible:Visibility.Collapsed},
               new CustomedMenuItem{Name="做法分类"     , Visibility=User.VerifyRolePerm(Constants.CYHTPZ0026)?Visibility.Visible:Visibility.Collapsed},
               new CustomedMenuItem{Name="做法管理"     , Visibility=User.VerifyRolePerm(Constants.CYHTPZ0027)?Visibility.Visible:Visibility.Collapsed},
               new CustomedMenuItem{Name="标准成本卡"   , Visibility= versionType.CostAndProfitAccounting && User.VerifyRolePerm(Constants.CYHTPZ0031) ? Visibility.Visible:Visibility.Collapsed},
            };
            // "充值赠送规则" and "积分兑换规则" also need BaseMarketingInterFace, and "升级规则" needs
            // AdvancedMarketingInterFace. "会员级别设置" depends on its permission alone.
            HYMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                new CustomedMenuItem{Name="会员级别设置"  , Visibility=User.VerifyRolePerm(Constants.CYHTPZ0012)?Visibility.Visible:Visibility.Collapsed},
                new CustomedMenuItem{Name="充值赠送规则" , Visibility= versionType.BaseMarketingInterFace&&User.VerifyRolePerm(Constants.CYHTPZ0013)?Visibility.Visible:Visibility.Collapsed},
                new CustomedMenuItem{Name="积分兑换规则" , Visibility= versionType.BaseMarketingInterFace&&User.VerifyRolePerm(Constants.CYHTPZ0014)?Visibility.Visible:Visibility.Collapsed},
                new CustomedMenuItem{Name="升级规则" , Visibility= versionType.AdvancedMarketingInterFace&&User.VerifyRolePerm(Constants.CYHTPZ0028)?Visibility.Visible:Visibility.Collapsed},
            };
            GZMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                new CustomedMenuItem{Name="挂账单位管理", Visibility=User.VerifyRolePerm(Constants.CYHTPZ0015)?Visibility.Visible:Visibility.Collapsed},
                new CustomedMenuItem{Name="单位类别维护", Visibility=User.VerifyRolePerm(Constants.CYHTPZ0030)?Visibility.Visible:Visibility.Collapsed},
            };
            XTMenuItems = new ObservableCollection<CustomedMenuItem>
            {
               new CustomedMenuItem{Name="参数配置", Visibility=User.VerifyRolePerm(Constants.CYHTPZ0020)?Visibility.Visible:Visibility.Collapsed},
               new CustomedMenuItem{Name="原因备注配置", Visibility=User.VerifyRolePerm(Constants.CYHTPZ0021)?Visibility.Visible:Visibility.Collapsed},
               new CustomedMenuItem{Name="支付方式配置", Visibility=User.VerifyRolePerm(Constants.CYHTPZ0022)?Visibility.Visible:Visibility.Collapsed},
               new CustomedMenuItem{Name="结账单多联设置", Visibility=User.VerifyRolePerm(Constants.CYHTPZ0033)?Visibility.Visible:Visibility.Collapsed},
            };
            // This group checks CYTSQX constants, while all other groups check CYHTPZ constants.
            WXDCMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                new CustomedMenuItem{Name="小程序码",Visibility=User.VerifyRolePerm(Constants.CYTSQX0055)?Visibility.Visible:Visibility.Collapsed},
                new CustomedMenuItem{Name="点单配置",Visibility=User.VerifyRolePerm(Constants.CYTSQX0056)?Visibility.Visible:Visibility.Collapsed},
                new CustomedMenuItem{Name="菜品图片上传",Visibility=User.VerifyRolePerm(Constants.CYTSQX0057)?Visibility.Visible:Visibility.Collapsed},
                new CustomedMenuItem{Name="平板图片上传",Visibility=User.VerifyRolePerm(Constants.CYTSQX0060)?Visibility.Visible:Visibility.Collapsed},
            };

            // This group has a single item, gated only by its permission check.
            SFMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                new CustomedMenuItem{Name="包厢计费规则",Visibility=User.VerifyRolePerm(Constants.CYHTPZ0025)?Visibility.Visible:Visibility.Collapsed },
            };

        }
        #endregion

        #region Property
        /// <summary>
        /// Each menu property raises PropertyChanged under its own name when set, so a binding
        /// picks up a collection replaced after construction.
        /// </summary>
        public ObservableCollection<CustomedMenuItem> CTMenuItems
        {
            get { return _CTMenuItems; }
            set
            {
                _CTMenuItems = value;
                this.RaisePropertyChanged("CTMenuItems");
            }
        }
        public ObservableCollection<CustomedMenuItem> ZTMenuItems
        {
            get { return _ZTMenuItems; }
            set
            {
                _ZTMenuItems = value;
                this.RaisePropertyChanged("ZTMenuItems");
            }
        }
        public ObservableCollection<CustomedMenuItem> CPMenuItems
        {
            get { return _CPMenuItems; }
            set
            {
                _CPMenuItems = value;
                this.RaisePropertyChanged("CPMenuItems");
            }
        }
        public ObservableCollection<CustomedMenuItem> HYMenuItems
        {
            get { return _HYMenuItems; }
            set
            {
                _HYMenuItems = value;
                this.RaisePropertyChanged("HYMenuItems");
            }
        }
        public ObservableCollection<CustomedMenuItem> GZMenuItems
        {
            get { return _GZMenuItems; }
            set
            {
                _GZMenuItems = value;
                this.RaisePropertyChanged("GZMenuItems");
            }
        }
        public ObservableCollection<CustomedMenuItem> XTMenuItems
        {
            get { return _XTMenuItems; }
            set
            {
                _XTMenuItems = value;
                this.RaisePropertyChanged("XTMenuItems");
            }
        }
        public ObservableCollection<CustomedMenuItem> WXDCMenuItems
        {
            get { return _WXDCMenuItems; }
            set
            {
                _WXDCMenuItems = value;
                this.RaisePropertyChanged("WXDCMenuItems");
            }
        }
        public ObservableCollection<CustomedMenuItem> SFMenuItems
        {
            get { return _sfMenuItems; }
            set
            {
                _sfMenuItems = value;
                this.RaisePropertyChanged("SFMenuItems");
            }
        }
        #endregion

        #region 命令绑定

        #region 添加TabItem
        /// <summary>
        /// A new RelayCommand is built on every get. The command parameter is expected to be the
        /// header string of the tab to open.
        /// </summary>
        public RelayCommand<object> AddTabItemCommand
        {
            get
            {
                return new RelayCommand<object>(ExecAddTabItem, CanExecAddTabItem);
            }
        }

        /// <summary>
        /// Looks up the view for the header. If no view exists, it first lets
        /// NavigateToView.PopAction handle the name. Otherwise it opens a closable tab, or focuses
        /// the existing tab with the same header text.
        /// </summary>
        private void ExecAddTabItem(object name)
        {
            // A parameter that is not a string becomes null here.
            var headerName = name as string;
            var existContent = NavigateToView.GetHTView(headerName);
            // PopAction is consulted only when GetHTView returns null. If PopAction returns true,
            // no tab is created. If it returns false, execution continues and a tab is built with
            // null Content.
            if (existContent == null)//GetHTView没有创建此项
            {
                //由于静态类持有的视图,在这里没有创建的窗口都由action处理
                if (NavigateToView.PopAction(headerName))
                {
                    return;
                }
            }
            // Unlike the home tab, these tabs can be closed. This tab object is discarded below if
            // a tab with the same header already exists.
            MetroTabItem tabItem = new MetroTabItem { Header = headerName, Content = existContent, CloseButtonEnabled = true };
            //检查是否已经存在相同header项
            var item = Tab.Items.OfType<MetroTabItem>().FirstOrDefault(x => x.Header.ToString() == tabItem.Header.ToString());
            // Only MetroTabItem entries are compared, using the header's ToString() text. For
            // example, opening "菜品管理" twice adds one tab and then just reselects it.
            if (item == null)
            {
                Tab.Items.Add(tabItem);
                Tab.SelectedItem = tabItem;
            }
            else
            {
                // Reselects the existing tab and does not replace its Content with the view looked
                // up on this call.
                Tab.SelectedItem = item;
            }
        }
        /// <summary>
        /// Always returns true, so AddTabItemCommand is always enabled whatever parameter is bound.
        /// </summary>
        private bool CanExecAddTabItem(object oo)
        {
            return true;
        }

        #endregion
        #endregion
    }
}
