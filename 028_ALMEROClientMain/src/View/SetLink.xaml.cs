/*
 * Collects the server connection settings. OK checks, in order, that the IP, TCP port and data
 * port fields are filled, then calls SetLinkVm.Link and closes the window only when it returns
 * true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ALMERO.Client.Main.ViewModel;
using ALMERO.Common.Config;
using MahApps.Metro.Controls;
using MELREVIO.Controls.NotificationShowMessage;
using Constants = ALMERO.Common.Constants;

namespace ALMERO.Client.Main.View
{
    /// <summary>
    /// SetLink.xaml 的交互逻辑
    /// </summary>
    public partial class SetLink: MetroWindow
    {
        private SetLinkVm _vm;
        public SetLink()
        {
            this.InitializeComponent();
            _vm = new SetLinkVm();
            //在代码后台中为UserControl设置其DataContext为ViewModel  
            this.DataContext = _vm;
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnClose_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 按钮ok
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOk_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Only emptiness is checked here; the first empty field sets ErrorTip and stops the
            // handler.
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
            if (_vm.Link())
            {
                    this.Close();
            }
        }

        private void SetLink_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Ends the splash screen once this window has loaded.
            App.splashScreen.LoadComplete();
        }

        /// <summary>
        /// Closing this window also closes whatever window is the application's main window at that
        /// moment, if one is set.
        /// </summary>
        private void SetLink_OnClosed(object sender, EventArgs e)
        {
            if (Application.Current.MainWindow != null)
                Application.Current.MainWindow.Close();
        }
    }
}
