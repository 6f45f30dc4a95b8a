/*
 * Code-behind for the window that adds or edits a change order. The constructor builds
 * AddChangeOrderVM from an optional code and sets it as the DataContext. The event handlers cover
 * what the bindings don't: expanders toggle their row's details by searching up the visual tree,
 * the mouse wheel scrolls the grid's first inner ScrollViewer in fixed steps, and edits to a
 * dish's text recompute its money fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.ChangeOrder;
using MahApps.Metro.Controls;

namespace ALMERO.FrontManage.ChangeOrder
{
    /// <summary>
    /// AddChangeOrderView.xaml 的交互逻辑
    /// </summary>
    public partial class AddChangeOrderView : MetroWindow
    {
        public AddChangeOrderVM _vm;
        /// <summary>
        /// 显示菜品的界面，控制缩进效果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            // Walks up from the expander to the row that contains it, so the row's details area
            // follows the expander's state.
            var parent = this.FindVisualParent<DataGridRow>(sender as Expander);
            parent.DetailsVisibility = Visibility.Visible;
        }

        /// <summary>
        /// 关闭菜品列表，控制缩进效果的
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Expander_Collapsed(object sender, RoutedEventArgs e)
        {
            var parent = this.FindVisualParent<DataGridRow>(sender as Expander);
            parent.DetailsVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// 转单界面
        /// </summary>
        public AddChangeOrderView(string changeOrderCode = null)
        {
            InitializeComponent();
            // The view model is handed this window, so it is created after InitializeComponent. A
            // null code is passed through unchanged.
            _vm = new AddChangeOrderVM(this, changeOrderCode);
            DataContext = _vm;
        }

        public T FindVisualParent<T>(DependencyObject child) where T : DependencyObject
        {
            // Climbs one parent at a time and returns the nearest ancestor of type T. It returns
            // null once it passes the root without a match.
            var parentObject = VisualTreeHelper.GetParent(child);
            if (parentObject == null) return null;
            var parent = parentObject as T;
            return parent ?? FindVisualParent<T>(parentObject);
        }
        public List<T> GetChildObjects<T>(DependencyObject obj) where T : FrameworkElement
        {
            DependencyObject child = null;
            List<T> childList = new List<T>();

            // Depth-first, pre-order search: each match is added before its own descendants.
            // Matches nested inside matches are returned too, so the first item is the outermost,
            // earliest one.
            for (int i = 0; i <= VisualTreeHelper.GetChildrenCount(obj) - 1; i++)
            {
                child = VisualTreeHelper.GetChild(obj, i);

                if (child is T)
                {
                    childList.Add((T)child);
                }
                childList.AddRange(GetChildObjects<T>(child));
            }
            return childList;
        }
        private void dataGrid2_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            try
            {
                // Scrolls the grid named dataGrid through the first ScrollViewer found inside it.
                // If none is found, the wheel does nothing here.
                var listTemp = GetChildObjects<ScrollViewer>(dataGrid);
                if (listTemp.Count <= 0)
                {
                    return;
                }
                var datagridScrollViewer = listTemp[0];
                var delta = e.Delta;
                var offset = datagridScrollViewer.VerticalOffset;
                // Only the sign of Delta is used. Each wheel event moves 15 units, down for a
                // negative delta (wheel turned toward the user) and up otherwise, whatever the
                // delta's size.
                if (delta < 0)
                {
                    datagridScrollViewer.ScrollToVerticalOffset(offset += 15);
                }
                else
                {
                    datagridScrollViewer.ScrollToVerticalOffset(offset -= 15);
                }
            }
            catch (Exception)
            {

            }
            
        }

        private void TimePickerBase_OnSelectedTimeChanged(object sender, TimePickerBaseSelectionChangedEventArgs<TimeSpan?> timePickerBaseSelectionChangedEventArgs)
        {
            var obj = (DateTimePicker)sender;
            // Picking a time before any date fills in today's date plus that time, and a null time
            // gives today at midnight. A date already set is left as it is.
            if (!obj.SelectedDate.HasValue)
            {
                obj.SelectedDate = DateTime.Now.Date.Add(timePickerBaseSelectionChangedEventArgs.NewValue ?? new TimeSpan());
            }
        }

        private void TextBoxBase_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var txt = sender as TextBox;
            // Runs for any text box, but only rows bound to a ChangeOrderDishModel are
            // recalculated.
            if (txt?.DataContext is ChangeOrderDishModel)
            {
                var obj = txt.DataContext as ChangeOrderDishModel;
                // Amount keeps its fraction when multiplying, so 2.5 at price 10 gives 25; a
                // missing amount or price counts as 0.
                obj.TotalMoney = (int) ((obj.Amount ?? 0)*(obj.Price ?? 0));
                // Discount is a percentage and counts as 100 when missing. For example, a total of
                // 25 at discount 80 gives 25*80/100 = 20.
                obj.DiscountedMoney = obj.TotalMoney*(obj.Discount ?? 100)/100;
            }
        }
    }
}
