/*
 * Code-behind for a window that shows one order's account details. The constructor keeps the order
 * and builds AccountDetailVM from it and the flag, and the bindings read from that view model. The
 * buttons close the window, print through the view model, or open the undo-checkout reason dialog
 * for the same order. Expanders inside data grid rows show or hide their row's details by walking
 * up the visual tree to the owning row. Mouse wheel input over the grid scrolls the first
 * ScrollViewer found inside it by a fixed step.
 */
using ALMERO.FrontManage.ViewModel;
using MELREVIO.Controls.CustomControls;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using ALMERO.SvcModel.User;

namespace ALMERO.FrontManage.ChildView
{
    public partial class AccountDetailView : MetroWindow
    {
        private AccountDetailVM _VM;
        /// <summary>
        /// Kept so the undo-checkout dialog can be opened for the same order this window was built
        /// with.
        /// </summary>
        YUOrder _orderDetail = null;
        public AccountDetailView(YUOrder orderDetail,bool flag)
        {
            this.InitializeComponent();            
            this._orderDetail = orderDetail;
            _VM = new AccountDetailVM(orderDetail,flag );
            this.DataContext = _VM;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void UnCheckOut_Click(object sender, RoutedEventArgs e)
        {
            UndoCheckoutReason uc_reason = new UndoCheckoutReason(_orderDetail);
            // ShowDialog blocks until the reason dialog closes, so this window closes only
            // afterwards, whatever the dialog's outcome.
            uc_reason.ShowDialog();
            this.Close();
        }

        private void Print_Click(object sender, RoutedEventArgs e)
        {
            _VM.CFPrint();
        }

        #region 下拉菜品控制
        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            Expander exp1 = sender as Expander;
            // row1 is null if the expander is not inside a DataGridRow, and the next line then
            // throws.
            DataGridRow row1 = this.FindVisualParent<DataGridRow>(exp1);
            row1.DetailsVisibility = Visibility.Visible;
        }

        private void Expander_Collapsed(object sender, RoutedEventArgs e)
        {
            Expander exp1 = sender as Expander;
            DataGridRow row1 = this.FindVisualParent<DataGridRow>(exp1);
            row1.DetailsVisibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Climbs one parent per recursive call and returns the nearest ancestor of type T, or null
        /// once the root is reached without a match. The child itself is never tested.
        /// </summary>
        public T FindVisualParent<T>(DependencyObject child) where T : DependencyObject
        {
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);
            if (parentObject == null)
            {
                return null;
            }

            T parent = parentObject as T;
            if (parent != null)
            {
                return parent;
            }
            else
            {
                return this.FindVisualParent<T>(parentObject);
            }
        }
        /// <summary>
        /// 获取控件下指定类型的所有子控件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public List<T> GetChildObjects<T>(DependencyObject obj) where T : FrameworkElement
        {
            DependencyObject child = null;
            List<T> childList = new List<T>();
            // Depth-first: each match is added before its own descendants, so the list follows
            // pre-order and also includes nested matches.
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
                // Index 0 is the first ScrollViewer met in pre-order, the outermost one on the
                // first branch that holds one.
                List<ScrollViewer> childScrollViewer = GetChildObjects<ScrollViewer>(this.dataGrid);
                if (childScrollViewer.Count > 0)
                {
                    ScrollViewer sv = childScrollViewer[0];
                    double speed = e.Delta;
                    double nowP = sv.VerticalOffset;
                    // A negative Delta, the wheel rolled toward the user, raises the offset by 15.
                    // For example, 30 becomes 45. Zero or positive scrolls up by 15. The size of
                    // Delta is ignored.
                    if (speed < 0)//这里是滑动方向
                    {
                        sv.ScrollToVerticalOffset(nowP += 15);
                    }
                    else
                    {
                        sv.ScrollToVerticalOffset(nowP -= 15);
                    }
                }
            }            
            catch(Exception)
            {

            }
        }
        #endregion
    }
}
