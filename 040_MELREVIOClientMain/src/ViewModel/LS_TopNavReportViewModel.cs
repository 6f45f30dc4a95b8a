/*
 * Drives a report top navigation bar. It fills a fixed menu of group report names and opens report
 * tabs through ViewKey.AddTabItem<ReportViews>. Tabs open from three sources: the bound
 * AddTabItemCommand, a messenger notification carrying a report name, and a messenger notification
 * carrying a name with parameters. The parameterised path runs only while the checked module in
 * the container's current-module collection is named "报表中心".
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Shared.BaseModel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using ALMERO.SvcModel.SpecialModel;
using Common;
using Model;
using Common.ViewModelBase;
using System.Windows.Input;
using System.Collections.Generic;
using MELREVIO.Shared;
using CustomedMenuItem = MELREVIO.Controls.CustomControls.CustomedMenuItem; // 菜单项取 010 CustomedMenu.MenuItems 的项类型（028 也用它）

namespace MELREVIO.Client.Main.ViewModel
{
    public class LS_TopNavReportViewModel : Common.ViewModelBase.BaseViewModel
    {
        private readonly IRegionManager _regionManager;
        private readonly IUnityContainer _container;
        private ObservableCollection<CustomedMenuItem> _BbMenuItems = new ObservableCollection<CustomedMenuItem>();

        public LS_TopNavReportViewModel(IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;
            this._regionManager = regionManager;
            // The menu is built before either messenger subscription is registered. Both
            // subscriptions use this instance as the recipient.
            InitMenu();
            Messenger.Default.Register<NotificationMessage<string>>(this, (nm) =>
            {
                // The match is exact and case-sensitive. The message content goes unchanged to
                // AddTabItemHandle as the tab name.
                if (nm.Notification.Equals("AddTabItemHandleReport"))
                {
                    this.AddTabItemHandle(nm.Content);
                }
            });
            Messenger.Default.Register<NotificationMessage<ItemParamsMsg>>(this, (nm) =>
            {
                // FirstOrDefault returns null when no module is checked, and the message is then
                // ignored.
                var seleccedtMt = _container.Resolve<ObservableCollection<NavigtionHeaderModel>>(Constants.CURRENT_MODULE).FirstOrDefault(x => x.IsCheck);
                // The null test comes first, so ModelName is never read from a missing module.
                if (seleccedtMt != null && "报表中心".Equals(seleccedtMt.ModelName) && nm.Notification.Equals("AddBBSysTabReportItem"))
                {
                    // Each Params entry becomes a ParameterOverride keyed by its name. Because
                    // Unity matches these by constructor parameter name, an entry with key "id"
                    // and value 5 replaces a parameter named id wherever the overrides reach a
                    // resolve.
                    List<ResolverOverride> ro = new List<ResolverOverride>();
                    nm.Content.Params.ToList().ForEach(x => {
                       ParameterOverride param = new ParameterOverride(x.Key, x.Value);
                        ro.Add(param);
                    });
                    this.AddTabItemHandleParams(nm.Content.ItemName,ro.ToArray());
                }
            });
        }

        /// <summary>
        /// The collection is replaced through the property setter rather than filled in place, so
        /// bound menus receive a change notification.
        /// </summary>
        private void InitMenu()
        {
            // 补写：首次提交在这里只建了空集合，集团的报表就无处可开。按 ReportViews 中只属连锁的报表（集团各表与三种渠道的预订汇总，
            // 标题即 Description）列出，由“集团报表”菜单弹出；各表的权限无从得知，都显示
            this.BbMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                new CustomedMenuItem { Name = "集团营业日报", Visibility = System.Windows.Visibility.Visible },
                new CustomedMenuItem { Name = "集团营业月报", Visibility = System.Windows.Visibility.Visible },
                new CustomedMenuItem { Name = "集团营业时间段报表", Visibility = System.Windows.Visibility.Visible },
                new CustomedMenuItem { Name = "集团入住分析表(按客源)", Visibility = System.Windows.Visibility.Visible },
                new CustomedMenuItem { Name = "集团会员卡消费统计表", Visibility = System.Windows.Visibility.Visible },
                new CustomedMenuItem { Name = "微网站预订汇总表", Visibility = System.Windows.Visibility.Visible },
                new CustomedMenuItem { Name = "官网预订汇总表", Visibility = System.Windows.Visibility.Visible },
                new CustomedMenuItem { Name = "中央预订汇总表", Visibility = System.Windows.Visibility.Visible },
            };
        }
        /// <summary>
        /// Each read of this property builds a new DelegateCommand. Its command parameter is the
        /// report name string passed to AddTabItemHandle.
        /// </summary>
        public ICommand AddTabItemCommand
        {
            get
            {
                return new DelegateCommand<string>(AddTabItemHandle);
            }
        }

        void AddTabItemHandle(string name)
        {
            ViewKey.AddTabItem<ReportViews>(name, _container, _regionManager, PopWndAction);
        }
        /// <summary>
        /// The same as AddTabItemHandle, except that the overrides are forwarded to
        /// ViewKey.AddTabItem unchanged.
        /// </summary>
        void AddTabItemHandleParams(string name, params Microsoft.Practices.Unity.ResolverOverride[] exParams)
        {
            ViewKey.AddTabItem<ReportViews>(name, _container, _regionManager, PopWndAction, exParams);
        }

        void PopWndAction(string name)
        { }

        /// <summary>
        /// Assigning a new collection raises BbMenuItems. Editing the current collection is
        /// reported only through its own collection-changed events.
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
                this.RaisePropertyChanged("BbMenuItems");
            }
        }
    }
}
