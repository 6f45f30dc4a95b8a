// 补写：首次提交缺少 TopNavSmsViewModel，按调用方（TopNavSms 以 new TopNavSmsViewModel(container, regionManager) 作 DataContext，
// 其 XAML 的一个菜单）写出，写法照其他模块的顶部导航：菜单项取 SmsViews 中各页的标题（Description），点项经 AddTabItemCommand
// 由 ViewKey.AddTabItem<SmsViews> 开页。各项的权限无从得知，都显示。
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using Common.ViewModelBase;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using CustomedMenuItem = MELREVIO.Controls.CustomControls.CustomedMenuItem;

namespace MELREVIO.Client.Main.ViewModel
{
    /// <summary>
    /// 小飞鸽顶部导航
    /// </summary>
    public class TopNavSmsViewModel : BaseViewModel
    {
        private readonly IRegionManager _regionManager;
        private readonly IUnityContainer _container;

        /// <summary>
        /// The container and region manager are stored only for use by AddTabItem.
        /// </summary>
        public TopNavSmsViewModel(IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;
            _regionManager = regionManager;
            // All five items are created visible, with no permission or version check.
            SmsMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                new CustomedMenuItem { Id = "sy", Name = "首页", Visibility = Visibility.Visible },
                new CustomedMenuItem { Id = "dx", Name = "短信", Visibility = Visibility.Visible },
                new CustomedMenuItem { Id = "mb", Name = "模板", Visibility = Visibility.Visible },
                new CustomedMenuItem { Id = "mbgl", Name = "模板管理", Visibility = Visibility.Visible },
                new CustomedMenuItem { Id = "sz", Name = "设置", Visibility = Visibility.Visible }
            };
        }

        /// <summary>
        /// 小飞鸽各页
        /// </summary>
        public ObservableCollection<CustomedMenuItem> SmsMenuItems { get; private set; }

        /// <summary>
        /// Each get builds a new command, and its parameter is the string sent by the clicked item.
        /// </summary>
        public ICommand AddTabItemCommand
        {
            get { return new DelegateCommand<string>(AddTabItemHandle); }
        }

        private void AddTabItemHandle(string name)
        {
            // The name is resolved against the SmsViews page set, and PopWndAction is passed as
            // the fallback action.
            ViewKey.AddTabItem<SmsViews>(name, _container, _regionManager, PopWndAction);
        }

        /// <summary>
        /// The body is empty, so the fallback has no effect.
        /// </summary>
        private void PopWndAction(string name)
        {
        }
    }
}
