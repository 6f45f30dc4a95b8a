// 补写：首次提交缺少此类（MELREVIO.Controls.CustomControls.PageChangedEventArgs 及其委托），按调用方（012、016、018、020、021、023、027、031、042、044 各视图的 pageChanged 处理方法）写出。
// 它是分页控件 DataPage 的 PageChanged 事件参数与委托，成员取自这些处理方法（CurrentPageIndex）。
using System;
using System.Windows;

namespace MELREVIO.Controls.CustomControls
{
    /// <summary>
    /// Handlers for DataPage.PageChanged must match this signature.
    /// </summary>
    public delegate void PageChangedRouteEventHandler(object sender, PageChangedEventArgs e);

    /// <summary>
    /// 页码改变事件参数：CurrentPageIndex 为要加载的页码（从 1 开始）
    /// </summary>
    public class PageChangedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// The source becomes e.Source; DataPage passes itself. currentPageIndex is the page that
        /// DataPage has already written to PageIndex.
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
        /// WPF uses this override to call the handler through its typed delegate. The base
        /// implementation would fall back to a late-bound DynamicInvoke.
        /// </summary>
        protected override void InvokeEventHandler(Delegate genericHandler, object genericTarget)
        {
            ((PageChangedRouteEventHandler)genericHandler)(genericTarget, this);
        }
    }
}
