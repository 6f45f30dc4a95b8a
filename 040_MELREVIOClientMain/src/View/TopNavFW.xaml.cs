/*
 * Code-behind for a top navigation bar whose constructor loads the XAML layout and sets a
 * TopNavFWViewModel, built from the injected Unity container and Prism region manager, as the
 * DataContext. Its only handler flips the IsOpenMenu flag of the menu that raised the click.
 */
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Client.Main.ViewModel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace MELREVIO.Client.Main.View
{
    /// <summary>
    /// TopNavFW.xaml 的交互逻辑
    /// </summary>
    public partial class TopNavFW : UserControl
    {
        private readonly IUnityContainer _container;
        private readonly IRegionManager _regionManager;
        public TopNavFW(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            _container = container;
            _regionManager = regionManager;
            var viewModel = new TopNavFWViewModel(container, regionManager);
            DataContext = viewModel;
        }
        /// <summary>
        /// 菜单按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuBtnClicked(object sender, RoutedEventArgs e)
        {
            // The sender is cast to CustomedMenu, so this handler works only when attached to that
            // control type.
            var item = sender as Common.Control.CustomedMenu;
            if (item.IsOpenMenu)
            {
                item.IsOpenMenu = false;
            }
            else
            {
                item.IsOpenMenu = true;
            }
        }
    }
}
