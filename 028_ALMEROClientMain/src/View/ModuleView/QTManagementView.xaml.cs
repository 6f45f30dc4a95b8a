/*
 * Builds the QTManagementView WPF module screen. It binds a QTManagementVM made from tab and shows
 * the site name and the client version read from VersionByConfig.config. It then disables the YD,
 * ZD, GQ, HY, GZ, JB, BB and YHQ controls whose role permission the user lacks. Clicks on the
 * custom menu controls toggle their open state.
 */
using ALMERO.Client.Main.ViewModel.ModuleViewModel;
using ALMERO.Common;
using ALMERO.FrontManage.View;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Xml;

namespace ALMERO.Client.Main.View.ModuleView
{
    /// <summary>
    /// QTManage.xaml 的交互逻辑
    /// </summary>
    public partial class QTManagementView : UserControl
    {
        public QTManagementView()
        {
            // Runs before anything else because tab and every named control used below exist only
            // after it.
            this.InitializeComponent();
            DataContext = new QTManagementVM(tab);
            txtSiteName.Content = User.GetSiteCode().SiteName;
            txtVersion.Content = GetClientVersions();
            // RightsControl only ever sets IsEnabled to false and runs once, from this
            // constructor. A permission granted or revoked later is therefore not reflected until
            // a new view is created.
            RightsControl();
        }

        /// <summary>
        /// 绑定菜单权限
        /// </summary>
        private void RightsControl()
        {
            //前台权限控制
            if (!User.VerifyRolePerm(Constants.CYQTYY00yd))//移动
            {
                YD.IsEnabled = false;
            }
            if (!User.VerifyRolePerm(Constants.CYQTYY00zd))//组单
            {
                ZD.IsEnabled = false;
            }
            if (!User.VerifyRolePerm(Constants.CYQTYY00gq))//挂起
            {
                GQ.IsEnabled = false;
            }
            if (!User.VerifyRolePerm(Constants.CYQTYY00hy))//会员结算
            {
                HY.IsEnabled = false;
            }
            if (!User.VerifyRolePerm(Constants.CYQTYY00gz))//挂帐
            {
                GZ.IsEnabled = false;
            }
            if (!User.VerifyRolePerm(Constants.CYQTYY00jb))//借还表
            {
                JB.IsEnabled = false;
            }
            // Both report permissions must be missing before BB is disabled; holding either one
            // keeps it enabled.
            if (!User.VerifyRolePerm(Constants.CYBBZX0001) && !User.VerifyRolePerm(Constants.CYZHBB0001))//报表中心
            {
                BB.IsEnabled = false;
            }
            if (!User.VerifyRolePerm(Constants.CYQTYY00yhq))// 优惠券
            {
                YHQ.IsEnabled = false;
            }
        }
        void MenuBtnClicked(object sender, RoutedEventArgs e)
        {
            // Toggles IsOpenMenu. The handler expects a CustomedMenu sender, because the as-cast
            // returns null for anything else.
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
            // With no resolver, the document does not fetch external resources such as DTDs or
            // entities while loading.
            xDoc.XmlResolver = null;

            // The relative path is resolved from the process's current directory. If the file is
            // missing or malformed, the load throws, and the exception leaves the constructor.
            xDoc.Load("VersionByConfig.config");

            XmlAttributeCollection xAC = xDoc.GetElementsByTagName("add")[0].Attributes;

            if (xAC != null)
            {
                XmlAttribute XA = xAC["key"];
                // The comparison is ordinal and case-sensitive. A key of "Versions" fails it, and
                // the method returns the empty string.
                if ("versions".Equals(XA.Value))
                {
                    appkey = xAC["value"].Value;
                }
            }

            return appkey;
        }
    }
}
