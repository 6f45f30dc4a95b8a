// 补写：首次提交缺少 App 类，按调用方写出：Login、SetLink 载入后调 App.splashScreen.LoadComplete()（启动画面在自己的线程里
// 显示，AnimatedSplashScreenWindow.LoadComplete 结束那个线程的调度）；OTAAssistantView 把订单捕获的 ServiceHost 存在
// App.OrderCaptureHost；ClearSessionThread 查会话是否过期；推送消息的 SocketClient 连 WebService.properties 里的服务端。
// 先以 UserConnect.IsPmsLogin()（Login 构造时本就要调）试服务端：连得上就先做版本检查（041 UpdateConnect.Update：服务端版本、
// 升级包，客户端与服务端版本不一致时提示后退出；它发的 "CloseSplashScreen"/"OpenSplashScreen" 在这里收下，藏起、再显示启动画面），
// 再登录；连不上就先设置服务端地址（SetLink）。前台状态栏把"标记为已处理"的消息发给 App（MessageEx.SendMessage<NotificationMsg, App>），
// 这里收下，经推送连接告诉服务端（041 Msg2Server.HandleMsg）。
using System;
using System.ServiceModel;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Common;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Main.ClearSession;
using MELREVIO.Client.Main.ExView;
using MELREVIO.Client.Main.View;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using Model.UserModels;
using SocketBase;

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

        /// <summary>
        /// Created with the App instance. It is started only when the server is reachable and is
        /// ended in OnExit.
        /// </summary>
        private readonly ClearSessionThread _clearSessionThread = new ClearSessionThread();

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // log4net is configured from the application config before any other startup step
            // runs.
            log4net.Config.XmlConfigurator.Configure();
            // This returns only after splashScreen has been assigned on the splash thread, so
            // later code and messages can rely on it.
            ShowSplashScreen();

            // Every string message goes to ToggleSplashScreen, which ignores all strings except
            // the two splash commands. It is registered before UpdateConnect.Update runs so that
            // its messages are caught.
            Messenger.Default.Register<string>(this, ToggleSplashScreen);
            // Only MARK_HANDLED notifications are forwarded. Their Content is passed to
            // Msg2Server.HandleMsg.
            Messenger.Default.Register<NotificationMessage<NotificationMsg>>(this, nm =>
            {
                if (nm.Notification == ActionString.MARK_HANDLED)
                {
                    MELREVIO.Client.Services.MsgSocket.Msg2Server.HandleMsg(nm.Content);
                }
            });

            Window first;
            // When the server is reachable, the order is: version check, push socket, session
            // thread, then Login. Otherwise only SetLink opens, and none of these start.
            if (IsServerReachable())
            {
                UpdateConnect.Update(ConfigProperties.GetWebServiceIp(), ConfigProperties.GetWebServicePort());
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
            // Signalled by the splash thread once the window exists and splashScreen is set.
            var created = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                var splash = new AnimatedSplashScreenWindow();
                splashScreen = splash;
                splash.Show();
                created.Set();
                // Runs a separate message loop so the splash keeps animating while the UI thread
                // is busy with startup calls.
                Dispatcher.Run();
            });
            // WPF windows need an STA thread. Making it a background thread means it does not keep
            // the process alive.
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            created.WaitOne();
        }

        /// <summary>
        /// 版本检查时藏起（"CloseSplashScreen"）、再显示（"OpenSplashScreen"）启动画面，以免挡住提示框
        /// </summary>
        private static void ToggleSplashScreen(string msg)
        {
            // If splashScreen isn't a Window, nothing happens. The window belongs to another
            // thread, so Hide and Show go through its own Dispatcher, and Invoke waits until they
            // finish.
            var splash = splashScreen as Window;
            if (splash == null) return;
            if (msg == "CloseSplashScreen")
            {
                splash.Dispatcher.Invoke(new Action(splash.Hide));
            }
            else if (msg == "OpenSplashScreen")
            {
                splash.Dispatcher.Invoke(new Action(splash.Show));
            }
        }

        /// <summary>
        /// 按 App.config 的终结点调一次服务端；连不上（或超时）为 false
        /// </summary>
        private static bool IsServerReachable()
        {
            // Only communication and timeout failures count as unreachable. Any other exception
            // propagates out of OnStartup.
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
