// 补写：首次提交缺少 App 类，按调用方写出：Login、SetLink 载入后调 App.splashScreen.LoadComplete()（启动画面在自己的线程里
// 显示，AnimatedSplashScreenWindow.LoadComplete 结束那个线程的调度）；OTAAssistantView 把订单捕获的 ServiceHost 存在
// App.OrderCaptureHost；ClearSessionThread 查会话是否过期；推送消息的 SocketClient 连 WebService.properties 里的服务端。
// 先以 UserConnect.IsPmsLogin()（Login 构造时本就要调）试服务端：连得上就登录，连不上就先设置服务端地址（SetLink）。
// 原程序启动时还做了什么（自动更新等）无从得知。
using System;
using System.ServiceModel;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Common;
using MELREVIO.Client.Main.ClearSession;
using MELREVIO.Client.Main.ExView;
using MELREVIO.Client.Main.View;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using Model.UserModels;

namespace MELREVIO.Client.Main
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// 启动画面：登录或连接设置窗口载入后关掉
        /// </summary>
        public static ISplashScreen splashScreen;

        /// <summary>
        /// OTA 订单捕获的本机服务（OTA助手里开关）
        /// </summary>
        public static ServiceHost OrderCaptureHost;

        private readonly ClearSessionThread _clearSessionThread = new ClearSessionThread();

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            log4net.Config.XmlConfigurator.Configure();
            ShowSplashScreen();

            Window first;
            if (IsServerReachable())
            {
                MELREVIO.Client.Services.MsgSocket.SocketClient.ConnectServer(ConfigProperties.GetWebServiceIp(), ConfigProperties.GetWebServiceTcpPort());
                _clearSessionThread.ExecuteThreadStart();
                first = new Login(new THUser());
            }
            else
            {
                first = new SetLink(new AccountsOrder());
            }
            first.Show();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // 会话线程是前台线程，不停掉进程就不退出
            _clearSessionThread.ExecuteThreadEnd();
            base.OnExit(e);
        }

        private static void ShowSplashScreen()
        {
            var created = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                var splash = new AnimatedSplashScreenWindow();
                splashScreen = splash;
                splash.Show();
                created.Set();
                Dispatcher.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            created.WaitOne();
        }

        /// <summary>
        /// 按 App.config 的终结点调一次服务端；连不上（或超时）为 false
        /// </summary>
        private static bool IsServerReachable()
        {
            try
            {
                UserConnect.IsPmsLogin();
                return true;
            }
            catch (CommunicationException)
            {
                return false;
            }
            catch (TimeoutException)
            {
                return false;
            }
        }
    }
}
