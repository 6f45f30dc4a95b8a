// 补写：首次提交缺少此类（MELREVIO.Controls.CustomControls.PageRefreshEventArgs 及其委托），按调用方（018、020、023、027 各视图的 pageRefresh 处理方法）写出。
// 它是分页控件 DataPage 的 PageRefresh（按列排序）事件参数与委托，成员取自这些处理方法（SortId、TypeName）。
using System;
using System.Windows;

namespace MELREVIO.Controls.CustomControls
{
    public delegate void PageRefreshRouteEventHandler(object sender, PageRefreshEventArgs e);

    /// <summary>
    /// 按列排序事件参数：TypeName 为排序列绑定的属性名，SortId 为 1 时降序，否则升序
    /// （调用方以 SortId == 1 向 OrderBy 传入 desc = true）
    /// </summary>
    public class PageRefreshEventArgs : RoutedEventArgs
    {
        public PageRefreshEventArgs(RoutedEvent routedEvent, object source, int sortId, string typeName)
            : base(routedEvent, source)
        {
            SortId = sortId;
            TypeName = typeName;
        }

        /// <summary>
        /// 排序方式：1 降序，0 升序
        /// </summary>
        public int SortId { get; private set; }

        /// <summary>
        /// 排序的属性名
        /// </summary>
        public string TypeName { get; private set; }

        protected override void InvokeEventHandler(Delegate genericHandler, object genericTarget)
        {
            ((PageRefreshRouteEventHandler)genericHandler)(genericTarget, this);
        }
    }
}
