// 补写：首次提交缺少分页事件的参数类（Common.Control.PageChangedEventArgs、PageChangingEventArgs），按调用方（各视图的 PageChanged 处理方法）写出。
// 首次提交的 PageChangedEventArgs.cs 只留下委托 PageChangedRouteEventHandler / PageChangingRouteEventHandler。
// 处理方法读 e.CurrentPageIndex（要加载的页码，从 1 开始）；PageChangingEventArgs 只有委托用到，没有调用方读它的成员。
using System;
using System.Windows;

namespace Common.Control
{
    /// <summary>
    /// 页码改变事件参数
    /// </summary>
    public class PageChangedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// CurrentPageIndex is set only here and has a private setter, so handlers cannot change
        /// it.
        /// </summary>
        public PageChangedEventArgs(RoutedEvent routedEvent, object source, int currentPageIndex)
            : base(routedEvent, source)
        {
            CurrentPageIndex = currentPageIndex;
        }

        /// <summary>
        /// 当前页码
        /// </summary>
        public int CurrentPageIndex { get; private set; }

        /// <summary>
        /// Calls the typed delegate directly instead of WPF's default reflective invoke. The
        /// registered handler type must be PageChangedRouteEventHandler, or this cast throws
        /// InvalidCastException.
        /// </summary>
        protected override void InvokeEventHandler(Delegate genericHandler, object genericTarget)
        {
            ((PageChangedRouteEventHandler)genericHandler)(genericTarget, this);
        }
    }

    /// <summary>
    /// 页码将要改变事件参数
    /// </summary>
    public class PageChangingEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Carries nothing beyond the routed event and source.
        /// </summary>
        public PageChangingEventArgs(RoutedEvent routedEvent, object source)
            : base(routedEvent, source)
        {
        }

        /// <summary>
        /// Same direct typed invoke; the handler must be a PageChangingRouteEventHandler.
        /// </summary>
        protected override void InvokeEventHandler(Delegate genericHandler, object genericTarget)
        {
            ((PageChangingRouteEventHandler)genericHandler)(genericTarget, this);
        }
    }
}
