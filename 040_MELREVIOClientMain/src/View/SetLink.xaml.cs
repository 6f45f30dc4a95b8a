/*
 * Connection setup window for an accounts order. It checks that the server IP, TCP port and data
 * port fields are filled and closes only when SetLinkVm.Link reports success. Closing it by any
 * path also closes the application's main window.
 */
using System.Windows;
using MELREVIO.Client.Main.ViewModel;
using Telerik.Windows.Controls;

namespace MELREVIO.Client.Main.View
{
    /// <summary>
    /// SetLink.xaml 的交互逻辑
    /// </summary>
    public partial class SetLink
    {
        private  SetLinkVm _vm;
        private bool _lock;
        public SetLink(Model.UserModels.AccountsOrder aoOrder)
        {
            InitializeComponent();
            if (Application.Current.MainWindow != null)
            {
                Owner = Application.Current.MainWindow as System.Windows.Controls.ContentControl;
            }
            _vm=new SetLinkVm(aoOrder);
            DataContext = _vm;
        }

        private void SetLink_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Once loaded, the splash screen is dismissed and this window's parent window is made
            // to appear in the taskbar.
            App.splashScreen.LoadComplete();
            this.ParentOfType<Window>().ShowInTaskbar = true;
        }
        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // The fields are checked in order and only the first empty one is reported through
            // ErrorTip.
            if (string.IsNullOrEmpty(RadIp.Text))
            {
                _vm.ErrorTip = "服务端Ip不能为空！";
                return; 
            }
            if (string.IsNullOrEmpty(TcpPort.Text))
            {
                _vm.ErrorTip = "Tcp交互端口不能为空";
                return;
            }
            if (string.IsNullOrEmpty(RadPort.Text))
            {
                _vm.ErrorTip = "数据通信端口不能为空";
                return;
            }
            if (string.IsNullOrEmpty(RadPort.Text))
            {

                RadPort.Text = Common.ConfigProperties.GetWebServicePort();
            }

            // A false result from Link leaves the window open, so the user can correct the values
            // and try again.
            if (_vm.Link())
            {
                Close();
            }
        }
        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void SetLink_OnClosed(object sender, WindowClosedEventArgs e)
        {
            // Runs after every close, including the one after a successful Link, and shuts the
            // main window whenever one exists.
            if (Application.Current.MainWindow != null) 
            Application.Current.MainWindow.Close();
        }
    }
}
