/*
 * Selector that appends chosen items from a filtered source to a bindable SelectedItems list, and
 * raises an event after each add, clear and remove. Template parts named __Part_AddButton and
 * __Part_ClearButton are wired in OnApplyTemplate, while removal comes through RemoveCommand,
 * which an item template can bind with the item as its parameter. An optional expression-tree
 * filter, compiled when its property changes, decides which source items are added given those
 * already selected. Each operation changes SelectedItems first and raises its event afterwards.
 */
using System;
using System.Collections;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;

namespace MELREVIO.Controls.CustomControls
{
    public class MultiSelector : SelectorBase
    {
        public class AddEventArgs : EventArgs
        {
            public AddEventArgs(IEnumerable filteredSource, IEnumerable selectedItems)
            {
                FilteredSource = filteredSource;
                SelectedItems = selectedItems;
            }

            public IEnumerable FilteredSource
            {
                get;
                private set;
            }

            public IEnumerable SelectedItems
            {
                get;
                private set;
            }
        }

        public class ClearEventArgs : EventArgs
        {
            public ClearEventArgs(IEnumerable items)
            {
                Items = items;
            }

            public IEnumerable Items
            {
                get;
                private set;
            }
        }

        public class RemoveEventArgs : EventArgs
        {
            public RemoveEventArgs(object item)
            {
                Item = item;
            }

            public object Item
            {
                get;
                private set;
            }
        }

        /// <summary>
        /// Filter signature: receives the candidate items and the current selection and returns the
        /// items to add.
        /// </summary>
        public delegate IEnumerable AddItemsFilter(IEnumerable tobeFiltered, IEnumerable existed);

        public event EventHandler<AddEventArgs> AddButtonClick;
        public event EventHandler<ClearEventArgs> ClearButtonClick;
        public event EventHandler<RemoveEventArgs> RemoveButtonClick;

        /// <summary>
        /// Held as an expression tree; each change compiles it into the delegate cached in
        /// _addItemsFilter, so clicks do not recompile it.
        /// </summary>
        public static readonly DependencyProperty AddItemsFilterActionProperty =
            DependencyProperty.Register("AddItemsFilterAction", typeof (Expression<AddItemsFilter>),
                typeof (MultiSelector), new PropertyMetadata(null,OnAddItemsFilterActionChanged));

        private AddItemsFilter _addItemsFilter;

        /// <summary>
        /// Created on the first read of RemoveCommand and reused afterwards.
        /// </summary>
        private RelayCommand<object> _removeCommand;

        private Button _addButton;
        private Button _clearButton;

        private static void OnAddItemsFilterActionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as MultiSelector)._addItemsFilter = (d as MultiSelector).AddItemsFilterAction.Compile();
        }

        public Expression<AddItemsFilter> AddItemsFilterAction
        {
            get
            {
                return (Expression<AddItemsFilter>) GetValue(AddItemsFilterActionProperty);
            }
            set
            {
                SetValue(AddItemsFilterActionProperty, value);
            }
        }

        public static readonly DependencyProperty SelectedItemsProperty =
            DependencyProperty.Register("SelectedItems", typeof (IList),
                typeof (MultiSelector), new PropertyMetadata(null));

        public IList SelectedItems
        {
            get { return (IList) GetValue(SelectedItemsProperty); }
            set { SetValue(SelectedItemsProperty, value); }
        }

        /// <summary>
        /// Runs RemoveButtonClickedInternal with the command parameter as the item to remove.
        /// </summary>
        public ICommand RemoveCommand
        {
            get { return _removeCommand ?? (_removeCommand = new RelayCommand<object>(RemoveButtonClickedInternal)); }
        }

        /// <summary>
        /// Virtual, so a subclass can override how the add event is raised; the arguments are
        /// wrapped in AddEventArgs.
        /// </summary>
        protected virtual void OnAddButtonClicked(IEnumerable left, IEnumerable right)
        {
            AddButtonClick.Invoke(x =>
            {
                x(this, new AddEventArgs(left, right));
            });
        }

        protected virtual void OnClearButtonClicked(IList items)
        {
            ClearButtonClick.Invoke(x =>
            {
                x(this, new ClearEventArgs(items));
            });
        }

        protected virtual void OnRemoveButtonClicked(object item)
        {
            RemoveButtonClick.Invoke(x =>
            {
                x(this, new RemoveEventArgs(item));
            });
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Old template parts are unhooked before the lookup, so re-applying a template leaves
            // no handler on a discarded button and none attached twice to the same button.
            if (_addButton != null)
            {
                _addButton.Click -= _addButton_Click;
            }

            // A template without this part is tolerated: the cast yields null and no handler is
            // attached.
            _addButton = GetTemplateChild("__Part_AddButton") as Button;
            if (_addButton != null)
            {
                _addButton.Click += _addButton_Click;
            }

            if (_clearButton != null)
            {
                _clearButton.Click -= _clearButton_Click;
            }

            _clearButton = GetTemplateChild("__Part_ClearButton") as Button;
            if (_clearButton != null)
            {
                _clearButton.Click += _clearButton_Click;
            }
        }

        void _clearButton_Click(object sender, RoutedEventArgs e)
        {
            ClearButtonClickedInternal();
        }

        void _addButton_Click(object sender, RoutedEventArgs e)
        {
            AddButtonClickedInternal();
        }

        private void AddButtonClickedInternal()
        {
            if (FilteredSource != null)
            {
                // The compiled filter gets the filtered source and the current selection, and
                // whatever Value returns is appended item by item. Example: source {A,B,C},
                // selection {A} and a filter that drops already-selected items append B and C.
                var result = _addItemsFilter.Value(x => x(FilteredSource, SelectedItems),
                    FilteredSource);

                // A null selection is replaced with a new ObservableCollection<object> before
                // appending, which also replaces the dependency property value.
                if (SelectedItems == null)
                {
                    SelectedItems = new System.Collections.ObjectModel.ObservableCollection<object>();
                }

                foreach (var item in result)
                {
                    SelectedItems.Add(item);
                }
            }

            // Raised only after the items have been appended.
            OnAddButtonClicked(null, null);
        }

        private void ClearButtonClickedInternal()
        {
            //使得OnClearButtonClicked传递出来的参数不会因为后面对SelectedItems的清楚而变空.
            //先复制SelectedItems, 再清空原集合
            var existedItems = SelectedItems.Value(x => x.Copy(), null);

            SelectedItems.Invoke(x => x.Clear());
            OnClearButtonClicked(existedItems);
        }

        private void RemoveButtonClickedInternal(object parameter)
        {
            // The parameter is removed from SelectedItems before RemoveButtonClick is raised with
            // the same object, so handlers see the updated list.
            SelectedItems.Remove(parameter);

            OnRemoveButtonClicked(parameter);
        }
    }
}
