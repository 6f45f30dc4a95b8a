// 补写：首次提交缺少此类（MELREVIO.Controls.CustomControls.MultiSelectorGeneral），按调用方（021 SelectCouponsDialogMultiGeneralViewModel.2.cs）写出。
// 调用方用它的 SourceFilter 委托（数据源与一组判断条件，返回要显示的项）编出 Expression<SourceFilter> 交给控件；写法照 MultiSelectorWithToggle。
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows;

namespace MELREVIO.Controls.CustomControls
{
    /// <summary>
    /// 多选控件：ItemsSource 经可替换的过滤委托与一组判断条件（Filters）过滤
    /// </summary>
    public class MultiSelectorGeneral : MultiSelector
    {
        public delegate IEnumerable SourceFilter(IEnumerable src, List<Func<object, bool>> filters);

        /// <summary>
        /// 判断条件，改变后立即重新过滤
        /// </summary>
        public static readonly DependencyProperty FiltersProperty =
            DependencyProperty.Register("Filters", typeof(List<Func<object, bool>>),
                typeof(MultiSelectorGeneral), new PropertyMetadata(null, OnFiltersChanged));

        public static readonly DependencyProperty SourceFilterActionProperty =
            DependencyProperty.Register("SourceFilterAction",
                typeof(Expression<SourceFilter>), typeof(MultiSelectorGeneral),
                new PropertyMetadata(null, OnSourceFilterActionChanged));

        private SourceFilter _sourceFilterAction;

        /// <summary>
        /// 编译过滤委托后立即重新过滤
        /// </summary>
        private static void OnSourceFilterActionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var selector = (MultiSelectorGeneral)d;
            selector._sourceFilterAction = selector.SourceFilterAction.Value(x => x.Compile());
            selector.FilterSourceItems();
        }

        private static void OnFiltersChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((MultiSelectorGeneral)d).FilterSourceItems();
        }

        public List<Func<object, bool>> Filters
        {
            get { return (List<Func<object, bool>>)GetValue(FiltersProperty); }
            set { SetValue(FiltersProperty, value); }
        }

        public Expression<SourceFilter> SourceFilterAction
        {
            get { return (Expression<SourceFilter>)GetValue(SourceFilterActionProperty); }
            set { SetValue(SourceFilterActionProperty, value); }
        }

        /// <summary>
        /// 未设过滤委托时不过滤
        /// </summary>
        protected override IEnumerable OnFilterSourceItems()
        {
            return _sourceFilterAction.Value(x => x(ItemsSource, Filters), ItemsSource);
        }
    }
}
