/*
 * Sets up a WPF module screen with role-based access. The constructor builds the controls, binds a
 * CWManagementVM made from tab, and fills the site-name and version labels. It then disables the
 * ZD, HY, GZ, JB and BB controls whose permission the current user's role lacks. The version text
 * is read from the first add element of VersionByConfig.config, and each click on a custom menu
 * toggles it open or closed.
 */
using ALMERO.Client.Main.ViewModel.ModuleViewModel;
using ALMERO.Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Xml;

namespace ALMERO.Client.Main.View.ModuleView
{
    /// <summary>
    /// CWManage.xaml 的交互逻辑
    /// </summary>
    public partial class CWManagementView : UserControl
    {
        public CWManagementView()
        {
            // Must come first, because it creates tab, txtSiteName, txtVersion and the controls
            // that RightsControl disables; they are null until it runs.
            this.InitializeComponent();
            DataContext = new CWManagementVM(tab);
            txtSiteName.Content = User.GetSiteCode().SiteName;
            txtVersion.Content = GetClientVersions();
            RightsControl();
        }

        /// <summary>
        /// 绑定菜单权限
        /// </summary>
        private void RightsControl()
        {
            //总店权限控制
            if (!User.VerifyRolePerm(Constants.CYCWGL00zd))//总店权限
            {
                ZD.IsEnabled = false;
            }
            if (!User.VerifyRolePerm(Constants.CYCWGL00hy))//会员结算
            {
                HY.IsEnabled = false;
            }
            if (!User.VerifyRolePerm(Constants.CYCWGL00gz))//挂帐
            {
                GZ.IsEnabled = false;
            }
            if (!User.VerifyRolePerm(Constants.CYCWGL00jb))//借还表
            {
                JB.IsEnabled = false;
            }
            // BB is disabled only when both report permissions are missing. For example, a role
            // with CYZHBB0001 but not CYBBZX0001 keeps BB enabled.
            if (!User.VerifyRolePerm(Constants.CYBBZX0001) && !User.VerifyRolePerm(Constants.CYZHBB0001))//报表中心
            {
                BB.IsEnabled = false;
            }
        }
        void MenuBtnClicked(object sender, RoutedEventArgs e)
        {
            var ctlmenu = sender as MELREVIO.Controls.CustomControls.CustomedMenu;
            // Flips IsOpenMenu on every click. The sender must be a CustomedMenu, because the
            // as-cast gives null for any other type.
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

            xDoc.Load("VersionByConfig.config");

            // Reads only the first add element, so the file must contain at least one; the node
            // list indexer returns null when no add element exists.
            XmlAttributeCollection xAC = xDoc.GetElementsByTagName("add")[0].Attributes;

            if (xAC != null)
            {
                XmlAttribute XA = xAC["key"];
                if ("versions".Equals(XA.Value))
                {
                    appkey = xAC["value"].Value;
                }
            }

            return appkey;
        }
    }
}
