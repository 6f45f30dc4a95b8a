// 补写：首次提交缺少启动画面（App.splashScreen 所指的 ISplashScreen 实现），按调用方（App、Login、SetLink）写出。
// 原画面的图样无从得知，只显示一行字。
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.Client.Main.View
{
    /// <summary>
    /// 启动画面：运行在自己的线程与 Dispatcher 上，LoadComplete 结束该线程
    /// </summary>
    public class SplashScreenWindow : Window, ISplashScreen
    {
        /// <summary>
        /// Is the window's only content. Because the window sizes itself to its content, the 40/30
        /// margins set the space around the text.
        /// </summary>
        private readonly TextBlock message = new TextBlock { Margin = new Thickness(40, 30, 40, 30), Text = "正在加载……" };

        public SplashScreenWindow()
        {
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            SizeToContent = SizeToContent.WidthAndHeight;
            Content = message;
        }

        public void AddMessage(string text)
        {
            // Invoke runs the update on the splash window's own dispatcher thread and waits for
            // it, so callers on other threads can report progress.
            Dispatcher.Invoke(() => message.Text = text);
        }

        public void LoadComplete()
        {
            // Does not call Close; it stops the message loop of the dispatcher the window runs on.
            Dispatcher.InvokeShutdown();
        }
    }
}
