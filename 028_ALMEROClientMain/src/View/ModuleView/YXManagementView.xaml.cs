/*
 * Sets a YXManagementVM, built around the tab control, as the data context and shows the site name
 * and client version in the header. It then disables each menu button whose role permission the
 * current user lacks. Menu clicks only toggle a menu's open state. The version is read from
 * VersionByConfig.config the same way SmsManagementView reads it, from the first add element when
 * its key is "versions".
 */
using System;
using System.Windows;
using System.Windows.Controls;

using ALMERO.Client.Main.ViewModel.ModuleViewModel;
using MELREVIO.Controls.CustomControls;
using ALMERO.Common;
using System.Xml;

namespace ALMERO.Client.Main.View.ModuleView
{
    /// <summary>
    /// YXManagementView.xaml 的交互逻辑
    /// </summary>
    public partial class YXManagementView : UserControl
    {
        public YXManagementView()
        {
            InitializeComponent();
            // The view model is not kept in a field, so it is reached only through DataContext.
            this.DataContext = new YXManagementVM(tab);
            txtSiteName.Content = User.GetSiteCode().SiteName;
            txtVersion.Content = GetClientVersions();
            //权限控制
            RightsControl();
        }

        /// <summary>
        /// 权限控制
        /// </summary>
        private void RightsControl()
        {
            // Each check only sets IsEnabled to false and never to true, so a granted permission
            // leaves the control as XAML defines it.
            if (!User.VerifyRolePerm(Constants.CYYXGL00zk))
            {
                this.ZK.IsEnabled = false;
            }
            if (!User.VerifyRolePerm(Constants.CYYXGL00cx))
            {
                this.CX.IsEnabled = false;
            }
            if (!User.VerifyRolePerm(Constants.CYYXGL00yhq))
            {
                this.YHQ.IsEnabled = false;
            }
            if (!User.VerifyRolePerm(Constants.CYYXGL00hy))
            {
                this.HY.IsEnabled = false;
            }
            if (!User.VerifyRolePerm(Constants.CYYXGL00lp))
            {
                this.LP.IsEnabled = false;
            }
            // BB stays enabled if the user holds either of the two report permissions, and is
            // disabled only when both are missing.
            if (!User.VerifyRolePerm(Constants.CYBBZX0001) && !User.VerifyRolePerm(Constants.CYZHBB0001))
            {
                this.BB.IsEnabled = false;
            }
        }

        /// <summary>
        /// Unlike SmsManagementView, this handler opens no tab and only flips IsOpenMenu.
        /// </summary>
        private void MenuBtnClicked(object sender, RoutedEventArgs e)
        {
            var _menu = sender as CustomedMenu;
            if (_menu.IsOpenMenu)
            {
                _menu.IsOpenMenu = false;
            }
            else
            {
                _menu.IsOpenMenu = true;
            }
        }

        /// <summary>
        /// 读取版本号
        /// </summary>
        /// <returns></returns>
        private static string GetClientVersions()
        {
            string version = string.Empty;
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            // Load throws if the file is absent, and the constructor then fails with it.
            xmldoc.Load("VersionByConfig.config");
            XmlNodeList xns = xmldoc.GetElementsByTagName("add");
            XmlAttributeCollection xacBook = xns[0].Attributes;
            if (xacBook != null)
            {
                XmlAttribute xa = xacBook["key"];
                if (xa.Value.Equals("versions"))
                {
                    version = xacBook["value"].Value;
                }
            }
            return version;
        }
    }
}
