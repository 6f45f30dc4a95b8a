/*
 * Code-behind for the booking top navigation bar. The constructor creates the view model as
 * DataContext and stores the injected container and region manager. Each menu-button click inverts
 * the clicked menu's IsOpenMenu, opening a closed menu and closing an open one.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using MELREVIO.Client.Main.ViewModel;
using Common.Control;

namespace MELREVIO.Client.Main.View
{
    public partial class LS_TopNavYD : UserControl
    {
        readonly IUnityContainer _container;

        readonly IRegionManager _regionManager;

        /// <summary>
        /// 构造函数
        /// </summary>
        public LS_TopNavYD(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();

            _container = container;
            _regionManager = regionManager;
            var viewmodel = new LS_TopNavYDViewModel(container, regionManager);
            this.DataContext = viewmodel;
        }

        private void MenuBtnClicked(object sender, RoutedEventArgs e)
        {
            // The handler relies on being attached to CustomedMenu controls; the cast returns null
            // for other senders.
            var currentMenu = sender as CustomedMenu;

            if (currentMenu.IsOpenMenu)
            {
                currentMenu.IsOpenMenu = false;
            }
            else
            {
                currentMenu.IsOpenMenu = true;
            }
        }
    }
}
