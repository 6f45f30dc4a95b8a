/*
 * Builds the SysConfigView WPF module screen. It binds a SysConfigVm made from tab and shows the
 * site name and the client version taken from VersionByConfig.config. It then disables the CT, ZT,
 * CP, HY, GZ, WX and XT controls one by one, each gated by its own role permission. Clicks on a
 * custom menu toggle it open or closed.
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
    /// SysConfig.xaml 的交互逻辑
    /// </summary>
    public partial class SysConfigView : UserControl
    {
        public SysConfigView()
        {
            // Must run before the lines below, since tab, the labels and the gated controls are
            // created by it.
            this.InitializeComponent();
            DataContext = new SysConfigVm(tab);
            txtSiteName.Content = User.GetSiteCode().SiteName;
            txtVersion.Content = GetClientVersions();
            // Only disables controls and runs once per view instance; a control whose check passes
            // keeps its initial enabled state.
            RightsControl();
        }

        /// <summary>
        /// 绑定菜单权限
        /// </summary>
        private void RightsControl()
        {
            //设置权限控制
            if (!User.VerifyRolePerm(Constants.CYHTPZ00CT))//参数
            {
                CT.IsEnabled = false;
            }
            if (!User.VerifyRolePerm(Constants.CYHTPZ00ZT))//状态
            {
                ZT.IsEnabled = false;
            }
            if (!User.VerifyRolePerm(Constants.CYHTPZ00CP))//参票
            {
                CP.IsEnabled = false;
            }
            if (!User.VerifyRolePerm(Constants.CYHTPZ00HY))//会员
            {
                HY.IsEnabled = false;
            }
            if (!User.VerifyRolePerm(Constants.CYHTPZ00GZ))//挂帐
            {
                GZ.IsEnabled = false;
            }
            // WX is gated by a CYTSQX constant, while the other checks in this method use CYHTPZ
            // constants.
            if (!User.VerifyRolePerm(Constants.CYTSQX00WX))//维修
            {
                WX.IsEnabled = false;
            }
            if (!User.VerifyRolePerm(Constants.CYHTPZ00XT))//系统
            {
                XT.IsEnabled = false;
            }
        }
        void MenuBtnClicked(object sender, RoutedEventArgs e)
        {
            var ctlmenu = sender as MELREVIO.Controls.CustomControls.CustomedMenu;
            // Toggles IsOpenMenu; a sender of any other type than CustomedMenu makes the as-cast
            // yield null.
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

            // Only the first add element counts. If a later add carries key "versions", it is
            // ignored and the method returns the empty string.
            XmlAttributeCollection xAC = xDoc.GetElementsByTagName("add")[0].Attributes;

            if (xAC != null)
            {
                XmlAttribute XA = xAC["key"];
                if ("versions".Equals(XA.Value))
                {
                    // For an element shaped like add key="versions" value="…", this takes the text
                    // of value; that attribute must be present.
                    appkey = xAC["value"].Value;
                }
            }

            return appkey;
        }
    }
}
