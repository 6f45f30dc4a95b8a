/*
 * Shows a tab area run by SmsManagementVM, which is built around the XAML tab control and set as
 * the data context. The header labels show the current site name and the client version read from
 * a local config file. A click on a menu toggles that menu open or closed and, for most menus,
 * asks the view model to open a tab.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Controls.CustomControls;
using ALMERO.Client.Main.ViewModel.ModuleViewModel;
using ALMERO.Common;
using System.Xml;
using System.Windows.Threading;

namespace ALMERO.Client.Main.View.ModuleView
{
    /// <summary>
    /// SmsManagementView.xaml 的交互逻辑
    /// </summary>
    public partial class SmsManagementView : UserControl
    {
        public SmsManagementVM _vm;
        public SmsManagementView()
        {
            InitializeComponent();
            // This needs the tab control that InitializeComponent creates, so it must come after
            // that call.
            _vm = new SmsManagementVM(tab);
            this.DataContext = _vm;
            txtSiteName.Content = User.GetSiteCode().SiteName;
            //版本号
            txtVersion.Content = GetClientVersions();
        }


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
            // The menu titled "营销" only toggles; every other menu also opens a tab named after its
            // text.
            if (!_menu.Text.Equals("营销"))
            {
                _vm.ExecAddTabItem(_menu.Text);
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
            // The path is relative to the working directory. Only the first add element is read,
            // and its value is returned only when its key is "versions"; otherwise the result is
            // empty.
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
