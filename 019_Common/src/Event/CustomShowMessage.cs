// 补写：首次提交缺少此类（Common.Event.CustomShowMessage），按调用方（各处的提示、Login、ClientInterpector、ClearSessionSchedulerJob）写出。
// 各处以 CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "..." }) 或 ShowMessage.Invoke(...)
// 弹出提示（ShowMessage 是可替换的委托，主程序可换成自己的提示方式）；登录窗口打开时
// Login 把 IsLoginOpen 置 "true"，关闭后置 "false"，ClientInterpector 以它为锁并据此只弹一次登录；
// ClearSessionSchedulerJob 在会话过期时调用 LoginHandle(用户编号)，由主程序挂上重新登录的处理。
using System;
using System.Windows;

namespace Common.Event
{
    /// <summary>
    /// 全局提示与重新登录的入口
    /// </summary>
    public static class CustomShowMessage
    {
        /// <summary>
        /// 登录窗口是否打开（"true"/"false"）
        /// </summary>
        public static string IsLoginOpen = "false";

        /// <summary>
        /// 显示提示消息；默认在界面线程上以消息框显示 Message
        /// </summary>
        public static EventHandler<EventHandlerArgs> ShowMessage = DefaultShowMessage;

        /// <summary>
        /// 会话过期后重新登录，参数为当前用户编号
        /// </summary>
        public static Action<string> LoginHandle;

        private static void DefaultShowMessage(object sender, EventHandlerArgs e)
        {
            Application app = Application.Current;
            if (app == null || e == null)
            {
                return;
            }
            app.Dispatcher.Invoke(new Action(() => MessageBox.Show(e.Message, "提示")));
        }
    }
}
