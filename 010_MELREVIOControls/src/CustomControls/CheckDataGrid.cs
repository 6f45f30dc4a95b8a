/*
 * A DataGrid that numbers its rows in the row header and keeps a checked-item collection,
 * SelectedItemsSource, in step with each item's IsChecked property, which it reads and writes by
 * reflection. The two commands are the entry points: CheckAllItemsCommand applies the select-all
 * flag to every row, and UpdateSelectAllStateCommand folds one row's toggle into the collection
 * and recomputes the three-state select-all flag. Assigning SelectedItemsSource through its
 * property raises the bubbling SelectedItemsChanged event. A binding target update empties the
 * collection again.
 */
using GalaSoft.MvvmLight.Command;
using MELREVIO.Shared;
using MELREVIO.Shared.Utils;
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Linq;
using System.Reflection;


namespace MELREVIO.Controls.CustomControls
{
    /// <summary>
    /// 带复选框表格
    /// </summary>
    public class CheckDataGrid : DataGrid
    {
        #region
        public CheckDataGrid()
        {
            // LoadingRow fires for each row as it is created or reused, so headers are refreshed
            // when rows are recycled.
            this.LoadingRow += GridLoadingRow;
            // TargetUpdated is raised only for bindings that set NotifyOnTargetUpdated; each such
            // update resets the checked state.
            this.TargetUpdated += DataTargetUpdated;
        }
        #endregion

        #region 依赖属性

        /// <summary>
        /// 当Data有选择改变时响应的路由事件
        /// </summary>
        public static readonly RoutedEvent SelectedItemsChangedEvent = EventManager.RegisterRoutedEvent(
                "SelectedItemsChanged",
                RoutingStrategy.Bubble,
                typeof(RoutedEventHandler),
                typeof(CheckDataGrid));

        /// <summary>
        /// 当Data有选择改变时触发的路由事件
        /// </summary>
        public event RoutedEventHandler SelectedItemsChanged
        {
            add { AddHandler(SelectedItemsChangedEvent, value); }
            remove { RemoveHandler(SelectedItemsChangedEvent, value); }
        }

        /// <summary>
        /// 是否是“全选”
        /// </summary>
        public static readonly DependencyProperty IsSelectAllCheckedProperty = DependencyProperty.Register(
            "IsSelectAllChecked",
            typeof(bool?),
            typeof(CheckDataGrid),
            new PropertyMetadata(false));

        /// <summary>
        /// 是否是“全选”
        /// </summary>
        public bool? IsSelectAllChecked
        {
            // Null is the partial state that UpdateSelectAllStateCom sets when some but not all
            // rows are checked; CheckAllCom casts this value to bool.
            get { return (bool?)GetValue(IsSelectAllCheckedProperty); }
            set { SetValue(IsSelectAllCheckedProperty, value); }
        }

        /// <summary>
        /// 选中记录集
        /// </summary>
        public static readonly DependencyProperty SelectedItemsSourceProperty = DependencyProperty.Register(
            "SelectedItemsSource",
            typeof(ObservableCollection<object>),
            typeof(CheckDataGrid),  new PropertyMetadata(null));

        /// <summary>
        /// 选中记录集
        /// </summary>
        public ObservableCollection<object> SelectedItemsSource
        {
            get { return (ObservableCollection<object>)GetValue(SelectedItemsSourceProperty); }
            set
            {
                SetValue(SelectedItemsSourceProperty, value);
                // The event is raised here in the CLR setter, not in a property-changed callback,
                // so a value set by SetValue or by a binding does not raise SelectedItemsChanged;
                // both command methods assign through this setter.
                OnItemsSourceChanged(this, new DependencyPropertyChangedEventArgs());
            }
        }

        /// <summary>
        /// 行号
        /// </summary>
        public static readonly DependencyProperty RowNumProperty = DependencyProperty.Register(
            "RowNum",
            typeof(int?),
            typeof(CheckDataGrid), new PropertyMetadata(0));

        /// <summary>
        /// 行号
        /// </summary>
        public int? RowNum
        {
            get { return (int?)GetValue(RowNumProperty); }
            set
            {
                SetValue(RowNumProperty, value);
            }
        }

        /// <summary>
        /// 是否启用选中勾选
        /// </summary>
        public static readonly DependencyProperty IsSelectCheckedEnabledProperty = DependencyProperty.Register(
            "IsSelectCheckedEnabled",
            typeof(bool),
            typeof(CheckDataGrid), new PropertyMetadata(false));

        /// <summary>
        /// 是否启用选中勾选
        /// </summary>
        public bool IsSelectCheckedEnabled
        {
            get { return (bool)GetValue(IsSelectCheckedEnabledProperty); }
            set { SetValue(IsSelectCheckedEnabledProperty, value); }
        }
        #endregion

        #region  列表项序号

        /// <summary>
        /// 增加行头序号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridLoadingRow(object sender, DataGridRowEventArgs e)
        {
            // GetIndex is zero-based, so the first row shows 1.
            e.Row.Header = e.Row.GetIndex() + 1;
        }
        #endregion

        #region 源改变事件
        /// <summary>
        /// 数据目标更新时初始化选中项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DataTargetUpdated(object sender, DataTransferEventArgs e)
        {
            if (SelectedItemsSource != null)
            {
                IsSelectAllChecked = false;
                // The collection is cleared in place rather than replaced, so every holder of this
                // instance sees it empty; no SelectedItemsChanged is raised here.
                SelectedItemsSource.Clear();
            }
        }

        /// <summary>
        /// 资源改变时抛出选中项变化事件
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only called from the SelectedItemsSource setter with this grid, so the event's
            // source is the grid and it bubbles up from there.
            var grid = d as UIElement;
            var args = new RoutedEventArgs(SelectedItemsChangedEvent, grid);
            grid.RaiseEvent(args);
        }

        #endregion

        /// <summary>
        /// 全选
        /// </summary>
        public RelayCommand CheckAllItemsCommand
        {
            // Each read builds a new RelayCommand around the method.
            get { return new RelayCommand(CheckAllCom); }
        }

        public void CheckAllCom()
        {
            // Without a bound collection a new one is filled, and the assignment at the end stores
            // it in the property.
            ObservableCollection<object> c = SelectedItemsSource == null ? new ObservableCollection<object>() : SelectedItemsSource;
            bool checkAll = (bool)IsSelectAllChecked;

            IEnumerator enumerator = ItemsSource.GetEnumerator();
            bool firstRow = false;
            // Starting from empty means the collection ends up holding exactly the rows checked by
            // this pass.
            c.Clear();

            while (enumerator.MoveNext())
            {
                // The first enumerated item becomes the grid's SelectedItem.
                if (!firstRow)
                {
                    this.SelectedItem = enumerator.Current;
                    firstRow = true;
                }

                // IsChecked is looked up on each item's runtime type, so items of different types
                // can share the grid as long as each has a settable bool IsChecked.
                PropertyInfo info = enumerator.Current.GetType().GetProperty("IsChecked");

                if (enumerator.Current is BusinessSourceModel)
                {
                    // A BusinessSourceModel whose IsEnabledCheck is false is forced to checked and
                    // kept in the collection whatever the flag says; e.g. with three rows, one of
                    // them such a model, unchecking all leaves that row checked and the collection
                    // holding one item.
                    if (!((BusinessSourceModel)enumerator.Current).IsEnabledCheck)
                    {
                        info.SetValue(enumerator.Current, true, null);
                        c.Add(enumerator.Current);
                    }
                    else
                    {
                        info.SetValue(enumerator.Current, checkAll, null);
                        if (checkAll)
                        {
                            c.Add(enumerator.Current);
                        }
                    }
                }
                else
                {
                    info.SetValue(enumerator.Current, checkAll, null);
                    if (checkAll)
                    {
                        c.Add(enumerator.Current);
                    }
                }
            }
            // Assigning through the setter raises SelectedItemsChanged once for the whole pass.
            this.SelectedItemsSource = c;
        }


        /// <summary>
        /// 切换选中框
        /// </summary>
        public RelayCommand<object> UpdateSelectAllStateCommand
        {
            get
            {
                return new RelayCommand<object>(UpdateSelectAllStateCom);
            }
        }

        /// <summary>
        /// The item's IsChecked is read as it stands when the command runs, and that value decides
        /// whether the item joins or leaves the collection.
        /// </summary>
        public void UpdateSelectAllStateCom(object obj)
        {
            bool bl = (bool)obj.GetType().GetProperty("IsChecked").GetValue(obj, null);
            ObservableCollection<object> o_collection = SelectedItemsSource == null ? new ObservableCollection<object>() : SelectedItemsSource;
            // The toggled item becomes the grid's current SelectedItem.
            this.SelectedItem = obj;

            if (bl)
            {
                o_collection.Add(obj);
            }
            else if (o_collection.Contains(obj))
            {
                o_collection.Remove(obj);
            }

            int selectedItemsCount = o_collection.Count;
            // The new-item placeholder row is not a data row, so it is left out of the total; e.g.
            // 5 data rows plus the placeholder give Items.Count 6 and a total of 5.
            int totalItemsCount = this.Items.Count - (this.Items.Contains(CollectionView.NewItemPlaceholder) ? 1 : 0);

            // With that total of 5: 5 checked sets true, 0 sets false, and 2 sets null, the
            // partial state.
            if (selectedItemsCount == totalItemsCount)
            {
                IsSelectAllChecked = true;
            }
            else if (selectedItemsCount == 0)
            {
                IsSelectAllChecked = false;
            }
            else { IsSelectAllChecked = null; }

            // Reassigning, even the same instance, raises SelectedItemsChanged on every toggle.
            SelectedItemsSource = o_collection;
        }

    }
}
