/*
 * Hosts the SMS management module in a tab control. The constructor keeps the passed control,
 * builds the marketing menu and opens a fixed home tab; AddTabItemCommand then opens views by name
 * and reuses a tab whose header matches. Views come from NavigateToView.GetSmsView, and names
 * without a view may be handled instead by NavigateToView.PopAction. Only MarketingMenuItems is
 * filled here; the other menu collections stay null until something assigns them.
 */
using GalaSoft.MvvmLight.Command;
using MELREVIO.Shared.BaseModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using MELREVIO.Controls.CustomControls;
using ALMERO.Client.Main.Navigate;
using ALMERO.Common.Utils;
using ALMERO.Common;

namespace ALMERO.Client.Main.ViewModel.ModuleViewModel
{
    public class SmsManagementVM : BaseViewModel
    {
        #region 变量

        /// <summary>
        /// The control every tab is added to; ExecAddTabItem searches its items by header to avoid
        /// duplicates.
        /// </summary>
        MetroAnimatedSingleRowTabControl Tab;

        ObservableCollection<CustomedMenuItem> _HomeMenuItems;
        ObservableCollection<CustomedMenuItem> _SmsMenuItems;
        ObservableCollection<CustomedMenuItem> _MarketingMenuItems;
        ObservableCollection<CustomedMenuItem> _TemplateMenuItems;
        ObservableCollection<CustomedMenuItem> _SettingMenuItems;
        #endregion

        #region 构造函数

        public SmsManagementVM(MetroAnimatedSingleRowTabControl tab)
        {
            this.Tab = tab;
            InitItems();

            object view = NavigateToView.GetSmsView("首页");
            // The home tab is added without a close button and selected first.
            MetroTabItem tabItem = new MetroTabItem() { Header = "首页", Content = view, CloseButtonEnabled = false };
            Tab.Items.Add(tabItem);
            Tab.SelectedItem = tabItem;
        }

        #endregion

        #region  方法

        void InitItems()
        {
            // Visibility is decided once from the current user's permission; both entries check
            // the same permission constant, and a later change of user does not update them.
            MarketingMenuItems = new ObservableCollection<CustomedMenuItem>()
            {
                new CustomedMenuItem(){ Id="mbgl", Name="模板管理",Visibility= User.VerifyRolePerm(Constants.CYXFG0001) ? Visibility.Visible : Visibility.Collapsed},
                new CustomedMenuItem(){ Id="dxqf", Name="短信群发",Visibility= User.VerifyRolePerm(Constants.CYXFG0001) ? Visibility.Visible : Visibility.Collapsed},
            };
        }

        #endregion

        #region 属性

        /// <summary>
        /// 首页
        /// </summary>
        public ObservableCollection<CustomedMenuItem> HomeMenuItems
        {
            get
            {
                return _HomeMenuItems;
            }
            set
            {
                _HomeMenuItems = value;
                this.RaisePropertyChanged("HomeMenuItems");
            }
        }
        /// <summary>
        /// 短信管理
        /// </summary>
        public ObservableCollection<CustomedMenuItem> SmsMenuItems
        {
            get
            {
                return _SmsMenuItems;
            }
            set
            {
                _SmsMenuItems = value;
                this.RaisePropertyChanged("SmsMenuItems");
            }
        }
        /// <summary>
        /// 营销管理
        /// </summary>
        public ObservableCollection<CustomedMenuItem> MarketingMenuItems
        {
            get
            {
                return _MarketingMenuItems;
            }
            set
            {
                _MarketingMenuItems = value;
                this.RaisePropertyChanged("MarketingMenuItems");
            }
        }
        /// <summary>
        /// 模板设定菜单
        /// </summary>
        public ObservableCollection<CustomedMenuItem> TemplateMenuItems
        {
            get
            {
                return _TemplateMenuItems;
            }
            set
            {
                _TemplateMenuItems = value;
                this.RaisePropertyChanged("TemplateMenuItems");
            }
        }
        /// <summary>
        /// 系统管理菜单
        /// </summary>
        public ObservableCollection<CustomedMenuItem> SettingMenuItems
        {
            get
            {
                return _SettingMenuItems;
            }
            set
            {
                _SettingMenuItems = value;
                this.RaisePropertyChanged("SettingMenuItems");
            }
        }

        #endregion

        #region 命令

        public RelayCommand<object> AddTabItemCommand
        {
            get
            {
                // A new command object is built on every read; it can always execute.
                return new RelayCommand<object>(ExecAddTabItem, CanExecAddTabItem);
            }
        }

        public void ExecAddTabItem(object name)
        {
            // A non-string parameter gives a null name.
            string tabName = name as string;

            //判断如果是有窗口界面中，先弹出窗口
            object view = NavigateToView.GetSmsView(tabName);
            // When no view exists and PopAction reports it handled the name, no tab is opened;
            // when PopAction returns false, a tab with null content is still created.
            if (view == null && NavigateToView.PopAction(tabName)) return;

            MetroTabItem tabItem = new MetroTabItem()
            {
                Header = tabName,
                Content = view,
                CloseButtonEnabled = true,
            };

            // Tabs are matched by header text, so opening a name that is already open only selects
            // the existing tab and the new item is dropped.
            MetroTabItem tabItem_comparer = Tab.Items.OfType<MetroTabItem>().FirstOrDefault(x => x.Header.ToString() == tabItem.Header.ToString());

            if (tabItem_comparer == null)
            {
                Tab.Items.Add(tabItem);
                Tab.SelectedItem = tabItem;
            }
            else
            {
                Tab.SelectedItem = tabItem_comparer;
            }
        }

        bool CanExecAddTabItem(object oo)
        {
            // Always true, so the command is never disabled.
            return true;
        }

        #endregion

    }
}
