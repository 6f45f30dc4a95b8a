// 补写：首次提交缺少 Common.Event 的事件参数类（EventHandlerArgs、ShowEventArgs、CustomEventArgs），按调用方（CustomShowMessage 的调用处、各视图模型与视图）写出。
// EventHandlerArgs 由各处以 new EventHandlerArgs { Message = "..." } 交给 CustomShowMessage.ShowMessage；
// ShowEventArgs 由视图模型的 OnNotfityOpenWindowEvent/OnNotfityCloseWindowEvent/OnNotfityViewEvent 抛给视图，
// 视图按 DisPlayName 区分；CustomEventArgs 由 NotfityStoreManagerEvent 抛出，处理方读 DisPlayName 与 Obj。
using System;

namespace Common.Event
{
    /// <summary>
    /// 提示消息参数
    /// </summary>
    public class EventHandlerArgs : EventArgs
    {
        /// <summary>
        /// 提示内容
        /// </summary>
        public string Message { get; set; }
    }

    /// <summary>
    /// 视图模型通知视图（打开、关闭窗口，刷新）的参数
    /// </summary>
    public class ShowEventArgs : EventArgs
    {
        public ShowEventArgs(string disPlayName)
        {
            DisPlayName = disPlayName;
        }

        /// <summary>
        /// 显示名字，视图据此区分要打开或刷新的对象
        /// </summary>
        public string DisPlayName { get; set; }
    }

    /// <summary>
    /// 打开工作区的参数：DisPlayName 为工作区名，Obj 为要打开的视图模型
    /// </summary>
    public class CustomEventArgs : EventArgs
    {
        public string DisPlayName { get; set; }

        public object Obj { get; set; }
    }
}
