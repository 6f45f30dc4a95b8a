/*
 * Code-behind for a top navigation bar. The constructor builds the view model from the injected
 * container and region manager. Click handlers toggle popups nested inside a button, open a modal
 * shift window, toggle a custom menu, and call a shared URL helper. For popup toggling, the
 * handler finds the first Grid among the clicked button's descendants and flips each Popup that is
 * a direct child of that Grid.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using MELREVIO.Client.Main.ViewModel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Telerik.Windows.Controls;
using Reception.AccountsProcessView;
using Common.Control;
using System.Linq;
using MELREVIO.CommonBusiness;
using Common;

namespace MELREVIO.Client.Main.View
{
    /// <summary>
    /// TopNavHT.xaml 的交互逻辑
    /// </summary>
    public partial class TopNavHT : UserControl
    {
        private readonly IUnityContainer _container;
        private readonly IRegionManager _regionManager;

        public TopNavHT(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            _container = container;
            _regionManager = regionManager;
            this.DataContext = new TopNavHTViewModel(container, regionManager);
        }

        /// <summary>
        /// Only direct Popup children are flipped; other elements are skipped, and an empty
        /// collection changes nothing. With one open and one closed popup, a call swaps both
        /// states.
        /// </summary>
        private void TogglePopups(UIElementCollection uiControls)
        {
            foreach (var item in uiControls)
            {
                if (item is Popup)
                {
                    Popup popup = (Popup)item;

                    if (popup.IsOpen == false)
                    {
                        popup.IsOpen = true;
                    }
                    else
                    {
                        popup.IsOpen = false;
                    }
                }
            }
        }

        private void Btn_Customer_Click(object sender, RoutedEventArgs e)
        {
            // The button's template must contain a Grid, since First needs at least one match; its
            // children are the popups to toggle.
            var border = (sender as RadButton).ChildrenOfType<Grid>().First();

            TogglePopups(border.Children);
        }

        private void BtnShift_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog blocks until the shift window is closed.
            ShiftWindowNew window = new ShiftWindowNew();
            window.ShowDialog();
        }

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

        private void WisdomHotel_Click(object sender, RoutedEventArgs e)
        {
            WisdomHotelCommon.GetUrl();
        }
    }
}
