// 补写：首次提交缺少此类（MELREVIO.Controls.NotificationShowMessage.NotificationShow，全项目共用的提示框入口），按调用方（ErrorWnd 与各模块）写出。
// 调用方用 ShowSuccessBox/ShowWarningBox/ShowErrorBox/ShowInformationBox，每个都只传一条消息文本；
// 这里以 WPF 的 MessageBox 显示，图标按提示类别区分。
using System.Windows;

namespace MELREVIO.Controls.NotificationShowMessage
{
    /// <summary>
    /// 提示信息
    /// </summary>
    public static class NotificationShow
    {
        /// <summary>
        /// 成功提示
        /// </summary>
        public static void ShowSuccessBox(string msg)
        {
            MessageBox.Show(msg, "成功", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// 警告提示
        /// </summary>
        public static void ShowWarningBox(string msg)
        {
            MessageBox.Show(msg, "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// 错误提示
        /// </summary>
        public static void ShowErrorBox(string msg)
        {
            MessageBox.Show(msg, "错误", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// 信息提示
        /// </summary>
        public static void ShowInformationBox(string msg)
        {
            MessageBox.Show(msg, "提示", MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }
}
