// 补写：首次提交缺少下线提示窗口 OfflineMessenge，按调用方（Shell 注册的“登录提示”与“重新登录”两条通知）写出。
using System.Windows;
using GalaSoft.MvvmLight.Messaging;

namespace ALMERO.Client.Main.View
{
    /// <summary>
    /// 账号在别处登录后的提示：确认后发“重新登录”，Shell 据此重启程序
    /// </summary>
    public partial class OfflineMessenge : Window
    {
        public OfflineMessenge()
        {
            InitializeComponent();
        }

        private void LoginAgain_Click(object sender, RoutedEventArgs e)
        {
            // The window closes before the message goes out, and recipients of NotificationMessage
            // match on the exact text "重新登录", so changing that text breaks the match.
            Close();
            Messenger.Default.Send(new NotificationMessage("重新登录"));
        }
    }
}
