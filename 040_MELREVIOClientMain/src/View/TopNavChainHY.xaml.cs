/*
 * Code-behind for a top navigation bar that shows or hides two elements according to the current
 * user's role permissions, then binds a TopNavChainHYViewModel built from the injected Unity
 * container and Prism region manager. GetPermission runs in the constructor right after
 * InitializeComponent, because KXF and HYXF are set up when the XAML loads. The menu handler flips
 * a menu control's IsOpenMenu flag.
 */
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Client.Main.ViewModel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace MELREVIO.Client.Main.View
{
    /// <summary>
    /// TopNavChainHY.xaml 的交互逻辑
    /// </summary>
    public partial class TopNavChainHY : UserControl
    {
        private readonly IUnityContainer _container;
        private readonly IRegionManager _regionManager;
        public TopNavChainHY(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            GetPermission();
            _container = container;
            _regionManager = regionManager;
            var viewModel = new TopNavChainHYViewModel(container, regionManager);
            DataContext = viewModel;
        }

        /// <summary>
        /// 菜单按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuBtnClicked(object sender, RoutedEventArgs e)
        {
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
        /// <summary>
        /// 取得当前用户权限
        /// </summary>
        public void GetPermission()
        {
            // Both elements start visible so each call recomputes from scratch, and an element
            // hidden on an earlier call is shown again once its permission check passes.
            KXF.Visibility = Visibility.Visible;
            HYXF.Visibility = Visibility.Visible;
            // Each element has its own permission constant, so a user may see one, both or
            // neither.
            if (!Common.User.VerifyRolePerm(Common.Constants.LinkHY0008))
            {
                KXF.Visibility = Visibility.Collapsed;
            }
            if (!Common.User.VerifyRolePerm(Common.Constants.LinkHY0007))
            {
                HYXF.Visibility = Visibility.Collapsed;
            }

        }
    }
}
