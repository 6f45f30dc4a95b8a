// 补写：首次提交缺少 App 类，按调用方（Login、SetLink 载入后调 App.splashScreen.LoadComplete()；
// SetLinkVm 用 ConfigurationMethod 探测服务端，连接设置窗口 SetLink 载入时也关启动画面）写出。原程序启动时还做了什么无从得知。
// 服务端连得上时先做版本检查（009 UpdateConnect.Update：已下载升级包或无需升级时答空串；启动了升级程序时 u_update 为真；
// 服务端待升级答“升级服务端”，版本不一致且不能升级答“版本不一致”，即更新失败原因）：启动了升级程序或答了原因就停下程序。
using System;
using System.Configuration;
using System.Linq;
using System.ServiceModel.Configuration;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using ALMERO.Client.Main.View;
using ALMERO.Common.Config;
using ALMERO.Common.ConfigurationCommon;
using ALMERO.Services.ServiceConnect;

namespace ALMERO.Client.Main
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// 启动画面：在自己的线程里显示，登录或连接设置窗口载入后关掉
        /// </summary>
        public static ISplashScreen splashScreen;

        protected override void OnStartup(StartupEventArgs e)
        {
            var splashCreated = new ManualResetEvent(false);
            var splashThread = new Thread(() =>
            {
                var splash = new SplashScreenWindow();
                splashScreen = splash;
                splash.Show();
                splashCreated.Set();
                Dispatcher.Run();
            });
            splashThread.SetApartmentState(ApartmentState.STA);
            splashThread.IsBackground = true;
            splashThread.Start();
            splashCreated.WaitOne();

            // 连得上服务端（探测 App.config 里用户服务的地址与 WebService.properties 的 TCP 端口）就登录，否则先设置连接
            log4net.Config.XmlConfigurator.Configure();
            var client = (ClientSection)ConfigurationManager.GetSection("system.serviceModel/client");
            var userService = client.Endpoints.Cast<ChannelEndpointElement>().First(x => x.Address.ToString().Contains("MELREVIO.Server/YUserService"));
            var linked = new ConfigurationMethod().IsAccessible(userService.Address.ToString(), ConfigProperties.GetWebServiceTcpPort());
            if (linked)
            {
                var reason = UpdateConnect.Update(ConfigProperties.GetWebServiceIp(), ConfigProperties.GetWebServicePort());
                if (UpdateConnect.u_update || !string.IsNullOrEmpty(reason))
                {
                    // 升级程序（AutoUpdater）替换文件后重新启动客户端；答了原因的，提示后退出
                    splashScreen.LoadComplete();
                    if (!string.IsNullOrEmpty(reason))
                        MessageBox.Show(reason, "系统提示", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK, MessageBoxOptions.DefaultDesktopOnly);
                    Shutdown();
                    return;
                }
            }
            StartupUri = new Uri(linked ? "View/Login.xaml" : "View/SetLink.xaml", UriKind.Relative);
            base.OnStartup(e);
        }
    }
}
