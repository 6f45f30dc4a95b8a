/*
 * Code-behind for a top navigation bar. The constructor sets a view model built from the injected
 * container and region manager as its data context. Clicking the custom menu button toggles it
 * open or closed, and two entries are hidden when the current user lacks the role permission for
 * them. Permission sets Visibility on named elements from the markup, so it must run after
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Common;
using Common.Control;
using MELREVIO.Client.Main.ViewModel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace MELREVIO.Client.Main.View
{
    /// <summary>
    /// TopNavDW.xaml 的交互逻辑
    /// </summary>
    public partial class LS_TopNavDW
    {
        private readonly IUnityContainer _container;
        private readonly IRegionManager _regionManager;
        public LS_TopNavDW(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            Permission();
            _container = container;
            _regionManager = regionManager;
            this.DataContext = new LS_TopNavDWViewModel(container, regionManager);
        }

        /// <summary>
        /// Inverts IsOpenMenu on the clicked menu: an open menu is closed and the method returns
        /// early, and a closed one is opened.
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
        /// <summary>
        /// Both entries are made visible first, so each ends up collapsed only when its own check
        /// fails, whatever its earlier visibility was.
        /// </summary>
        private void Permission()
        {
            SKCX.Visibility = Visibility.Visible;
            ZWCX.Visibility = Visibility.Visible;
            if (User.VerifyRolePerm(Constants.LinkDW0004) == false)
            {
                ZWCX.Visibility = Visibility.Collapsed;
            }
            if (User.VerifyRolePerm(Constants.LinkDW0005) == false)
            {
                SKCX.Visibility = Visibility.Collapsed;
            }
        }
    }
}
