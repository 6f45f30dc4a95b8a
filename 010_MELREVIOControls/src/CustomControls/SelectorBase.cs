// 补写：首次提交缺少此类（MELREVIO.Controls.CustomControls.SelectorBase，MultiSelector 的基类），按调用方（MultiSelector、MultiSelectorWithToggle 与 021 的视图模型）写出。
// 成员取自它们所用的部分（021 的视图模型用 SelectorBase.SourceFilter 委托）。
using System.Collections;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;

namespace MELREVIO.Controls.CustomControls
{
    /// <summary>
    /// 带搜索框的选择控件基类：ItemsSource 经过滤得到 FilteredSource，供模板显示
    /// </summary>
    public class SelectorBase : Control
    {
        /// <summary>
        /// 源项过滤规则：数据源与搜索框文本，返回要显示的项
        /// </summary>
        public delegate IEnumerable SourceFilter(IEnumerable src, string txt);

        /// <summary>
        /// Replacing ItemsSource or changing SearchBoxText runs the filter again. Adding items to
        /// the same collection does not, because nothing listens to collection changes.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable),
                typeof(SelectorBase), new PropertyMetadata(null, OnFilterInputChanged));

        public static readonly DependencyProperty SearchBoxTextProperty =
            DependencyProperty.Register("SearchBoxText", typeof(string),
                typeof(SelectorBase), new PropertyMetadata(null, OnFilterInputChanged));

        /// <summary>
        /// FilterSourceItems overwrites this on every input change, so a value set from outside
        /// lasts only until the next filter run.
        /// </summary>
        public static readonly DependencyProperty FilteredSourceProperty =
            DependencyProperty.Register("FilteredSource", typeof(IEnumerable),
                typeof(SelectorBase), new PropertyMetadata(null));

        /// <summary>
        /// The rule is stored as an expression tree and compiled once per change in
        /// OnSourceFilterActionChanged, not on every filter run.
        /// </summary>
        public static readonly DependencyProperty SourceFilterActionProperty =
            DependencyProperty.Register("SourceFilterAction", typeof(Expression<SourceFilter>),
                typeof(SelectorBase), new PropertyMetadata(null, OnSourceFilterActionChanged));

        /// <summary>
        /// The compiled form of SourceFilterAction; null means no filtering.
        /// </summary>
        private SourceFilter _sourceFilterAction;

        /// <summary>
        /// Compiles the new expression, or clears the cache when it is null, then filters again so
        /// the new rule applies at once.
        /// </summary>
        private static void OnSourceFilterActionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as SelectorBase)._sourceFilterAction = (d as SelectorBase).SourceFilterAction?.Compile();
            (d as SelectorBase).FilterSourceItems();
        }

        /// <summary>
        /// 源项过滤规则（021 的单选与普通多选对话框绑定其视图模型的 SourceFilter）
        /// </summary>
        public Expression<SourceFilter> SourceFilterAction
        {
            get { return (Expression<SourceFilter>)GetValue(SourceFilterActionProperty); }
            set { SetValue(SourceFilterActionProperty, value); }
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public string SearchBoxText
        {
            get { return (string)GetValue(SearchBoxTextProperty); }
            set { SetValue(SearchBoxTextProperty, value); }
        }

        public IEnumerable FilteredSource
        {
            get { return (IEnumerable)GetValue(FilteredSourceProperty); }
            set { SetValue(FilteredSourceProperty, value); }
        }

        private static void OnFilterInputChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as SelectorBase).FilterSourceItems();
        }

        /// <summary>
        /// 重新过滤数据源
        /// </summary>
        protected void FilterSourceItems()
        {
            // Derived controls call this after changing their own filter inputs. The result comes
            // from the virtual OnFilterSourceItems, so overrides take effect.
            FilteredSource = OnFilterSourceItems();
        }

        /// <summary>
        /// 过滤规则：有 SourceFilterAction 时按它与搜索框文本过滤，否则不过滤
        /// </summary>
        protected virtual IEnumerable OnFilterSourceItems()
        {
            // Without a rule, FilteredSource is the ItemsSource object itself. With a rule, the
            // delegate receives the raw SearchBoxText, which is null until something is typed.
            return _sourceFilterAction == null ? ItemsSource : _sourceFilterAction(ItemsSource, SearchBoxText);
        }
    }
}
