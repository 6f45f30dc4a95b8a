/*
 * Code-behind for a top navigation bar. It sets a view model built from the injected Unity
 * container and Prism region manager as its data context. It also toggles a custom menu open or
 * closed when its button is clicked.
 */
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Client.Main.ViewModel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Telerik.Windows.Controls;
using Common.Control;

namespace MELREVIO.Client.Main.View
{
    /// <summary>
    /// TopNavFin.xaml 的交互逻辑
    /// </summary>
    public partial class TopNavFin : UserControl
    {
        private readonly IUnityContainer _container;
        private readonly IRegionManager _regionManager;

        public TopNavFin(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            _container = container;
            _regionManager = regionManager;
            this.DataContext = new TopNavFinViewModel(container, regionManager);
        }
        /// <summary>
        /// Each click inverts IsOpenMenu, so repeated clicks alternate between open and closed.
        /// </summary>
        private void MenuBtnClicked(object sender, RoutedEventArgs e)
        {
            var button = sender as CustomedMenu;
            if (button.IsOpenMenu)
            {
                button.IsOpenMenu = false;
                return;
            }
            button.IsOpenMenu = true;
        }
    }
}
