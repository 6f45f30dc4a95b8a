// 补写：首次提交缺少分页控件（MELREVIO.Controls.CustomControls.DataPage），按调用方（012、016、020、021、023、027、031、044 的视图）写出。
// 这些视图放置它，处理 PageChanged / PageRefresh，016 读 PageIndex、PageSize，012 设 PageIndex、PageSize。
// 调用方的 XAML 不给总数：各视图模型都以 Page 属性（DataPage<T>，其 PageUtil 含 PageIndex、TotalCount、Pagesize）
// 承载当前页，所以控件默认把 TotalCount、PageIndex、PageSize 绑到 DataContext 的 Page.PageUtil；
// 调用方在 XAML 里另给值或绑定时，以调用方为准。
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Threading;

namespace MELREVIO.Controls.CustomControls
{
    /// <summary>
    /// 分页控件：由总条数与每页条数算出总页数，翻页时更新 PageIndex 并抛出 PageChanged；
    /// 同一容器内表格的列头被点击时抛出 PageRefresh（按列排序）
    /// </summary>
    public partial class DataPage : UserControl
    {
        #region 依赖属性

        /// <summary>
        /// 当前页码（从 1 开始），默认双向绑定
        /// </summary>
        public static readonly DependencyProperty PageIndexProperty = DependencyProperty.Register(
            "PageIndex", typeof(int), typeof(DataPage),
            new FrameworkPropertyMetadata(1, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnPagingChanged));

        /// <summary>
        /// The default is 1 and the property binds two-way by default, so GoToPage writes the new
        /// page back to the bound source.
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
            "PageSize", typeof(int), typeof(DataPage), new PropertyMetadata(20, OnPagingChanged));

        /// <summary>
        /// A PageSize of 0 or less makes PageCount 0 and disables every navigation button.
        /// </summary>
        public int PageSize
        {
            get { return (int)GetValue(PageSizeProperty); }
            set { SetValue(PageSizeProperty, value); }
        }

        /// <summary>
        /// 总条数
        /// </summary>
        public static readonly DependencyProperty TotalCountProperty = DependencyProperty.Register(
            "TotalCount", typeof(int), typeof(DataPage), new PropertyMetadata(0, OnPagingChanged));

        /// <summary>
        /// Changing the total, for example after a reload, recalculates PageCount and the page text
        /// immediately.
        /// </summary>
        public int TotalCount
        {
            get { return (int)GetValue(TotalCountProperty); }
            set { SetValue(TotalCountProperty, value); }
        }

        /// <summary>
        /// The key stays private, so only UpdatePager can set PageCount.
        /// </summary>
        private static readonly DependencyPropertyKey PageCountPropertyKey = DependencyProperty.RegisterReadOnly(
            "PageCount", typeof(int), typeof(DataPage), new PropertyMetadata(0));

        /// <summary>
        /// 总页数（由 TotalCount、PageSize 算出，只读）
        /// </summary>
        public static readonly DependencyProperty PageCountProperty = PageCountPropertyKey.DependencyProperty;

        public int PageCount
        {
            get { return (int)GetValue(PageCountProperty); }
        }

        #endregion

        #region 路由事件

        /// <summary>
        /// 翻页事件
        /// </summary>
        public static readonly RoutedEvent PageChangedEvent = EventManager.RegisterRoutedEvent(
            "PageChanged", RoutingStrategy.Bubble, typeof(PageChangedRouteEventHandler), typeof(DataPage));

        /// <summary>
        /// The event bubbles, so a handler can sit on the DataPage or on any ancestor of it.
        /// </summary>
        public event PageChangedRouteEventHandler PageChanged
        {
            add { AddHandler(PageChangedEvent, value); }
            remove { RemoveHandler(PageChangedEvent, value); }
        }

        /// <summary>
        /// 按列排序事件
        /// </summary>
        public static readonly RoutedEvent PageRefreshEvent = EventManager.RegisterRoutedEvent(
            "PageRefresh", RoutingStrategy.Bubble, typeof(PageRefreshRouteEventHandler), typeof(DataPage));

        public event PageRefreshRouteEventHandler PageRefresh
        {
            add { AddHandler(PageRefreshEvent, value); }
            remove { RemoveHandler(PageRefreshEvent, value); }
        }

        #endregion

        /// <summary>
        /// Remembers the element the Click handler was added to, so the handler is removed from
        /// that same element even if Parent has changed since.
        /// </summary>
        private UIElement _hookedParent;
        /// <summary>
        /// Together with _sortId, keeps the last sorted column and its direction between header
        /// clicks.
        /// </summary>
        private string _sortName;
        private int _sortId;

        public DataPage()
        {
            InitializeComponent();
            // These defaults resolve against the inherited DataContext. TotalCount and PageSize
            // are one-way because the control never writes them; PageIndex uses its two-way
            // default. A value or binding the caller sets in XAML replaces these defaults.
            SetBinding(TotalCountProperty, new Binding("Page.PageUtil.TotalCount") { Mode = BindingMode.OneWay });
            SetBinding(PageSizeProperty, new Binding("Page.PageUtil.Pagesize") { Mode = BindingMode.OneWay });
            SetBinding(PageIndexProperty, new Binding("Page.PageUtil.PageIndex"));
            // The parent is hooked in Loaded because Parent is not yet known while the constructor
            // runs.
            Loaded += DataPage_Loaded;
            Unloaded += DataPage_Unloaded;
            // Runs once so PageCount and the buttons reflect the defaults before any binding
            // supplies values.
            UpdatePager();
        }

        #region 翻页

        /// <summary>
        /// A change to any of the three inputs triggers a full recalculation.
        /// </summary>
        private static void OnPagingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DataPage)d).UpdatePager();
        }

        /// <summary>
        /// 总页数向上取整：45 条每页 20 条为 3 页，0 条为 0 页
        /// </summary>
        private void UpdatePager()
        {
            int size = PageSize;
            // Example: 40 rows at 20 per page gives 2 remainder 0, so 2 pages; 41 rows gives 2
            // remainder 1, so 3 pages.
            int count = size > 0 ? (TotalCount / size) + (TotalCount % size == 0 ? 0 : 1) : 0;
            SetValue(PageCountPropertyKey, count);

            // A property can change before the named elements are connected. In that case only
            // PageCount is updated.
            if (TxtInfo == null) return;
            // With no pages the text shows page 0, not the stored PageIndex (default 1), giving "第
            // 0 / 0 页  共 0 条".
            TxtInfo.Text = string.Format("第 {0} / {1} 页  共 {2} 条", count == 0 ? 0 : PageIndex, count, TotalCount);
            // Example: on page 1 of 3, First and Prev are off and Next and Last are on. With 0
            // pages all four are off, because PageIndex is at least 1 and never below 0.
            BtnFirst.IsEnabled = BtnPrev.IsEnabled = PageIndex > 1;
            BtnNext.IsEnabled = BtnLast.IsEnabled = PageIndex < count;
        }

        /// <summary>
        /// 转到指定页：页码越界或未变时不做任何事，否则更新 PageIndex 后抛出 PageChanged
        /// </summary>
        private void GoToPage(int pageIndex)
        {
            // This also absorbs Last when PageCount is 0, since GoToPage(0) returns at once.
            // PageChanged is raised only from the buttons, never when PageIndex changes through a
            // binding.
            if (pageIndex < 1 || pageIndex > PageCount || pageIndex == PageIndex) return;
            // Writes the page before raising the event, so handlers can read either PageIndex or
            // e.CurrentPageIndex.
            SetCurrentValue(PageIndexProperty, pageIndex);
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
            GoToPage(PageCount);
        }

        #endregion

        #region 按列排序

        /// <summary>
        /// 监听父容器内的列头点击（列头是按钮，Click 冒泡到父容器）
        /// </summary>
        private void DataPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire more than once, for example after the control is re-parented.
            // Unhooking first prevents a second handler.
            UnhookParent();
            // Only the direct parent is watched, so the control only sees column headers inside
            // that same container.
            _hookedParent = Parent as UIElement;
            if (_hookedParent != null)
            {
                // Passing true also delivers clicks that an inner element has already marked as
                // handled.
                _hookedParent.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(Parent_Click), true);
            }
        }

        private void DataPage_Unloaded(object sender, RoutedEventArgs e)
        {
            UnhookParent();
        }

        private void UnhookParent()
        {
            if (_hookedParent != null)
            {
                // A new delegate for the same instance method matches the one added, so removal
                // works.
                _hookedParent.RemoveHandler(ButtonBase.ClickEvent, new RoutedEventHandler(Parent_Click));
                _hookedParent = null;
            }
        }

        /// <summary>
        /// 同一列再点一次换向，换列时从升序开始。事件放到调度队列，
        /// 在表格自己的排序之后抛出，处理方替换的数据源不会再被表格重排。
        /// </summary>
        private void Parent_Click(object sender, RoutedEventArgs e)
        {
            // Clicks on any button that is not a column header stop here.
            var header = e.OriginalSource as DataGridColumnHeader;
            // Columns that cannot sort, or that have no SortMemberPath, raise nothing.
            if (header == null || header.Column == null || !header.Column.CanUserSort) return;
            string sortName = header.Column.SortMemberPath;
            if (string.IsNullOrEmpty(sortName)) return;

            // Example: the first click on column A gives 0 (ascending), the second gives 1, the
            // third gives 0 again. A click on column B then starts at 0.
            _sortId = (sortName == _sortName && _sortId == 0) ? 1 : 0;
            _sortName = sortName;
            // Copies into locals so the queued raise uses this click's values even if a later
            // click changes the fields first.
            int sortId = _sortId;
            Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                RaiseEvent(new PageRefreshEventArgs(PageRefreshEvent, this, sortId, sortName))));
        }

        #endregion
    }
}
