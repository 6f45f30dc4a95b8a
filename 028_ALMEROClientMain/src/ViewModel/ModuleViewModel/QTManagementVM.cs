/*
 * Builds the permission-filtered menu groups for a front-of-house module and manages the tabs of
 * the tab control passed to the constructor. The constructor stores the control, fills every menu
 * collection through InitItems, opens a fixed "营业" tab that cannot be closed, and subscribes to
 * two messenger notifications. Menu commands arrive through AddTabItemCommand and messages arrive
 * through the two handlers. Both paths end in ExecAddTabItem. That method either shows a modal
 * window for the snack entry, or resolves a view through NavigateToView and then adds a tab or
 * reselects an existing one with the same header text. The Tab field is the shared state that
 * every path writes to.
 */
using ALMERO.Client.Main.Navigate;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using ALMERO.Common;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Shared.BaseModel;
using MahApps.Metro.Controls;
using MELREVIO.Controls.CustomControls;

namespace ALMERO.Client.Main.ViewModel.ModuleViewModel
{
    /// <summary>
    /// View model that pairs one observable menu collection per menu group with the tab control
    /// that opened entries are placed in. Both the collections and AddTabItemCommand are exposed as
    /// properties for binding.
    /// </summary>
    public class QTManagementVM : BaseViewModel
    {
        /// <summary>
        /// Tab control supplied by the host. Every tab this class creates or selects goes into it,
        /// so it is assigned before the initial tab is added and before any message can reach
        /// ExecAddTabItem.
        /// </summary>
        MetroAnimatedSingleRowTabControl Tab;

        /// <summary>
        /// Backing stores for the menu-group properties further down. InitItems assigns each one
        /// through its property, so a change notification is raised for every group.
        /// </summary>
        private ObservableCollection<CustomedMenuItem> _MemberMenuItems;
        private ObservableCollection<CustomedMenuItem> _ReserveMenuItems;
        private ObservableCollection<CustomedMenuItem> _GuQingMenuItems;
        private ObservableCollection<CustomedMenuItem> _AccMenuItems;
        private ObservableCollection<CustomedMenuItem> _GuaMenuItems;
        /// <summary>
        /// _couponMenuItems, _shiftMenuItems and _reportMenuItems have lower-case names, but their
        /// setters raise notifications with the capitalized property names.
        /// </summary>
        private ObservableCollection<CustomedMenuItem> _couponMenuItems;
        private ObservableCollection<CustomedMenuItem> _shiftMenuItems;
        private ObservableCollection<CustomedMenuItem> _reportMenuItems;
        private ObservableCollection<CustomedMenuItem> _SnackMenuItems;
        
        /// <summary>
        /// The order here matters. Tab is stored first because the initial tab and both message
        /// handlers write to it. The handlers are registered last, so the starting tab is already
        /// in place before any message can add another.
        /// </summary>
        public QTManagementVM(MetroAnimatedSingleRowTabControl tab)
        {
            Tab = tab;
            InitItems();
            // The starting view is resolved by the same name lookup that ExecAddTabItem uses.
            // Because its header is "营业", a later request for that name finds this tab by header
            // and reselects it instead of adding a second one.
            var tabInit = NavigateToView.GetQTView("营业");
            // CloseButtonEnabled is false, so this starting tab has no close button, unlike every
            // tab that ExecAddTabItem creates.
            MetroTabItem orderViewTab = new MetroTabItem
            {
                Header = "营业",
                Content = tabInit,
                CloseButtonEnabled = false,
            };

            Tab.Items.Add(orderViewTab);
            Tab.SelectedItem = orderViewTab;
            // Registered with this instance as recipient. Only the "AddQTTabReportItem"
            // notification is acted on, and its string content is passed as the view name. If that
            // content already ends in "SysReport", it still takes the report branch in
            // ExecAddTabItem.
            Messenger.Default.Register<NotificationMessage<string>>(this, (nm) =>
            {
                if (nm.Notification.Equals("AddQTTabReportItem"))
                {
                    ExecAddTabItem(nm.Content);
                }
            });
            // System report requests carry an ItemParamsMsg. The "SysReport" suffix is appended so
            // that ExecAddTabItem routes the name to the report branch and strips the suffix
            // again. Example: ItemName "A" becomes "ASysReport", and the tab header ends up as
            // "A".
            Messenger.Default.Register<NotificationMessage<ItemParamsMsg>>(this, (nm) =>
            {
                if (nm.Notification.Equals("AddQTSysTabReportItem"))
                {
                    var tabName = nm.Content.ItemName + "SysReport";
                    ExecAddTabItem(tabName);
                }
            });
        }

        /// <summary>
        /// Fills every menu group. Each item's Visibility is Visible when User.VerifyRolePerm
        /// accepts its permission constant, and Collapsed otherwise, so a hidden item takes no
        /// layout space. The checks run once, when InitItems is called from the constructor.
        /// </summary>
        private void InitItems()
        {
            // Both reservation entries check the same constant, CYQTYY0002, so they are always
            // shown or hidden together.
            ReserveMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                    new CustomedMenuItem
                    {
                        Name = "预订管理",
                        Visibility = User.VerifyRolePerm(Constants.CYQTYY0002)
                                    ? System.Windows.Visibility.Visible
                                    : System.Windows.Visibility.Collapsed,
                    },
                    new CustomedMenuItem
                    {
                        Name = "微信订单",
                        Visibility = User.VerifyRolePerm(Constants.CYQTYY0002)
                                    ? System.Windows.Visibility.Visible
                                    : System.Windows.Visibility.Collapsed,
                    }
            };
            SnackMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                    new CustomedMenuItem
                    {
                        // ExecAddTabItem trims a name before comparing it with "快餐". If this Name
                        // reaches it, the leading spaces still route the request to the modal
                        // window rather than to a tab.
                        Name="   快餐",
                        Visibility = User.VerifyRolePerm(Constants.CYQTYY0017)
                                    ? System.Windows.Visibility.Visible
                                        :System.Windows.Visibility.Collapsed,
                    }
            };
            GuQingMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                    new CustomedMenuItem
                    {
                        Name = "沽清设置",
                        Visibility = User.VerifyRolePerm(Constants.CYQTYY0005)
                                        ? System.Windows.Visibility.Visible
                                        : System.Windows.Visibility.Collapsed,
                    }
            };
            // Five entries, each checked against its own constant: CYQTYY0003, 0004, 0016, 0018
            // and 0019, in that order.
            AccMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                    new CustomedMenuItem
                    {
                        Name = "订单查询",
                        Visibility = User.VerifyRolePerm(Constants.CYQTYY0003)
                                   ? System.Windows.Visibility.Visible :System.Windows.Visibility.Collapsed,
                    },
                    new CustomedMenuItem
                    {
                        Name = "账务查询",
                        Visibility = User.VerifyRolePerm(Constants.CYQTYY0004)
                                    ? System.Windows.Visibility.Visible :System.Windows.Visibility.Collapsed,
                        
                    },
                new CustomedMenuItem()
                {
                    Name="操作日志",
                     Visibility = User.VerifyRolePerm(Constants.CYQTYY0016)
                                    ? System.Windows.Visibility.Visible :System.Windows.Visibility.Collapsed,
                },
                
            new CustomedMenuItem()
            {
                 Name="早餐券管理",
                 Visibility = User.VerifyRolePerm(Constants.CYQTYY0018)
                                    ? System.Windows.Visibility.Visible :System.Windows.Visibility.Collapsed,
            }
,        
        new CustomedMenuItem()
        {
            Name="改单",
             Visibility = User.VerifyRolePerm(Constants.CYQTYY0019)
                                    ? System.Windows.Visibility.Visible :System.Windows.Visibility.Collapsed,
        }


            };
            // Five entries checked against CYQTYY0008 through CYQTYY0012, in order.
            GuaMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                    new CustomedMenuItem
                    {
                        Name = "挂账单位管理",
                        Visibility = User.VerifyRolePerm(Constants.CYQTYY0008)
                                    ? System.Windows.Visibility.Visible :System.Windows.Visibility.Collapsed,
                    },
                    new CustomedMenuItem
                    {
                        Name = "账套管理",
                        Visibility = User.VerifyRolePerm(Constants.CYQTYY0009)
                                    ? System.Windows.Visibility.Visible :System.Windows.Visibility.Collapsed,
                    },
                    new CustomedMenuItem
                    {
                        Name = "单位账务处理",
                        Visibility = User.VerifyRolePerm(Constants.CYQTYY0010)
                                    ? System.Windows.Visibility.Visible :System.Windows.Visibility.Collapsed,
                    },
                    new CustomedMenuItem
                    {
                        Name = "单位账务查询",
                        Visibility = User.VerifyRolePerm(Constants.CYQTYY0011)
                                    ? System.Windows.Visibility.Visible :System.Windows.Visibility.Collapsed,
                    },
                    new CustomedMenuItem
                    {
                        Name = "单位收款查询",
                        Visibility = User.VerifyRolePerm(Constants.CYQTYY0012)
                                    ? System.Windows.Visibility.Visible :System.Windows.Visibility.Collapsed,
                    }
            };
            // The third entry is checked against CYQTYY00lpff rather than a numbered constant. The
            // visibility rule is the same.
            MemberMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                    new CustomedMenuItem
                    {
                        Name = "会员信息管理",
                        Visibility = User.VerifyRolePerm(Constants.CYQTYY0006)
                                    ? System.Windows.Visibility.Visible :System.Windows.Visibility.Collapsed,
                    },
                    new CustomedMenuItem
                    {
                        Name = "卡消费查询",
                        Visibility = User.VerifyRolePerm(Constants.CYQTYY0007)
                                    ? System.Windows.Visibility.Visible :System.Windows.Visibility.Collapsed,
                    },
                    new CustomedMenuItem
                    {
                        Name = "礼品发放日志",
                        Visibility = User.VerifyRolePerm(Constants.CYQTYY00lpff)
                                    ? System.Windows.Visibility.Visible :System.Windows.Visibility.Collapsed,
                    }
            };
            // Three entries checked against CYQTYY0013, 0014 and 0015, in order.
            ShiftMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                    new CustomedMenuItem
                    {
                        Name = "交班",
                        Visibility = User.VerifyRolePerm(Constants.CYQTYY0013)
                                    ? System.Windows.Visibility.Visible :System.Windows.Visibility.Collapsed,
                    },
                    new CustomedMenuItem
                    {
                        Name = "交班数据查询",
                        Visibility = User.VerifyRolePerm(Constants.CYQTYY0014)
                                    ? System.Windows.Visibility.Visible :System.Windows.Visibility.Collapsed,
                    },
                    new CustomedMenuItem
                    {
                        Name = "交班账务查询",
                        Visibility = User.VerifyRolePerm(Constants.CYQTYY0015)
                                    ? System.Windows.Visibility.Visible :System.Windows.Visibility.Collapsed,
                    }
            };
            // These two entries use the CYBBZX0001 and CYZHBB0001 constants instead of the CYQTYY
            // series.
            ReportMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                    new CustomedMenuItem
                    {
                        Name = "报表中心",
                        Visibility = User.VerifyRolePerm(Constants.CYBBZX0001)
                                    ? System.Windows.Visibility.Visible :System.Windows.Visibility.Collapsed,
                    },
                    new CustomedMenuItem
                    {
                        Name = "综合报表",
                        Visibility =  User.VerifyRolePerm(Constants.CYZHBB0001)
                                    ? System.Windows.Visibility.Visible :System.Windows.Visibility.Collapsed,
                    }
            };

            // The coupon entries are checked against CYQTYY00yhqff and CYQTYY00yhqhx.
            CouponMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                     new CustomedMenuItem
                    {
                        Name = "发放日志",
                        Visibility = User.VerifyRolePerm(Constants.CYQTYY00yhqff)
                                    ? System.Windows.Visibility.Visible :System.Windows.Visibility.Collapsed,
                    },
                    new CustomedMenuItem
                    {
                        Name = "核销日志",
                        Visibility = User.VerifyRolePerm(Constants.CYQTYY00yhqhx)
                                    ? System.Windows.Visibility.Visible :System.Windows.Visibility.Collapsed,
                    },
            };
        }

        /// <summary>
        /// Every menu property follows the same pattern. The setter replaces the whole collection
        /// and raises PropertyChanged with the property's own name. Items added to or removed from
        /// an existing collection notify through ObservableCollection itself, not through this
        /// setter.
        /// </summary>
        public ObservableCollection<CustomedMenuItem> MemberMenuItems
        {
            get
            {
                return _MemberMenuItems;
            }
            set
            {
                _MemberMenuItems = value;
                RaisePropertyChanged("MemberMenuItems");
            }
        }

        /// <summary>
        /// Holds the two reservation entries, which share one permission check.
        /// </summary>
        public ObservableCollection<CustomedMenuItem> ReserveMenuItems
        {
            get
            {
                return _ReserveMenuItems;
            }
            set
            {
                _ReserveMenuItems = value;
                RaisePropertyChanged("ReserveMenuItems");
            }
        }

        public ObservableCollection<CustomedMenuItem> GuQingMenuItems
        {
            get
            {
                return _GuQingMenuItems;
            }
            set
            {
                _GuQingMenuItems = value;
                RaisePropertyChanged("GuQingMenuItems");
            }
        }

        /// <summary>
        /// Holds the five query and log entries built in InitItems.
        /// </summary>
        public ObservableCollection<CustomedMenuItem> AccMenuItems
        {
            get
            {
                return _AccMenuItems;
            }
            set
            {
                _AccMenuItems = value;
                RaisePropertyChanged("AccMenuItems");
            }
        }

        public ObservableCollection<CustomedMenuItem> GuaMenuItems
        {
            get
            {
                return _GuaMenuItems;
            }
            set
            {
                _GuaMenuItems = value;
                RaisePropertyChanged("GuaMenuItems");
            }
        }

        /// <summary>
        /// The notification string must stay "ShiftMenuItems", the property name, not the field
        /// name, or bindings to this property will not refresh when it is replaced.
        /// </summary>
        public ObservableCollection<CustomedMenuItem> ShiftMenuItems
        {
            get
            {
                return _shiftMenuItems;
            }
            set
            {
                _shiftMenuItems = value;
                RaisePropertyChanged("ShiftMenuItems");
            }
        }

        public ObservableCollection<CustomedMenuItem> ReportMenuItems
        {
            get
            {
                return _reportMenuItems;
            }
            set
            {
                _reportMenuItems = value;
                RaisePropertyChanged("ReportMenuItems");
            }
        }

        /// <summary>
        /// As with ShiftMenuItems, the raised name is "CouponMenuItems", not the field name.
        /// </summary>
        public ObservableCollection<CustomedMenuItem> CouponMenuItems
        {
            get
            {
                return _couponMenuItems;
            }
            set
            {
                _couponMenuItems = value;
                RaisePropertyChanged("CouponMenuItems");
            }
        }

        /// <summary>
        /// Holds the single snack entry. Its name is the one that sends ExecAddTabItem down the
        /// modal-window path.
        /// </summary>
        public ObservableCollection<CustomedMenuItem> SnackMenuItems
        {
            get
            {
                return _SnackMenuItems;
            }
            set
            {
                _SnackMenuItems = value;
                RaisePropertyChanged("SnackMenuItems");
            }
        }
        /// <summary>
        /// Builds a new RelayCommand on every read, wired to ExecAddTabItem. The command parameter
        /// is expected to be the view name as a string.
        /// </summary>
        public RelayCommand<object> AddTabItemCommand
        {
            get
            {
                return new RelayCommand<object>(ExecAddTabItem, CanExecAddTabItem);
            }
        }

        /// <summary>
        /// Callers must pass a non-null string. The as-cast yields null for any other type, and
        /// Trim would then throw. The snack name opens a modal window, a name ending in "SysReport"
        /// opens a combined report tab, and any other name is resolved through GetQTView.
        /// </summary>
        private void ExecAddTabItem(object name)
        {
            var tabName = name as string;
            if (tabName.Trim().Equals("快餐"))
            {
                // The constructor arguments are passed as they stand. No tab is created on this
                // path.
                System.Windows.Window w = new ALMERO.FrontManage.AccountsView.AccountsOrderView(null, null, 0, 0, 1);
                // Owning the dialog by the main window keeps it above that window. ShowDialog
                // blocks until the dialog is closed.
                w.Owner = System.Windows.Application.Current.MainWindow;
                w.ShowDialog();
            }
            else
            {
                // Both branches below replace this instance before it is used.
                var tabItem = new MetroTabItem();
                if (tabName.EndsWith("SysReport"))
                {
                    // The suffix is stripped by length. Example: "DailySysReport" has 14
                    // characters, minus 9 for "SysReport", which leaves "Daily" as both the report
                    // key and the header.
                    var reportName = tabName.Substring(0, tabName.Length - "SysReport".Length);
                    var content = NavigateToView.GetZHReportView(reportName);
                    tabItem = new MetroTabItem
                    {
                        Header = reportName,
                        Content = content,
                        CloseButtonEnabled = true,
                    };
                }
                else
                {
                    // When GetQTView returns null, PopAction is given the name. Only a true result
                    // ends the method without a tab. On false, execution continues and the tab is
                    // built with the null content.
                    var content = NavigateToView.GetQTView(tabName);
                    if (content == null)
                    {
                        if (NavigateToView.PopAction(tabName))
                        {
                            return;
                        }
                    }
                    tabItem = new MetroTabItem
                    {
                        Header = tabName,
                        Content = content,
                        CloseButtonEnabled = true,
                    };
                }
                // Duplicates are matched by header text only. A report and a front-of-house view
                // that produce the same header therefore share one tab, and when a match exists
                // the content just built is dropped and the existing tab is selected.
                var otherTabItem = Tab.Items.OfType<MetroTabItem>().FirstOrDefault(x => x.Header.ToString() == tabItem.Header.ToString());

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
        }

        /// <summary>
        /// Always returns true, so the command is never disabled.
        /// </summary>
        private bool CanExecAddTabItem(object oo)
        {
            return true;
        }
    }
}
