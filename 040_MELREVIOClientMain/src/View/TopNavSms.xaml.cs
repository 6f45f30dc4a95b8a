/*
 * Top navigation bar backed by a TopNavSmsViewModel set as its DataContext; its code-behind
 * handles menu button clicks by flipping the open state of the clicked CustomedMenu.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MELREVIO.Client.Main.ViewModel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

using Common.Control;

namespace MELREVIO.Client.Main.View
{
    public partial class TopNavSms : UserControl
    {
        /// <summary>
        /// Container and region manager given to the constructor are kept for the lifetime of the
        /// control.
        /// </summary>
        private readonly IUnityContainer _container;
        private readonly IRegionManager _regionManager;

        public TopNavSms(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            _container = container;
            _regionManager = regionManager;
            // The view model is held only through DataContext, since no field keeps a reference to
            // it.
            TopNavSmsViewModel vm = new TopNavSmsViewModel(container,regionManager);
            this.DataContext = vm;
        }

        #region 点击菜单按钮事件
        /// <summary>
        /// 点击菜单按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuBtnClicked(object sender, RoutedEventArgs e)
        {
            Common.Control.CustomedMenu btn = sender as Common.Control.CustomedMenu;
            // Toggles the menu: an IsOpenMenu of true becomes false, and any other value becomes
            // true.
            if (btn.IsOpenMenu == true)
            {
                btn.IsOpenMenu = false;
            }
            else
            {
                btn.IsOpenMenu = true;
            }
        }
        #endregion

    }
}
