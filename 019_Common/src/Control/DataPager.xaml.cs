// 补写：首次提交缺少分页控件（Common.Control.DataPager），按调用方（本部件与 003、006、007、039、046、051 等模块的视图）写出。
// 这些视图以 clr-namespace:Common.Control 放置它，处理 PageChanged（读 e.CurrentPageIndex），代码里读写 PageIndex、读 PageSize。
// 调用方的 XAML 不给总数：各视图模型以 Page 属性（Model.Common.DataPage<T>，
// 其 PageUtil 含 PageIndex、TotalCount、Pagesize）承载当前页，所以控件默认把 TotalCount、PageSize、PageIndex
// 绑到 DataContext 的 Page.PageUtil；调用方另给值时以调用方为准。
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Common.Control
{
    /// <summary>
    /// 分页控件：由总条数与每页条数算出总页数，翻页时更新 PageIndex 并抛出 PageChanged
    /// </summary>
    public partial class DataPager : UserControl
    {
        #region 依赖属性

        /// <summary>
        /// 当前页码（从 1 开始），默认双向绑定
        /// </summary>
        public static readonly DependencyProperty PageIndexProperty = DependencyProperty.Register(
            "PageIndex", typeof(int), typeof(DataPager),
            new FrameworkPropertyMetadata(Constants.PageIndex, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnPagingChanged));

        /// <summary>
        /// Two-way by default, so a page change made by GoToPage is written back to
        /// Page.PageUtil.PageIndex on the DataContext.
        /// </summary>
        public int PageIndex
        {
            get { return (int)GetValue(PageIndexProperty); }
            set { SetValue(PageIndexProperty, value); }
        }

        /// <summary>
        /// 每页条数
        /// </summary>
        public static readonly DependencyProperty PageSizeProperty = DependencyProperty.Register(
            "PageSize", typeof(int), typeof(DataPager), new PropertyMetadata(Constants.Pagesize, OnPagingChanged));

        public int PageSize
        {
            get { return (int)GetValue(PageSizeProperty); }
            set { SetValue(PageSizeProperty, value); }
        }

        /// <summary>
        /// 总条数
        /// </summary>
        public static readonly DependencyProperty TotalCountProperty = DependencyProperty.Register(
            "TotalCount", typeof(int), typeof(DataPager), new PropertyMetadata(0, OnPagingChanged));

        public int TotalCount
        {
            get { return (int)GetValue(TotalCountProperty); }
            set { SetValue(TotalCountProperty, value); }
        }

        /// <summary>
        /// 所分页的表格（003 OrderRoom 以 ElementName 给出；控件只持有它）
        /// </summary>
        public static readonly DependencyProperty DataGridProperty = DependencyProperty.Register(
            "DataGrid", typeof(DataGrid), typeof(DataPager), new PropertyMetadata(null));

        /// <summary>
        /// Only stored for callers; nothing in this control reads it.
        /// </summary>
        public DataGrid DataGrid
        {
            get { return (DataGrid)GetValue(DataGridProperty); }
            set { SetValue(DataGridProperty, value); }
        }

        /// <summary>
        /// 总页数
        /// </summary>
        public int PageCount
        {
            // Recomputed on every read and not a dependency property, so it raises no change
            // notification of its own; UpdatePager reads it whenever its inputs change.
            get { return PageCountOf(TotalCount, PageSize); }
        }

        #endregion

        #region 路由事件

        /// <summary>
        /// 翻页事件
        /// </summary>
        public static readonly RoutedEvent PageChangedEvent = EventManager.RegisterRoutedEvent(
            "PageChanged", RoutingStrategy.Bubble, typeof(PageChangedRouteEventHandler), typeof(DataPager));

        /// <summary>
        /// A bubbling routed event, so an ancestor element can handle it as well as the pager's own
        /// declaration.
        /// </summary>
        public event PageChangedRouteEventHandler PageChanged
        {
            add { AddHandler(PageChangedEvent, value); }
            remove { RemoveHandler(PageChangedEvent, value); }
        }

        #endregion

        /// <summary>
        /// InitializeComponent runs first so the named text and buttons exist before the bindings
        /// trigger UpdatePager. A binding set here is replaced by any local value or binding the
        /// caller gives in XAML.
        /// </summary>
        public DataPager()
        {
            InitializeComponent();
            SetBinding(TotalCountProperty, new Binding("Page.PageUtil.TotalCount") { Mode = BindingMode.OneWay });
            SetBinding(PageSizeProperty, new Binding("Page.PageUtil.Pagesize") { Mode = BindingMode.OneWay });
            SetBinding(PageIndexProperty, new Binding("Page.PageUtil.PageIndex"));
            UpdatePager();
        }

        /// <summary>
        /// 总页数向上取整：45 条每页 20 条为 3 页，0 条或每页条数不大于 0 时为 0 页
        /// </summary>
        public static int PageCountOf(int totalCount, int pageSize)
        {
            // Ceiling division. For example, 45 rows at 20 per page give 2 + 1 = 3 pages, and 40
            // rows give 2. Zero rows give 0, and a page size of 0 or less returns 0 without
            // dividing.
            return pageSize > 0 ? (totalCount / pageSize) + (totalCount % pageSize == 0 ? 0 : 1) : 0;
        }

        /// <summary>
        /// Any change to PageIndex, PageSize or TotalCount refreshes the text and button states.
        /// </summary>
        private static void OnPagingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DataPager)d).UpdatePager();
        }

        private void UpdatePager()
        {
            // Returns early while the named elements do not exist yet, so a property change during
            // construction does nothing.
            if (TxtInfo == null) return;
            int count = PageCount;
            // For example, 45 rows, size 20 and page 2 show "第 2 / 3 页  共 45 条". With 0 pages, the
            // page number is shown as 0.
            TxtInfo.Text = string.Format("第 {0} / {1} 页  共 {2} 条", count == 0 ? 0 : PageIndex, count, TotalCount);
            // On page 1 of 3, First and Prev are disabled and Next and Last are enabled. With 0
            // pages and PageIndex 1, all four are disabled.
            BtnFirst.IsEnabled = BtnPrev.IsEnabled = PageIndex > 1;
            BtnNext.IsEnabled = BtnLast.IsEnabled = PageIndex < count;
        }

        /// <summary>
        /// 转到指定页：页码越界或未变时不做任何事，否则更新 PageIndex 后抛出 PageChanged
        /// </summary>
        private void GoToPage(int pageIndex)
        {
            // A target below 1, above PageCount or equal to the current page is ignored, so
            // repeated clicks at an edge raise no event.
            if (pageIndex < 1 || pageIndex > PageCount || pageIndex == PageIndex) return;
            // SetCurrentValue changes the value without replacing the PageIndex binding, so the
            // new index still flows back to the DataContext.
            SetCurrentValue(PageIndexProperty, pageIndex);
            // The event is raised after PageIndex is updated, so handlers see the same number in
            // PageIndex and e.CurrentPageIndex.
            RaiseEvent(new PageChangedEventArgs(PageChangedEvent, this, pageIndex));
        }

        private void BtnFirst_Click(object sender, RoutedEventArgs e)
        {
            GoToPage(1);
        }

        private void BtnPrev_Click(object sender, RoutedEventArgs e)
        {
            GoToPage(PageIndex - 1);
        }

        private void BtnNext_Click(object sender, RoutedEventArgs e)
        {
            GoToPage(PageIndex + 1);
        }

        private void BtnLast_Click(object sender, RoutedEventArgs e)
        {
            // Goes to PageCount; with 0 pages the guard in GoToPage drops it.
            GoToPage(PageCount);
        }
    }
}
