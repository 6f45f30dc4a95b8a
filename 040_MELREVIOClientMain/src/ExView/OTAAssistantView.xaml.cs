/*
 * Window that starts and stops the WCF ServiceHost for OrderCaptureClientService. The host is
 * shared through App.OrderCaptureHost, so it outlives this window. The constructor sets the toggle
 * button's label from the host's current state. Each click either opens a fresh host or closes the
 * open one.
 */
using MELREVIO.Client.Services;
using MELREVIO.Client.Services.OrderCaptureClientService.Imp;
using MELREVIO.Shared.Utils;
using log4net;
using System;
using System.ServiceModel;
using System.Windows;
using Telerik.Windows.Controls;

namespace MELREVIO.Client.Main.ExView {
    /// <summary>
    /// OTAAssistantView.xaml 的交互逻辑
    /// </summary>
    public partial class OTAAssistantView : RadWindow {
        /// <summary>
        /// Mirrors App.OrderCaptureHost; both are replaced together whenever a new host is created.
        /// </summary>
        private ServiceHost _host;

        public OTAAssistantView() {
            this.InitializeComponent();
            this.Owner = App.Current.MainWindow;

            _host = App.OrderCaptureHost;
            if (_host != null) {
                // Any state other than Closed or Opened (such as Faulted) leaves the label as set
                // in XAML.
                if (_host.State == CommunicationState.Closed) {
                    btn_state.Content = "开启";
                }
                if (_host.State == CommunicationState.Opened) {
                    btn_state.Content = "关闭";
                }
            } else {
                btn_state.Content = "开启";
            }
        }

        private void Handle_Click(object sender, RoutedEventArgs e) {
            RadButton sender2 = (sender as RadButton);
            try {
                // A closed or faulted ServiceHost cannot be reopened, so every state but Opened
                // creates a new host.
                if (_host == null || _host.State != CommunicationState.Opened) {
                    //开启服务监听
                    App.OrderCaptureHost = new ServiceHost(typeof(OrderCaptureClientService));
                    _host = App.OrderCaptureHost;
                    foreach (var endpoint in _host.Description.Endpoints) {
                        // Behaviors are added to each endpoint before Open, while the description
                        // can still be changed.
                        endpoint.Behaviors.Add(new ServiceHostBehavior());
                    }
                    _host.Open();
                    sender2.Content = "关闭";
                } else if (_host.State == CommunicationState.Opened) {
                    //关闭服务监听
                    _host.Close();
                    sender2.Content = "开启";
                }
            } catch (Exception) {
                // A host left Faulted by a failed open gets a message box. Any other exception is
                // rethrown with its stack intact.
                if(_host!=null&&_host.State==CommunicationState.Faulted)
                {
                    MessageBox.Show("服务开启失败");
                }
                else
                {
                    throw;
                }
              
            }
        }
    }
}
