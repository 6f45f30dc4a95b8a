/*
 * Page up/down pager for a ScrollViewer that is located by name elsewhere in the element tree.
 * Setting TargetElementName starts a search from this control outward through its ancestors' name
 * scopes. If the element found is not yet loaded, the search is retried once its Loaded event
 * fires. The chosen ScrollViewer is either the element itself or its first descendant
 * ScrollViewer. It gets its vertical bar hidden and its touch boundary feedback swallowed, and it
 * is handed to the nested ScrollViewerPagerModel. That model exposes Prev and Next commands that
 * page the viewer and re-check whether they can run each time the scroll position changes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Controls.WPFHelper;

namespace MELREVIO.Controls.CustomControls
{
    /// <summary>
    /// Interaction logic for ScrollViewerPager
    /// </summary>
    public partial class ScrollViewerPager
    {
        #region Dependency

        /// <summary>
        /// Holds the pager's model; the constructor gives each control its own fresh instance.
        /// </summary>
        internal static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register("ViewModel", typeof(ScrollViewerPagerModel), typeof(ScrollViewerPager),
                                        new PropertyMetadata(null));

        internal ScrollViewerPagerModel ViewModel
        {
            get { return (ScrollViewerPagerModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        /// <summary>
        /// Changing this name triggers OnTargetNameChanged. Setting the same value again raises no
        /// change, so no new search starts.
        /// </summary>
        public static readonly DependencyProperty TargetElementNameProperty =
            DependencyProperty.Register("TargetElementName", typeof(string), typeof(ScrollViewerPager),
                                        new PropertyMetadata(null, OnTargetNameChanged));

        public string TargetElementName
        {
            get { return (string)GetValue(TargetElementNameProperty); }
            set { SetValue(TargetElementNameProperty, value); }
        }

        #endregion

        #region Constructor

        public ScrollViewerPager()
        {
            InitializeComponent();
            // TargetScrollViewer reads and writes through this model, so the model must exist
            // before any target is assigned.
            ViewModel = new ScrollViewerPagerModel();
        }

        #endregion

        #region Property

        private static bool IsInDesignMode
        {
            // The designer overrides the default value of IsInDesignModeProperty, so reading the
            // default metadata reports design mode without needing an element instance.
            get { return (bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue; }
        }

        private ScrollViewer TargetScrollViewer
        {
            get { return ViewModel.TargetScrollViewer; }
            set { ViewModel.TargetScrollViewer = value; }
        }

        #endregion

        #region Funcs

        private static void OnTargetNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Skipped in the designer, so no tree search or event wiring happens there.
            if (IsInDesignMode)
                return;

            (d as ScrollViewerPager).OnTargetElementFreshed();
        }

        /// <summary>
        /// If the name is not in this element's name scope, FindName is tried on the parent, then
        /// on that parent's parent, and so on. Reaching a null parent returns null, and a blank
        /// name stops the search at once.
        /// </summary>
        private FrameworkElement SearchTargetElement(FrameworkElement host)
        {
            if (host == null)
                return null;

            if (string.IsNullOrWhiteSpace(TargetElementName))
                return null;

            object findElement = host.FindName(TargetElementName);

            if (findElement is FrameworkElement)
                return findElement as FrameworkElement;

            FrameworkElement element = VisualHelper.GetParentObject<FrameworkElement>(host);

            return SearchTargetElement(element);
        }

        private void OnTargetElementFreshed()
        {
            FrameworkElement element = SearchTargetElement(this);

            if (element == null)
                return;

            // Before loading, the target's visual children may not exist yet, so the work is
            // deferred to Element_Loaded, which runs this method again.
            if (!(element.IsLoaded))
            {
                element.Loaded += Element_Loaded;
                return;
            }

            if (element is ScrollViewer)
            {
                TargetScrollViewer = element as ScrollViewer;
            }
            else
            {
                // Becomes null when the element has no ScrollViewer below it, which leaves the
                // pager without a target.
                TargetScrollViewer = element.GetChildObjects<ScrollViewer>().FirstOrDefault();
            }

            if (TargetScrollViewer != null)
            {
                TargetScrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
                // Handling boundary feedback stops touch panning past the end of the content from
                // moving the window.
                TargetScrollViewer.ManipulationBoundaryFeedback += TargetScrollViewer_ManipulationBoundaryFeedback;
            }
        }

        private void TargetScrollViewer_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            e.Handled = true;
        }

        private void Element_Loaded(object sender, RoutedEventArgs e)
        {
            // The handler unsubscribes itself after the retry, so the deferred search runs only on
            // the first load.
            OnTargetElementFreshed();

            (sender as FrameworkElement).Loaded -= Element_Loaded;
        }

        #endregion

        #region ViewModel

        /// <summary>
        /// Holds the scroll target and the paging commands. The setter subscribes to ScrollChanged,
        /// so CanExecute is re-evaluated whenever the offset or sizes change.
        /// </summary>
        internal class ScrollViewerPagerModel : ViewModelBase
        {
            private ScrollViewer _scrollViewer;
            public ScrollViewer TargetScrollViewer
            {
                get { return _scrollViewer; }
                set
                {
                    _scrollViewer = value;
                    RaisePropertyChanged("TargetScrollViewer");

                    if (_scrollViewer != null)
                    {
                        _scrollViewer.ScrollChanged += _scrollViewer_ScrollChanged;
                    }
                }
            }

            void _scrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
            {
                // Raising both events lets bound controls re-read CanScrollUp and CanScrollDown
                // after each scroll.
                CommandPrev.RaiseCanExecuteChanged();
                CommandNext.RaiseCanExecuteChanged();
            }

            #region Commands

            private RelayCommand _commandPrev;

            public RelayCommand CommandPrev
            {
                get
                {
                    return _commandPrev ??
                           (_commandPrev = new RelayCommand(ScrollUp, CanScrollUp));
                }
            }

            private RelayCommand _commandNext;

            public RelayCommand CommandNext
            {
                get
                {
                    return _commandNext ??
                           (_commandNext = new RelayCommand(ScrollDown, CanScrollDown));
                }
            }

            private void ScrollDown()
            {
                // PageDown scrolls by one viewport height.
                _scrollViewer.Invoke(x => { x.PageDown(); });
            }

            private void ScrollUp()
            {
                _scrollViewer.Invoke(x => { x.PageUp(); });
            }

            private bool CanScrollDown()
            {
                return !IsScrollViewerAtBottom();
            }

            private bool CanScrollUp()
            {
                return !IsScrollViewerAtTop();
            }

            #endregion

            #region Helpers Methods

            private bool IsScrollViewerAtTop()
            {
                // The viewer counts as at the top only when its vertical offset is exactly zero,
                // so Prev is disabled only there.
                return _scrollViewer.Value(x => x.VerticalOffset == 0d, true);
            }

            private bool IsScrollViewerAtBottom()
            {

                // Being at the bottom requires a non-zero offset and offset plus viewport equal to
                // the extent. Example: with extent 1000, viewport 400 and offset 600 the sum is
                // 1000, so Next is disabled. At offset 0 the viewer never counts as at the bottom,
                // so Next stays enabled even when all content fits.
                return _scrollViewer.Value(x =>
                     x.VerticalOffset != 0d
                     && x.VerticalOffset + x.ViewportHeight == _scrollViewer.ExtentHeight, true);

            }
            #endregion

        }

        #endregion
    }
}
