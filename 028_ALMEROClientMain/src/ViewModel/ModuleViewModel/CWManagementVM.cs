/*
 * Builds the finance module's tab workspace and the permission-filtered menu groups its view binds
 * to. The constructor stores the tab control passed in, fills the menu collections, opens a fixed
 * home tab, and subscribes to two Messenger notifications. Both notifications and
 * AddTabItemCommand end in ExecAddTabItem. That method picks a view by name, either a combined
 * report or a finance view, and opens it as a closable tab. If a tab with the same header is
 * already open, it selects that tab instead. The tab control is the only state the calls share,
 * and it must be non-null before the constructor runs.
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

namespace ALMERO.Client.Main.ViewModel.ModuleViewModel
{
    public class CWManagementVM :BaseViewModel
    {
        /// <summary>
        /// Every tab this class opens or selects lives in this control, so duplicate detection in
        /// ExecAddTabItem depends on it holding all of them.
        /// </summary>
        private MahApps.Metro.Controls.MetroAnimatedSingleRowTabControl Tab;


        public CWManagementVM(MahApps.Metro.Controls.MetroAnimatedSingleRowTabControl tab)
        {
            // Tab has to be set before the home tab is added below and before any message handler
            // can call ExecAddTabItem.
            Tab = tab;
            InitItems();
            object content = NavigateToView.GetCWView("首页");
            // The home tab cannot be closed. Its header text also takes part in the duplicate
            // check, so a later request for the same name selects this tab.
            MetroTabItem ti = new MetroTabItem() { Header = "首页", Content = content, CloseButtonEnabled = false };
            Tab.Items.Add(ti);
            Tab.SelectedItem = ti;

            //注册广播消息
            Messenger.Default.Register<NotificationMessage<string>>(this, nm =>
            {
                //添加报表
                if (nm.Notification.Equals("AddCWTabReportItem"))
                {
                    // Any other notification text on a string message is ignored. The content is
                    // passed on as the tab name with no suffix, so it goes through the finance
                    // view lookup.
                    ExecAddTabItem(nm.Content);
                }
                return;
            });
            //系统功能
            Messenger.Default.Register<NotificationMessage<ItemParamsMsg>>(this, nm =>
            {
                //添加报表
                if (nm.Notification.Equals("AddCWSysTabReportItem"))
                {
                    // Appending "SysReport" sends the name down the combined-report branch of
                    // ExecAddTabItem. For example, ItemName "销售" becomes "销售SysReport", and that
                    // suffix is stripped off again there.
                    string name = nm.Content.ItemName + "SysReport";
                    ExecAddTabItem(name);
                }
                return;
            });
        }
        /// <summary>
        /// These back the bound properties below and stay null until InitItems runs in the
        /// constructor.
        /// </summary>
        private ObservableCollection<CustomedMenuItem> _MemberMenuItems = null;
        private ObservableCollection<CustomedMenuItem> _AccMenuItems = null;
        private ObservableCollection<CustomedMenuItem> _GuaMenuItems = null;
        private ObservableCollection<CustomedMenuItem> _shiftMenuItems = null;
        private ObservableCollection<CustomedMenuItem> _ReportMenuItems = null;
        #region 初始化菜单项XML数据
        /// <summary>
        /// 初始化菜单项XML数据
        /// </summary>
        private void InitItems()
        {

            // Each item is always created. A failed role check only sets it to Collapsed, so every
            // group keeps a fixed set of items and only their visibility depends on the user.
            AccMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                new CustomedMenuItem(){Name= "订单查询", Visibility = User.VerifyRolePerm(Constants.CYCWGL00dd) ? Visibility.Visible : Visibility.Collapsed },
                new CustomedMenuItem(){Name= "账务查询", Visibility = User.VerifyRolePerm(Constants.CYCWGL00zw) ? Visibility.Visible : Visibility.Collapsed },

            };

            GuaMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                new CustomedMenuItem(){Name= "挂账单位管理", Visibility = User.VerifyRolePerm(Constants.CYCWGL00gzdw) ? Visibility.Visible : Visibility.Collapsed },
                new CustomedMenuItem(){Name= "账套管理", Visibility = User.VerifyRolePerm(Constants.CYCWGL00zt) ? Visibility.Visible : Visibility.Collapsed },
                new CustomedMenuItem(){Name= "单位账务处理", Visibility = User.VerifyRolePerm(Constants.CYCWGL00dwzw) ? Visibility.Visible : Visibility.Collapsed },
                new CustomedMenuItem(){Name= "单位账务查询", Visibility = User.VerifyRolePerm(Constants.CYCWGL00gzcx) ? Visibility.Visible : Visibility.Collapsed },
                new CustomedMenuItem(){Name= "单位收款查询", Visibility = User.VerifyRolePerm(Constants.CYCWGL00dwsk) ? Visibility.Visible : Visibility.Collapsed },  
            };

            MemberMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                new CustomedMenuItem(){Name= "会员信息管理", Visibility = User.VerifyRolePerm(Constants.CYCWGL00hyxx) ? Visibility.Visible : Visibility.Collapsed },
                new CustomedMenuItem(){Name= "卡消费查询", Visibility = User.VerifyRolePerm(Constants.CYCWGL00kxf) ? Visibility.Visible : Visibility.Collapsed },  
               
            };

            //交班数据
            ShiftMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                new CustomedMenuItem(){Name= "交班数据查询", Visibility = User.VerifyRolePerm(Constants.CYCWGL00jbsj) ? Visibility.Visible : Visibility.Collapsed },               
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
        /// Replacing a collection raises PropertyChanged so bound menus pick up the new instance.
        /// Changes inside a collection are reported by ObservableCollection itself.
        /// </summary>
        public ObservableCollection<CustomedMenuItem> MemberMenuItems
        {
            get { return _MemberMenuItems; }
            set { _MemberMenuItems = value; this.RaisePropertyChanged("MemberMenuItems"); }
        }

        public ObservableCollection<CustomedMenuItem> AccMenuItems
        {
            get { return _AccMenuItems; }
            set { _AccMenuItems = value; this.RaisePropertyChanged("AccMenuItems"); }
        }
        public ObservableCollection<CustomedMenuItem> GuaMenuItems
        {
            get { return _GuaMenuItems; }
            set { _GuaMenuItems = value; this.RaisePropertyChanged("GuaMenuItems"); }
        }
        public ObservableCollection<CustomedMenuItem> ShiftMenuItems
        {
            get { return _shiftMenuItems; }
            set { _shiftMenuItems = value; this.RaisePropertyChanged("ShiftMenuItems"); }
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
            // Each read of this property returns a new RelayCommand wrapping the same two methods.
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
            // Names ending in "SysReport" come from the system-report message. Every other name is
            // treated as a finance view name.
            if (tabItemName.EndsWith("SysReport"))
            {
                // The suffix is 9 characters long, so "销售SysReport" (length 11) becomes
                // Substring(0, 2) = "销售". That text is both the report key and the tab header.
                object sysReportView = NavigateToView.GetZHReportView(tabItemName.Substring(0, tabItemName.Length - "SysReport".Length));
                tabItem = new MetroTabItem() { Header = tabItemName.Substring(0, tabItemName.Length - "SysReport".Length), Content = sysReportView, CloseButtonEnabled = true };
            }
            else
            {
                object sysReportView = NavigateToView.GetCWView(tabItemName);
                //导向事件
                if (sysReportView == null)
                {
                    // When no view exists for the name, PopAction gets a chance to handle it. If
                    // PopAction returns true, no tab is opened. If it returns false, a tab is
                    // still added with null content.
                    if (NavigateToView.PopAction(tabItemName))
                    {
                        return;
                    }
                }
                tabItem = new MetroTabItem() { Header = tabItemName, Content = sysReportView, CloseButtonEnabled = true };
            }
            // Duplicates are found by comparing header text. The view created above is simply
            // dropped when a matching tab is already open.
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
            // Always returning true keeps the command enabled for any parameter.
            return true;
        }
        #endregion
    }
}
