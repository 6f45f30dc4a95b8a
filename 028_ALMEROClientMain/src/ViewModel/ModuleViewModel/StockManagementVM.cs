/*
 * Builds the permission-filtered stock menu groups and opens their pages as tabs in the tab
 * control passed to the constructor. The constructor stores the control, fills the menus through
 * InitItems, and adds a fixed "仓库管理" tab that cannot be closed. AddTabItemCommand and the public
 * ExecAddTabItem resolve a page by name through NavigateToView.GetStockView and let PopAction
 * handle names that have no page. They then either add a new tab or reselect one whose header
 * matches. InventoryWarningAddTabItem follows the same add-or-reselect steps but builds an
 * InventoryWarningView directly instead of looking the name up.
 */
using System.Linq;
using ALMERO.Client.Main.Navigate;
using MahApps.Metro.Controls;
using MELREVIO.Shared.BaseModel;
using System.Collections.ObjectModel;
using MELREVIO.Controls.CustomControls;
using ALMERO.Common;
using GalaSoft.MvvmLight.Command;

namespace ALMERO.Client.Main.ViewModel.ModuleViewModel
{
    /// <summary>
    /// View model that holds one observable menu collection per stock menu group and the tab
    /// control that opened pages go into. The collections and AddTabItemCommand are exposed as
    /// properties for binding.
    /// </summary>
    public class StockManagementVM : BaseViewModel
    {
        /// <summary>
        /// Host tab control shared by the constructor, ExecAddTabItem and
        /// InventoryWarningAddTabItem. It is set before any tab is added.
        /// </summary>
        MetroAnimatedSingleRowTabControl Tab;

        /// <summary>
        /// Backing stores for the group properties. Each one is assigned through its property in
        /// InitItems, so a change notification is raised.
        /// </summary>
        private ObservableCollection<CustomedMenuItem> _BasicSetMenuItems;
        private ObservableCollection<CustomedMenuItem> _InOutMenuItems;
        private ObservableCollection<CustomedMenuItem> _StockMenuItems;
        private ObservableCollection<CustomedMenuItem> _ReportMenuItems;
        private ObservableCollection<CustomedMenuItem> _ParameterMenuItems;
        /// <summary>
        /// Backs CashFlowManagementItems. Its setter raises the notification with that property
        /// name, not with this field name.
        /// </summary>
        private ObservableCollection<CustomedMenuItem> _cashflowManagementItems;
        /// <summary>
        /// Stores the tab control first, because the initial tab is added to it. Unlike the
        /// front-of-house view model, this constructor registers no messenger handlers, so pages
        /// open only through calls and the command.
        /// </summary>
        public StockManagementVM(MetroAnimatedSingleRowTabControl tab)
        {
            Tab = tab;
            InitItems();
            // The starting header "仓库管理" is the same text as the first BasicSet menu name. A later
            // request with that name therefore finds this tab by header and reselects it instead
            // of adding a second one.
            var tabInit = NavigateToView.GetStockView("仓库管理");
            // CloseButtonEnabled is false, so this starting tab has no close button. Every tab
            // opened later can be closed.
            MetroTabItem stockTabItem = new MetroTabItem
            {
                Header = "仓库管理",
                Content = tabInit,
                CloseButtonEnabled = false,
            };

            Tab.Items.Add(stockTabItem);
            Tab.SelectedItem = stockTabItem;

        }

        /// <summary>
        /// Fills each group. An item's Visibility is Visible when User.VerifyRolePerm accepts its
        /// constant, and Collapsed otherwise. The checks run once, when InitItems is called from
        /// the constructor.
        /// </summary>
        private void InitItems()
        {
            // Five entries. "打印设置" is set Visible with no permission check, and the other four are
            // checked against CYKCGL0002, 0003, 0004 and 0017.
            BasicSetMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                    new CustomedMenuItem
                    {
                        Name = "仓库管理",
                        Visibility = User.VerifyRolePerm(Constants.CYKCGL0002)
                                    ? System.Windows.Visibility.Visible
                                    : System.Windows.Visibility.Collapsed,
                    },
                    new CustomedMenuItem
                    {
                        Name = "供应商管理",
                        Visibility = User.VerifyRolePerm(Constants.CYKCGL0003)
                                    ? System.Windows.Visibility.Visible
                                    : System.Windows.Visibility.Collapsed,
                    },
                    new CustomedMenuItem
                    {
                        Name = "货品管理",
                        Visibility = User.VerifyRolePerm(Constants.CYKCGL0004)
                                    ? System.Windows.Visibility.Visible
                                    : System.Windows.Visibility.Collapsed,
                    },
                    new CustomedMenuItem
                    {
                        Name = "打印设置"
                        ,Visibility = System.Windows.Visibility.Visible
                    },
                    new CustomedMenuItem()
                    {
                        Name="出库仓库设置",
                        Visibility=User.VerifyRolePerm(Constants.CYKCGL0017)
                                    ? System.Windows.Visibility.Visible
                                    : System.Windows.Visibility.Collapsed,
                    }
            };
            // The first four entries use CYKCGL0005 through 0008. The fifth uses CYKCGL0013.
            InOutMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                    new CustomedMenuItem
                    {
                        Name = "入库单",
                        Visibility = User.VerifyRolePerm(Constants.CYKCGL0005)
                                    ? System.Windows.Visibility.Visible
                                    : System.Windows.Visibility.Collapsed,
                    },
                    new CustomedMenuItem
                    {
                        Name = "退货单",
                        Visibility = User.VerifyRolePerm(Constants.CYKCGL0006)
                                    ? System.Windows.Visibility.Visible
                                    : System.Windows.Visibility.Collapsed,
                    },
                    new CustomedMenuItem
                    {
                        Name = "调拨单",
                        Visibility = User.VerifyRolePerm(Constants.CYKCGL0007)
                                    ? System.Windows.Visibility.Visible
                                    : System.Windows.Visibility.Collapsed,
                    },
                    new CustomedMenuItem
                    {
                        Name = "销售出库单",
                        Visibility = User.VerifyRolePerm(Constants.CYKCGL0008)
                                    ? System.Windows.Visibility.Visible
                                    : System.Windows.Visibility.Collapsed,
                    },
                    new CustomedMenuItem
                    {
                        Name = "领用出库单",
                        Visibility = User.VerifyRolePerm(Constants.CYKCGL0013)
                                    ? System.Windows.Visibility.Visible
                                    : System.Windows.Visibility.Collapsed,
                    }
            };
            // Seven entries checked against CYKCGL0009 through 0012, then 0014 through 0016. The
            // two warning entries, "库存预警" and "过期预警", are checked against 0015 and 0016.
            StockMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                    new CustomedMenuItem
                    {
                        Name = "库存查询",
                        Visibility = User.VerifyRolePerm(Constants.CYKCGL0009)
                                    ? System.Windows.Visibility.Visible
                                    : System.Windows.Visibility.Collapsed,
                    },
                    new CustomedMenuItem
                    {
                        Name = "库存变更记录",
                        Visibility = User.VerifyRolePerm(Constants.CYKCGL0010)
                                    ? System.Windows.Visibility.Visible
                                    : System.Windows.Visibility.Collapsed,
                    },
                    new CustomedMenuItem
                    {
                        Name = "库存调整",
                        Visibility = User.VerifyRolePerm(Constants.CYKCGL0011)
                                    ? System.Windows.Visibility.Visible
                                    : System.Windows.Visibility.Collapsed,
                    },
                    new CustomedMenuItem
                    {
                        Name = "盘存管理",
                        Visibility = User.VerifyRolePerm(Constants.CYKCGL0012)
                                    ? System.Windows.Visibility.Visible
                                    : System.Windows.Visibility.Collapsed,
                    },
                    new CustomedMenuItem
                    {
                        Name = "期初库存",
                        Visibility = User.VerifyRolePerm(Constants.CYKCGL0014)
                                    ? System.Windows.Visibility.Visible
                                    : System.Windows.Visibility.Collapsed,
                    },
                    new CustomedMenuItem
                    {
                        Name = "库存预警",
                        Visibility = User.VerifyRolePerm(Constants.CYKCGL0015)
                                    ? System.Windows.Visibility.Visible
                                    : System.Windows.Visibility.Collapsed,
                    },
                    new CustomedMenuItem
                    {
                        Name = "过期预警",
                        Visibility = User.VerifyRolePerm(Constants.CYKCGL0016)
                                    ? System.Windows.Visibility.Visible
                                    : System.Windows.Visibility.Collapsed,
                    }
            };

            // Three payment entries checked against CYKCGL0019, 0020 and 0021, in order.
            CashFlowManagementItems = new ObservableCollection<CustomedMenuItem>
            {
                new CustomedMenuItem
                {
                    Name = "付款登记",
                    Visibility = User.VerifyRolePerm(Constants.CYKCGL0019) ? System.Windows.Visibility.Visible
                        : System.Windows.Visibility.Collapsed
                },
                new CustomedMenuItem
                {
                    Name = "应付统计",
                    Visibility = User.VerifyRolePerm(Constants.CYKCGL0020) ? System.Windows.Visibility.Visible
                        : System.Windows.Visibility.Collapsed
                },
                new CustomedMenuItem
                {
                    Name = "期初应付款",
                    Visibility = User.VerifyRolePerm(Constants.CYKCGL0021) ? System.Windows.Visibility.Visible
                        : System.Windows.Visibility.Collapsed
                }
            };

            // All nine report entries are set Visible with no permission check, so they show for
            // any user.
            ReportMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                    new CustomedMenuItem
                    {
                        Name = "库存报表"
                        ,Visibility = System.Windows.Visibility.Visible,
                    },
                    new CustomedMenuItem
                    {
                        Name = "入库明细表",
                        Visibility = System.Windows.Visibility.Visible,
                    },
                    new CustomedMenuItem
                    {
                        Name = "入库汇总表",
                        Visibility = System.Windows.Visibility.Visible,
                    },
                    new CustomedMenuItem
                    {
                        Name = "出库明细表",
                        Visibility = System.Windows.Visibility.Visible,
                    },
                    new CustomedMenuItem
                    {
                        Name = "出库汇总表",
                        Visibility = System.Windows.Visibility.Visible,
                    },
                    new CustomedMenuItem
                    {
                        Name = "进销存汇总表",
                        Visibility = System.Windows.Visibility.Visible,
                    },
                    new CustomedMenuItem
                    {
                        Name = "货品销售成本分析表",
                        Visibility = System.Windows.Visibility.Visible,
                    },
                    new CustomedMenuItem
                    {
                        Name = "采购价格变动表",
                        Visibility = System.Windows.Visibility.Visible,
                    },
                    new CustomedMenuItem
                    {
                        Name = "应付余额表",
                        Visibility = System.Windows.Visibility.Visible,
                    }
            };
            // The single parameter entry is checked against CYKCGL0018.
            ParameterMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                    new CustomedMenuItem
                    {
                        Name = "参数配置",
                        Visibility = User.VerifyRolePerm(Constants.CYKCGL0018)
                                    ? System.Windows.Visibility.Visible
                                    : System.Windows.Visibility.Collapsed,
                    }
            };
        }

        /// <summary>
        /// Same property pattern as every group here. The setter replaces the collection and raises
        /// PropertyChanged with the property name. Changes inside the collection notify through
        /// ObservableCollection.
        /// </summary>
        public ObservableCollection<CustomedMenuItem> BasicSetMenuItems
        {
            get
            {
                return _BasicSetMenuItems;
            }
            set
            {
                _BasicSetMenuItems = value;
                RaisePropertyChanged("BasicSetMenuItems");
            }
        }

        /// <summary>
        /// Holds the five in/out document entries.
        /// </summary>
        public ObservableCollection<CustomedMenuItem> InOutMenuItems
        {
            get
            {
                return _InOutMenuItems;
            }
            set
            {
                _InOutMenuItems = value;
                RaisePropertyChanged("InOutMenuItems");
            }
        }

        /// <summary>
        /// Holds the seven stock entries, including the two warning entries.
        /// </summary>
        public ObservableCollection<CustomedMenuItem> StockMenuItems
        {
            get
            {
                return _StockMenuItems;
            }
            set
            {
                _StockMenuItems = value;
                RaisePropertyChanged("StockMenuItems");
            }
        }

        /// <summary>
        /// Holds the report entries, all of which are always visible.
        /// </summary>
        public ObservableCollection<CustomedMenuItem> ReportMenuItems
        {
            get
            {
                return _ReportMenuItems;
            }
            set
            {
                _ReportMenuItems = value;
                RaisePropertyChanged("ReportMenuItems");
            }
        }

        /// <summary>
        /// Holds the single parameter entry.
        /// </summary>
        public ObservableCollection<CustomedMenuItem> ParameterMenuItems
        {
            get
            {
                return _ParameterMenuItems;
            }
            set
            {
                _ParameterMenuItems = value;
                RaisePropertyChanged("ParameterMenuItems");
            }
        }

        /// <summary>
        /// The name raised here must match the property, CashFlowManagementItems, for bindings to
        /// refresh.
        /// </summary>
        public ObservableCollection<CustomedMenuItem> CashFlowManagementItems
        {
            get
            {
                return _cashflowManagementItems;
            }
            set
            {
                _cashflowManagementItems = value;
                RaisePropertyChanged("CashFlowManagementItems");
            }
        }

        /// <summary>
        /// Builds a new RelayCommand on every read, routing its parameter to ExecAddTabItem.
        /// CanExecAddTabItem keeps the command enabled.
        /// </summary>
        public RelayCommand<object> AddTabItemCommand
        {
            get
            {
                return new RelayCommand<object>(ExecAddTabItem, CanExecAddTabItem);
            }
        }

        /// <summary>
        /// Public, so other code can open a stock page by name. The name should be a non-null
        /// string: the as-cast turns any other type into null, and a null header would make the
        /// Header.ToString() comparison below throw.
        /// </summary>
        public void ExecAddTabItem(object name)
        {
            var tabName = name as string;
            // GetStockView returns null when it has no page for the name. In that case PopAction
            // gets the name.
            var content = NavigateToView.GetStockView(tabName);
            if (content == null)
            {
                // A true result means the name was handled without a tab, and the method ends. On
                // false, a tab with null content is still built below.
                if (NavigateToView.PopAction(tabName))
                {
                    return;
                }
            }
            // Every page opened here can be closed, unlike the starting "仓库管理" tab.
            var tabItem = new MetroTabItem
            {
                Header = tabName,
                Content = content,
                CloseButtonEnabled = true,
            };

            // Tabs are matched by header text only, so the content just created is dropped
            // whenever a tab with the same name is already open.
            var otherTabItem = Tab.Items.OfType<MetroTabItem>().FirstOrDefault(x => x.Header.ToString() == tabItem.Header.ToString());

            // A new tab is both added and selected. An existing one is only selected, so its
            // current state is kept.
            if (otherTabItem == null)
            {
                Tab.Items.Add(tabItem);
                Tab.SelectedItem = tabItem;
            }
            else
            {
                Tab.SelectedItem = otherTabItem;
            }
        }
        /// <summary>
        /// 通过单独传递库存预警或者过期预警时，打开相应的页面
        /// </summary>
        /// <param name="tabName"></param>
        public void InventoryWarningAddTabItem(string tabName)
        {
            // The page is always an InventoryWarningView built with the argument 1. tabName only
            // supplies the header, which is then used for the duplicate check.
            var content = new ALMERO.StockManage.ChildWindow.InventoryWarningView(1);
            if (content == null)
            {
                if (NavigateToView.PopAction(tabName))
                {
                    return;
                }
            }
            // Closable like the tabs from ExecAddTabItem, so after the user closes it, the next
            // call adds a fresh warning view.
            var tabItem = new MetroTabItem
            {
                Header = tabName,
                Content = content,
                CloseButtonEnabled = true,
            };

            // Only headers are compared. If a tab with this header is already open, it is
            // reselected, even if ExecAddTabItem opened it, and the warning view built above is
            // dropped.
            var otherTabItem = Tab.Items.OfType<MetroTabItem>().FirstOrDefault(x => x.Header.ToString() == tabItem.Header.ToString());

            // No tab has this header yet, so the warning view is added and made the selected tab.
            if (otherTabItem == null)
            {
                Tab.Items.Add(tabItem);
                Tab.SelectedItem = tabItem;
            }
            else
            {
                Tab.SelectedItem = otherTabItem;
            }
        }
        /// <summary>
        /// Always returns true, so AddTabItemCommand is never disabled.
        /// </summary>
        private bool CanExecAddTabItem(object oo)
        {
            return true;
        }
    }
}
