/*
 * Extends MultiSelector with a boolean toggle and a compiled source filter that takes the item
 * source, the search text and the toggle. Changing the toggle or the filter expression re-runs the
 * base class's FilterSourceItems. The OnFilterSourceItems override then supplies the filtered
 * items from the compiled delegate.
 */
using System;
using System.Collections;
using System.Linq.Expressions;
using System.Windows;

namespace MELREVIO.Controls.CustomControls
{
    public class MultiSelectorWithToggle : MultiSelector
    {
        public delegate IEnumerable SourceFilter(IEnumerable src, string txt, bool toggleState);

        /// <summary>
        /// Its change callback is OnItemSourceChanged, so flipping the toggle refilters at once.
        /// </summary>
        public static readonly DependencyProperty ToggleStateProperty =
            DependencyProperty.Register("ToggleState", typeof (bool),
                typeof (MultiSelectorWithToggle), new PropertyMetadata(false, OnItemSourceChanged));

        public static readonly DependencyProperty SourceFilterActionProperty =
            DependencyProperty.Register("SourceFilterAction",
                typeof (Expression<SourceFilter>), typeof (MultiSelectorWithToggle),
                new PropertyMetadata(null, OnSourceFilterActionChanged));

        private SourceFilter _sourceFilterAction;

        /// <summary>
        /// Compiles before refiltering, so FilterSourceItems already uses the new delegate.
        /// </summary>
        private static void OnSourceFilterActionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as MultiSelectorWithToggle)._sourceFilterAction = (d as MultiSelectorWithToggle).SourceFilterAction.Compile();
            (d as MultiSelectorWithToggle).FilterSourceItems();
        }

        private static void OnItemSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as MultiSelectorWithToggle).FilterSourceItems();
        }

        public bool ToggleState
        {
            get { return (bool) GetValue(ToggleStateProperty); }
            set { SetValue(ToggleStateProperty, value); }
        }

        public Expression<SourceFilter> SourceFilterAction
        {
            get
            {
                return (Expression<SourceFilter>) GetValue(SourceFilterActionProperty);
            }
            set
            {
                SetValue(SourceFilterActionProperty, value);
            }
        }

        protected override IEnumerable OnFilterSourceItems()
        {
            // Example: with search text "ab" and the toggle on, the delegate receives
            // (ItemsSource, "ab", true); ItemsSource is also handed to Value alongside the call.
            return _sourceFilterAction.Value(x => x(ItemsSource, SearchBoxText, ToggleState),ItemsSource);
        }
    }
}
