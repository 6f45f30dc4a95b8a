/*
 * Code-behind for a top navigation bar whose constructor loads the XAML layout and sets a
 * TopNavCKViewModel, built from the injected Unity container and Prism region manager, as the
 * DataContext for its bindings. Its click handlers then act directly on controls. One flips the
 * IsOpen state of each Popup in the first Grid inside the clicked RadButton. One opens the shift
 * window modally. One flips a menu control's IsOpenMenu flag.
 */
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using MELREVIO.Client.Main.ViewModel;
using Reception.AccountsProcessView;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using System.Windows.Controls.Primitives;
 


namespace MELREVIO.Client.Main.View
{
    /// <summary>
    /// TopNavCK.xaml 的交互逻辑
    /// </summary>
    public partial class TopNavCK : UserControl
    {
        private readonly IUnityContainer _container;
        private readonly IRegionManager _regionManager;
        public TopNavCK(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            _container = container;
            _regionManager = regionManager;
            // The view model receives the same container and region manager the constructor was
            // given.
            var viewModel = new TopNavCKViewModel(container, regionManager);
            DataContext = viewModel;
        }
        /// <summary>
        /// 切换弹出框的打开状态
        /// </summary>
        /// <param name="uiControls"></param>
        private void TogglePopups(UIElementCollection uiControls)
        {
            // Only direct children that are Popup are affected, and each is flipped on its own, so
            // two popups that start in different states swap states rather than both ending open.
            foreach (var uiControl in uiControls)
            {
                if (uiControl is Popup)
                {
                    Popup popup = (Popup)uiControl;
                    if(!popup.IsOpen)
                        popup.IsOpen = true;
                    else
                        popup.IsOpen = false;
                }             
            }
        }
        /// <summary>
        /// 客人修改 按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Customer_Click(object sender, RoutedEventArgs e)
        {
            // ChildrenOfType searches the button's visual descendants, and First throws if no Grid
            // is found, so the button's content must include a Grid whose direct children hold the
            // popups.
            var group1 = (sender as RadButton).ChildrenOfType<Grid>().First();
            TogglePopups(group1.Children);
        }
        /// <summary>
        /// 班次修改按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnShift_Click(object sender, RoutedEventArgs e)
        {
            var shiftWindow = new ShiftWindowNew();
            // ShowDialog blocks this handler until the shift window is closed.
            shiftWindow.ShowDialog();
        }

        /// <summary>
        /// 菜单按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuBtnClicked(object sender, RoutedEventArgs e)
        {
            var item = sender as Common.Control.CustomedMenu;
            // Each click reverses the flag, so a closed menu opens and an open one closes.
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
