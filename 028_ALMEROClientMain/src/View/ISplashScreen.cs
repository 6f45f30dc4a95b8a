using System.Windows;

namespace ALMERO.Client.Main.View
{
    /// <summary>
    /// 启动画面接口
    /// </summary>
    public interface ISplashScreen
    {
        /// <summary>
        /// 添加消息
        /// </summary>
        /// <param name="message"></param>
        void AddMessage(string message);
        /// <summary>
        /// 加载完成
        /// </summary>
        void LoadComplete();
    }
}
