/*
 * Builds the marketing module's tab workspace and the menu groups its view binds to. Visibility
 * for each menu item comes from a role permission check, and for some member items also from
 * edition flags looked up once in InitItems. The constructor stores the tab control, fills the
 * menus, opens a fixed home tab and subscribes to two Messenger notifications. Both handlers and
 * AddTabItemCommand funnel into ExecAddTabItem. That method resolves either a combined report view
 * or a marketing view by name and adds it as a closable tab. If a tab with that header is already
 * open, it selects the existing tab instead. The tab control is the shared state and must be
 * non-null on construction.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using ALMERO.Common;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Shared.BaseModel;
using System.Windows;
using GalaSoft.MvvmLight.Views;
using System.Windows.Controls.Primitives;
using MahApps.Metro.Controls;
using ALMERO.Client.Main.Navigate;
using MELREVIO.Shared.UserCommon;

namespace ALMERO.Client.Main.ViewModel.ModuleViewModel
{
    public class YXManagementVM : BaseViewModel
    {
        /// <summary>
        /// Holds every tab opened by this class. ExecAddTabItem searches its items by header to
        /// avoid opening a second copy.
        /// </summary>
        private MahApps.Metro.Controls.MetroAnimatedSingleRowTabControl Tab;


        public YXManagementVM(MahApps.Metro.Controls.MetroAnimatedSingleRowTabControl tab)
        {
            // The field is assigned before the home tab is added and before the handlers are
            // registered, because both of those use Tab.
            Tab = tab;
            InitItems();
            object content = NavigateToView.GetYXView("首页");
            // The home tab is not closable. A later request with the same header just reselects
            // it.
            MetroTabItem ti = new MetroTabItem() { Header = "首页", Content = content, CloseButtonEnabled = false };
            Tab.Items.Add(ti);
            Tab.SelectedItem = ti;

            //注册广播消息
            Messenger.Default.Register<NotificationMessage<string>>(this, nm =>
            {
                //添加报表
                if (nm.Notification.Equals("AddYXTabReportItem"))
                {
                    // Only the "AddYXTabReportItem" notification is acted on. Its string content
                    // is used as a marketing view name.
                    ExecAddTabItem(nm.Content);
                }
                return;
            });
            //系统功能
            Messenger.Default.Register<NotificationMessage<ItemParamsMsg>>(this, nm =>
            {
                //添加报表
                if (nm.Notification.Equals("AddYXSysTabReportItem"))
                {
                    // The added suffix routes the request to the combined-report branch. For
                    // example, ItemName "A" becomes "ASysReport", and that branch strips it back
                    // to "A".
                    string name = nm.Content.ItemName + "SysReport";
                    ExecAddTabItem(name);
                }
                return;
            });
        }
        /// <summary>
        /// Backing fields for the bound menu properties. They are null until InitItems assigns them
        /// from the constructor.
        /// </summary>
        private ObservableCollection<CustomedMenuItem> _DiscountMenuItems = null;
        private ObservableCollection<CustomedMenuItem> _PromotionMenuItems = null;
        private ObservableCollection<CustomedMenuItem> _CouponMenuItems = null;
        private ObservableCollection<CustomedMenuItem> _MemberMenuItems = null;
        private ObservableCollection<CustomedMenuItem> _GiftMenuItems = null;
        private ObservableCollection<CustomedMenuItem> _ReportMenuItems = null;
        #region 初始化菜单项XML数据
        /// <summary>
        /// 初始化菜单项XML数据
        /// </summary>
        private void InitItems()
        {
            // The edition flags are read once here and reused by the three member items below that
            // depend on the edition.
            MaleControlByVesersiontype versionRightItems = StockUsers.VerifyByVersiontype(StockUsers.GetVersionType());

            // Each item is always present. A failed role check makes it Collapsed rather than
            // removing it, so the item count per group is fixed.
            DiscountMenuItems = new ObservableCollection<CustomedMenuItem>
            {            
                new CustomedMenuItem(){ Name= "折扣管理", Visibility = User.VerifyRolePerm(Constants.CYYXGL0002) ? Visibility.Visible : Visibility.Collapsed },
            };

            PromotionMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                new CustomedMenuItem(){ Name= "促销活动管理", Visibility = User.VerifyRolePerm(Constants.CYYXGL0003) ? Visibility.Visible : Visibility.Collapsed },
            };

            CouponMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                new CustomedMenuItem(){Name= "优惠券管理", Visibility = User.VerifyRolePerm(Constants.CYYXGL0004) ? Visibility.Visible : Visibility.Collapsed },
                new CustomedMenuItem(){Name= "发放日志", Visibility = User.VerifyRolePerm(Constants.CYYXGL0005) ? Visibility.Visible : Visibility.Collapsed },
                new CustomedMenuItem(){Name= "核销日志", Visibility = User.VerifyRolePerm(Constants.CYYXGL0006) ? Visibility.Visible : Visibility.Collapsed },
            };

            // The top-up, points-exchange and upgrade items need both an edition flag and a role
            // permission. The first two check BaseMarketingInterFace, the last checks
            // AdvancedMarketingInterFace. If either check fails, the item is hidden.
            MemberMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                new CustomedMenuItem(){Name= "会员信息管理", Visibility = User.VerifyRolePerm(Constants.CYYXGL00hyxx) ? Visibility.Visible : Visibility.Collapsed },
                new CustomedMenuItem(){Name= "卡消费查询", Visibility = User.VerifyRolePerm(Constants.CYYXGL00kxf) ? Visibility.Visible : Visibility.Collapsed },
                new CustomedMenuItem(){Name= "充值赠送规则", Visibility = versionRightItems.BaseMarketingInterFace && User.VerifyRolePerm(Constants.CYYXGL00czzs) ? Visibility.Visible : Visibility.Collapsed },
                new CustomedMenuItem(){Name= "积分兑换规则", Visibility = versionRightItems.BaseMarketingInterFace && User.VerifyRolePerm(Constants.CYYXGL00jfdh) ? Visibility.Visible : Visibility.Collapsed },
                new CustomedMenuItem(){Name= "升级规则", Visibility = versionRightItems.AdvancedMarketingInterFace && User.VerifyRolePerm(Constants.CYYXGL00sjgz) ? Visibility.Visible : Visibility.Collapsed },
            };

            GiftMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                new CustomedMenuItem(){Name= "礼品管理", Visibility = User.VerifyRolePerm(Constants.CYYXGL0007) ? Visibility.Visible : Visibility.Collapsed },
                new CustomedMenuItem(){Name= "礼品发放日志", Visibility = User.VerifyRolePerm(Constants.CYYXGL0008) ? Visibility.Visible : Visibility.Collapsed },
            };

            ReportMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                new CustomedMenuItem(){Name= "报表中心", Visibility = User.VerifyRolePerm(Constants.CYBBZX0001) ? Visibility.Visible : Visibility.Collapsed },
                new CustomedMenuItem(){Name= "综合报表", Visibility = User.VerifyRolePerm(Constants.CYZHBB0001) ? Visibility.Visible : Visibility.Collapsed },
            };
        }
        #endregion



        #region 数据绑定

        /// <summary>
        /// Assigning a new collection raises PropertyChanged so bindings switch to it. Adding or
        /// removing items is reported by the collection itself.
        /// </summary>
        public ObservableCollection<CustomedMenuItem> DiscountMenuItems
        {
            get { return _DiscountMenuItems; }
            set { _DiscountMenuItems = value; this.RaisePropertyChanged("DiscountMenuItems"); }
        }

        public ObservableCollection<CustomedMenuItem> PromotionMenuItems
        {
            get { return _PromotionMenuItems; }
            set { _PromotionMenuItems = value; this.RaisePropertyChanged("PromotionMenuItems"); }
        }

        public ObservableCollection<CustomedMenuItem> CouponMenuItems
        {
            get { return _CouponMenuItems; }
            set { _CouponMenuItems = value; this.RaisePropertyChanged("CouponMenuItems"); }
        }

        public ObservableCollection<CustomedMenuItem> MemberMenuItems
        {
            get { return _MemberMenuItems; }
            set { _MemberMenuItems = value; this.RaisePropertyChanged("MemberMenuItems"); }
        }

        public ObservableCollection<CustomedMenuItem> GiftMenuItems
        {
            get { return _GiftMenuItems; }
            set { _GiftMenuItems = value; this.RaisePropertyChanged("GiftMenuItems"); }
        }
        public ObservableCollection<CustomedMenuItem> ReportMenuItems
        {
            get { return _ReportMenuItems; }
            set { _ReportMenuItems = value; this.RaisePropertyChanged("ReportMenuItems"); }
        }
        #endregion

        #region 命令绑定
        /// <summary>
        /// 功能面板
        /// </summary>
        public RelayCommand<object> AddTabItemCommand
        {
            // A new RelayCommand is created each time the property is read. It always targets
            // ExecAddTabItem with CanExecAddTabItem.
            get { return new RelayCommand<object>(ExecAddTabItem, CanExecAddTabItem); }
        }
        /// <summary>
        /// 增加面板项
        /// </summary>
        /// <param name="name"></param>
        private void ExecAddTabItem(object name)
        {
            string tabItemName = name as string;
            MetroTabItem tabItem = new MetroTabItem();
            // The "SysReport" suffix marks a system-report request. Any other name is looked up as
            // a marketing view.
            if (tabItemName.EndsWith("SysReport"))
            {
                // Removing the 9-character suffix gives the key. For example, "ASysReport" (length
                // 10) becomes Substring(0, 1) = "A", which is used as both the report key and the
                // header.
                object sysReportView = NavigateToView.GetZHReportView(tabItemName.Substring(0, tabItemName.Length - "SysReport".Length));
                tabItem = new MetroTabItem() { Header = tabItemName.Substring(0, tabItemName.Length - "SysReport".Length), Content = sysReportView, CloseButtonEnabled = true };
            }
            else
            {
                object sysReportView = NavigateToView.GetYXView(tabItemName);
                //导向事件
                if (sysReportView == null)
                {
                    // With no view found, PopAction may handle the name itself. A true result ends
                    // the call with no tab. A false result still adds a tab with null content.
                    if (NavigateToView.PopAction(tabItemName))
                    {
                        return;
                    }
                }
                tabItem = new MetroTabItem() { Header = tabItemName, Content = sysReportView, CloseButtonEnabled = true };
            }
            // Tabs are matched on their header text. On a match, the newly built view is discarded
            // and the existing tab is selected.
            var existedTab = Tab.Items.OfType<MetroTabItem>().FirstOrDefault(x => x.Header.ToString() == tabItem.Header.ToString());
            if (existedTab == null)
            {
                Tab.Items.Add(tabItem);
                Tab.SelectedItem = tabItem;
            }
            else
            {
                Tab.SelectedItem = existedTab;
            }
        }

        /// <summary>
        /// 功能面板
        /// </summary>
        /// <param name="oo"></param>
        /// <returns></returns>
        private bool CanExecAddTabItem(object oo)
        {
            // The command is enabled no matter what parameter it receives.
            return true;
        }
        #endregion
    }
}
