/*
 * Code-behind for a top navigation bar. The constructor builds the view model from the injected
 * container and region manager. Click handlers toggle popups inside a button, open modal shift and
 * checkbook windows, and toggle a custom menu. After the shift window closes, the handler walks up
 * the logical tree from the clicked button to its enclosing Popup and closes it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using MELREVIO.Client.Main.ViewModel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Telerik.Windows.Controls;
using DestineManagement.ChildWindow;
using Reception.AccountsProcessView;
using Common.Control;
using System.Linq;
using MELREVIO.CommonBusiness;

namespace MELREVIO.Client.Main.View
{
    /// <summary>
    /// TopNavQT.xaml 的交互逻辑
    /// </summary>
    public partial class TopNavQT : UserControl
    {
        private readonly IUnityContainer _container;
        private readonly IRegionManager _regionManager;

        public TopNavQT(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            _container = container;
            _regionManager = regionManager;
            this.DataContext = new TopNavQTViewModel(container, regionManager);
        }

        /// <summary>
        /// Flips every direct Popup child of the collection and ignores all other elements.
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
            // Takes the first Grid among the button's descendants; that Grid's direct children are
            // the popups to toggle.
            var border = (sender as RadButton).ChildrenOfType<Grid>().First();

            TogglePopups(border.Children);
        }

        //班次管理
        private void BtnShift_Click(object sender, RoutedEventArgs e)
        {
            ShiftWindowNew window = new ShiftWindowNew();
            window.ShowDialog();

            // This runs only after ShowDialog returns. Setting IsOpen to true and then to false
            // leaves the popup closed, whatever its earlier state.
            RadButton radButton = sender as RadButton;
            Popup p = (Popup)VisualUpwardSearch<Popup>(radButton);
            p.IsOpen = true;
            p.IsOpen = false;
        }
        /// <summary>
        /// Climbs with LogicalTreeHelper.GetParent until a node's exact runtime type equals T, so a
        /// subclass of T does not match. It returns the source itself if that already matches, and
        /// null once there are no more parents.
        /// </summary>
        private DependencyObject VisualUpwardSearch<T>(DependencyObject source)
        {
            while (source != null && source.GetType() != typeof(T))
            {
                source = LogicalTreeHelper.GetParent(source);
            }
            return source;
        }
        //checkbook
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            CheckBookWindow window = new CheckBookWindow();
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
    }
}
