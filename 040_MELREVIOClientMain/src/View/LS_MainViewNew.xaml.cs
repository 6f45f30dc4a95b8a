/*
 * Code-behind for the main tile screen. The constructor builds the view model as DataContext and,
 * for any user other than "admin", disables each tile whose role permission check fails. Disabled
 * tiles get a white background, and choosing a tile passes its caption text to the view model's
 * Initialize. Footer and logo buttons open web pages in the default browser. Once the control has
 * loaded, OEM branding swaps in images and sets element visibility, and any error is only logged.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using MELREVIO.Client.Main.ViewModel;
using Telerik.Windows.Controls;
using Common.Control;
using System.IO;
using Common;
using System.Diagnostics;
using MELREVIO.Server.Models.Hotel;
using log4net;

namespace MELREVIO.Client.Main.View
{
    /// <summary>
    /// LS_MainViewNew.xaml 的交互逻辑
    /// </summary>
    public partial class LS_MainViewNew : UserControl
    {
        /// <summary>
        /// Set in the constructor and set again from DataContext on every tile selection, so both
        /// point at the same view model unless DataContext is replaced.
        /// </summary>
        public LS_MainViewModelNew vm;
        public LS_MainViewNew(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            this.vm = new LS_MainViewModelNew(container, regionManager);
            this.DataContext = vm;

            // The "admin" user skips every check below. For anyone else, each failing permission
            // disables one named tile, which also fires Tile_IsEnabledChanged.
            if ((((THUser)User.GetUser()).UserId != "admin"))
            {
                if (!User.VerifyRolePerm(Constants.LinkFD0001)) JDGL.IsEnabled = false;
                if (!User.VerifyRolePerm(Constants.LinkHY0001)) HYGL.IsEnabled = false;
                if (!User.VerifyRolePerm(Constants.LinkDW0001)) XYDW.IsEnabled = false;
                if (!User.VerifyRolePerm(Constants.LinkBB0001)) BBZX.IsEnabled = false;
                if (!User.VerifyRolePerm(Constants.LinkYD0001)) ZYYD.IsEnabled = false;
                if (!User.VerifyRolePerm(Constants.LinkKS0001)) KRGL.IsEnabled = false;
            }
        }

        #region 试图控件可用状态发生变化 - 设置背景
        /// <summary>
        /// Runs on both enable and disable, but only the switch to disabled changes anything.
        /// Re-enabling a tile leaves the white background in place.
        /// </summary>
        private void Tile_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!((bool)e.NewValue))
            {
                (sender as Tile).Background = new SolidColorBrush(Colors.White);
            }
        }
       #endregion

        #region 磁贴选择变化
        private void tilelist_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // With no DataContext the selection is ignored and the view model is not asked to
            // initialize.
            if (this.DataContext != null)
            {
                vm = this.DataContext as LS_MainViewModelNew;
            }
            else
            {
                return;
            }
            RadTileList a = sender as RadTileList;

            Tile g;
            // When the selection is cleared (SelectedItem null) but a tile was deselected, that
            // removed tile is used. Deselecting still re-initializes with the same tile's caption.
            if (a.SelectedItem == null && e.RemovedItems.Count > 0)
            {
                g = e.RemovedItems[0] as Tile;
            }
            else
            {
                g = (sender as RadTileList).SelectedItem as Tile;
            }

            // The "XYZ" tile is the one LoadOEMSettings shows or hides via the ads setting, and it
            // never triggers view-model initialization.
            if (g.Name == "XYZ")
            {
                return;
            }
            // The key comes from the tile's template: the last TextBlock under the first Grid
            // inside the tile. Reordering or adding TextBlocks in that Grid changes which text the
            // view model receives.
            var s = g.ChildrenOfType<Grid>().First().ChildrenOfType<TextBlock>().Last().Text;
            vm.Initialize(s);
        }

        #endregion

        #region 点击APP logo后跳转到信用住
        /// <summary>
        /// On .NET Framework, Process.Start with a URL opens it through the shell, normally in the
        /// default browser. The buttons below work the same way.
        /// </summary>
        private void xyzBtn_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://www.hotel-portal.example/xinyongzhu.html");
        }
        #endregion
         
        #region 点击底部Button链接
        private void AdvisoryQQBtn_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://wpa.b.qq.com/cgi/wpa.php?ln=1&key=YOUR_QQ_WPA_KEY");
        }
        private void WarningBtn_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://www.cloud-services.example/melrevio/warning.do");
        }
        private void WeChatBtn_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://www.hotel-portal.example/winxinDf.html");
        }
        private void TelescopeBtn_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://www.cloud-services.example/kiloeye/index.do");
        }
        private void CreditInManualBtn_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://www.hotel-portal.example/zhilian.html ");
        }
        private void SoftwareManualBtn_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://www.hotel-portal.example/video.html");
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://www.hotel-portal.example");
        }
        #endregion

        #region OEM定制

        /// <summary>
        /// Runs on Loaded, so the named elements exist by the time the OEM settings are applied.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            LoadOEMSettings();
        }

        private void LoadOEMSettings()
        {
            try
            {
                string OEMName = OEM.GetOEMName();

                // If the OEM name does not verify, every element keeps what the XAML gives it.
                if (!OEM.Verify(OEMName))
                {
                    //保持默认
                    return;
                }

                // The path is built from the process's current directory, not the executable's
                // folder, so a different working directory finds no images. A null result keeps
                // the default logo.
                var a = OEM.GetBitmapImage(Directory.GetCurrentDirectory() + @"\OEM\" + OEMName + @"\主界面底部logo.png", UriKind.Absolute);
                if (a != null) Logo_Bottom.Source = a;

                var b = OEM.GetBitmapImage(Directory.GetCurrentDirectory() + @"\OEM\" + OEMName + @"\主界面底部右.png", UriKind.Absolute);
                // The right-hand logo is made visible only when its image loads. Otherwise its
                // visibility is left as it was.
                if (b != null) { Logo_BottomR.Visibility = Visibility.Visible; Logo_BottomR.Source = b; }

                XYZ.Visibility = OEM.GetADsVisibility();

                Slogan.Visibility = OEM.GetSloganVisibility();
                Version_Rights.Visibility = OEM.GetCopyRightsVisibility();
                Services.Visibility = OEM.GetServicesVisibility();
            }
            catch (Exception ex)
            {
                // An exception skips every OEM step after the one that threw, so the screen can
                // end up partly customized.
                LogManager.GetLogger(typeof(LS_MainViewNew)).Error(ex.Message, ex);
            }

        }

        #endregion
    }
}
