/*
 * Builds the StockManagementView WPF module screen. It binds a StockManagementVM made from tab,
 * shows the site name and the client version from VersionByConfig.config, and disables CRC or CKGL
 * when their permissions are missing. It also listens for string messages on the MVVM Light
 * default messenger. Two specific messages make the view model open warning tabs.
 */
using ALMERO.Client.Main.ViewModel.ModuleViewModel;
using ALMERO.Common;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Xml;

namespace ALMERO.Client.Main.View.ModuleView
{
    /// <summary>
    /// StockManagementView.xaml 的交互逻辑
    /// </summary>
    public partial class StockManagementView : UserControl
    {
        /// <summary>
        /// Kept as a field so that the messenger callback reaches the same view model instance that
        /// is bound as the DataContext.
        /// </summary>
        StockManagementVM _vm;
        public StockManagementView()
        {
            this.InitializeComponent();
            _vm = new StockManagementVM(tab);
            DataContext = _vm;
            txtSiteName.Content = User.GetSiteCode().SiteName;
            txtVersion.Content = GetClientVersions();
            RightsControl();
            // Registers this instance for every string message. The lambda reacts only to the two
            // exact texts below and ignores all others.
            Messenger.Default.Register<string>(this, (msg) =>
            {
                // "ShowInventoryWarning" opens the 库存预警 tab through InventoryWarningAddTabItem,
                // while "ShowExpirationWarning" uses ExecAddTabItem with the title 过期预警.
                if (msg == "ShowInventoryWarning")
                    _vm.InventoryWarningAddTabItem("库存预警");
                if (msg == "ShowExpirationWarning")
                    _vm.ExecAddTabItem("过期预警");
            });
        }
        /// <summary>
        /// 绑定菜单权限
        /// </summary>
        private void RightsControl()
        {
            //库存权限控制
            if (!User.VerifyRolePerm(Constants.CYKCGL00CR))//参入
            {
                CRC.IsEnabled = false;
            }
            if (!User.VerifyRolePerm(Constants.CYKCGL00KC))//库存管理
            {
                CKGL.IsEnabled = false;
            }
        }
        void MenuBtnClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            var ctlmenu = sender as MELREVIO.Controls.CustomControls.CustomedMenu;
            if (ctlmenu.IsOpenMenu)
            {
                ctlmenu.IsOpenMenu = false;
            }
            else
            {
                ctlmenu.IsOpenMenu = true;
            }
        }


       /// <summary>
        /// 获取客户端版本号
        /// </summary>
        /// <returns></returns>
        private static string GetClientVersions()
        {
            string appkey = string.Empty;
            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;

            // A missing or malformed file throws here, and the exception propagates out of the
            // constructor, so the view is not created.
            xDoc.Load("VersionByConfig.config");

            XmlAttributeCollection xAC = xDoc.GetElementsByTagName("add")[0].Attributes;

            if (xAC != null)
            {
                XmlAttribute XA = xAC["key"];
                // The key attribute must exist and equal "versions" exactly (case-sensitive);
                // otherwise the method returns the empty string.
                if ("versions".Equals(XA.Value))
                {
                    appkey = xAC["value"].Value;
                }
            }

            return appkey;
        }
    }
}
