/*
 * Runs an order window that switches between an ordering view and a checkout view, with a separate
 * snack layout when snackFlag is 1. The constructor builds AccountsOrderVM from the order
 * arguments and lets the view model raise ControlOrderDishEvent to return to ordering. It also
 * closes the window on the messenger string "CloseAccountsOrder". InitView sets the starting mode
 * and window size, and AccountBtn_Click and order_dishes_Click then flip the same grids, buttons,
 * title, IsEnabled and ViewFlag back and forth. Dish lookups all go through SearchBaseDish, and a
 * dish pager can be dragged within limits computed in InitView.
 */
using ALMERO.Common;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using log4net;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;


namespace ALMERO.FrontManage.AccountsView
{
    /// <summary>
    /// AccountsOrderView.xaml 的交互逻辑
    /// </summary>
    public partial class AccountsOrderView : MetroWindow
    {
        private ViewModel.AccountsOrderVM _VM;
        /// <summary>
        /// True between a mouse-down and mouse-up on DishPage; DishPage_MouseMove ignores movement
        /// otherwise.
        /// </summary>
        private bool IsMouseDown = false;
        /// <summary>
        /// Screen position of the last drag point applied; static, so it is shared by every
        /// instance of this window.
        /// </summary>
        private static Point _oldPos;
        private static Point new_pos;
        /// <summary>
        /// Largest Canvas.Left and Canvas.Top the pager may take while dragged; set in InitView and
        /// static like the drag points.
        /// </summary>
        private static double moveMaxWidth;
        private static double moveMaxHeight;
        private ILog log = LogManager.GetLogger(typeof(AccountsOrderView));

        public AccountsOrderView(string orderno, string relaCode, int islink, int flag = 0, int snackFlag = 0)
        {
            InitializeComponent();
            //重置
            _VM = new ViewModel.AccountsOrderVM(orderno, relaCode, islink, flag, snackFlag);
            // Lets the view model switch the window back to ordering through the same handler the
            // button uses.
            _VM.ControlOrderDishEvent += new ViewModel.AccountsOrderVM.ControlOrderDishHandler(order_dishes_Click);
            // Snack mode shows the snack controls instead of the order controls; any other value
            // shows the order controls.
            if (snackFlag == 1)
            {
                _VM.SnackControlVisibility = Visibility.Visible;
                _VM.OrderControlVisisbility = Visibility.Collapsed;
            }
            else
            {
                _VM.SnackControlVisibility = Visibility.Collapsed;
                _VM.OrderControlVisisbility = Visibility.Visible;
            }
            InitView(flag,islink);
            DataContext = _VM;
            // Every string message reaches this handler, but only "CloseAccountsOrder" closes the
            // window, and that close still passes through MetroWindow_Closing, which can cancel
            // it.
            Messenger.Default.Register<string>(this, (msg) =>
            {
               
                if (msg=="CloseAccountsOrder")
                {
                    this.Close();
                }
                });
        }

        /// <summary>
        /// Sets ordering mode as the default and switches to checkout mode when flag is 1, like
        /// AccountBtn_Click except that ViewFlag and the discount flag are left unchanged.
        /// </summary>
        private void InitView(int flag,int islink)
        {
            //控制初始化
            DCGrid.Visibility = Visibility.Visible;
            JZGrid.Visibility = Visibility.Hidden;
            settle.Visibility = Visibility.Visible;
            _VM.IsEnabled = true;
            order_dishes.Visibility = Visibility.Hidden;
            dataGrid.HeadersVisibility = DataGridHeadersVisibility.All;
            if (flag == 1)
            {
                DCGrid.Visibility = Visibility.Hidden;
                JZGrid.Visibility = Visibility.Visible;
                this.Title = "结账";
                settle.Visibility = Visibility.Hidden;
                order_dishes.Visibility = Visibility.Visible;
                _VM.IsEnabled = false;
                dataGrid.HeadersVisibility = DataGridHeadersVisibility.Column;
            }

            // CopyDish is only ever enabled here, when islink is 1.
            if (islink == 1)
            {
                CopyDish.IsEnabled = true;
            }
            //根据屏幕工作区宽度和屏幕高度设置初始化窗口大小
            double X = SystemParameters.WorkArea.Width;
            double Y = SystemParameters.PrimaryScreenHeight;
            // Simple sign-in mode keeps the window height and sets the width to 1366 when the work
            // area is at least that wide; otherwise the window fills the work-area width and
            // primary screen height at 0,0 with no title bar.
            if (User.CurrentModel == SignInModel.Simple)
            {
                dishPageCanvas.Visibility = Visibility.Hidden;
                SnackPage.Visibility = Visibility.Hidden;

                if (X >= 1366)
                {
                    this.Width = 1366;
                }
                // The pager starts 5 px inside its drag limit: with Width 1366 it sits at Left
                // 1181 while moveMaxWidth is 1186.
                DishPage.SetValue(Canvas.LeftProperty, this.Width - 180 - 5);
                DishPage.SetValue(Canvas.TopProperty, this.Height - 100 - 20-5);
                moveMaxWidth = this.Width - 180;
                moveMaxHeight = this.Height - 100-20;
            }
            else
            {
                this.Width = X;
                this.Height = Y;
                this.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
                this.Left = 0;
                this.Top = 0;
                // For example, a 1920-wide work area and a 1080-high screen put the pager at
                // 1735,955 with drag limits of 1740 and 960.
                DishPage.SetValue(Canvas.LeftProperty, X - 180 - 5);
                DishPage.SetValue(Canvas.TopProperty, Y - 100 - 20-5);
                moveMaxWidth = X - 180;
                moveMaxHeight = Y - 100-20;
                this.WindowStyle = WindowStyle.None;
            }
        }

        /// <summary>
        /// In snack mode the window can't close while an order number is set; MetroWindow_Closing
        /// applies the same check to every other close.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            if (_VM.SnackFlag == 1 && !string.IsNullOrEmpty(_VM.OrderItem.OrderNo))
            {
                NotificationShow.ShowWarningBox("请将当前记录买单、结账或撤单以后，才能关闭");
                return;
            }

            Close();
        }

        /// <summary>
        /// 选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            SvcModel.Food.DishTypeModel selectModel = tree.SelectedItem as SvcModel.Food.DishTypeModel;
            if (selectModel == null)
                return;
            _VM.SelectDishTypeItem = selectModel;
            // Searches with the newly selected type; dishType_SelectionChanged does the same but
            // passes true as the last argument.
            _VM.SearchBaseDish(null, 0, false);
        }

        /// <summary>
        /// Switches to checkout. In snack mode the order must be inserted first, and a false return
        /// leaves the window in ordering mode.
        /// </summary>
        private void AccountBtn_Click(object sender, RoutedEventArgs e)
        {
            if (_VM.SnackFlag == 1)
            {
                if (!_VM.InsertOrderInfo())
                {
                    return;
                }
            }
            settle.Visibility = Visibility.Hidden;
            order_dishes.Visibility = Visibility.Visible;
            DCGrid.Visibility = Visibility.Hidden;
            JZGrid.Visibility = Visibility.Visible;
            this.Title = "结账";
            _VM.ViewFlag = 1;
            dataGrid.HeadersVisibility = DataGridHeadersVisibility.Column;
            _VM.IsEnabled = false;
            // The discount flag is cleared before InitList and LoadAccount rebuild the checkout
            // data.
            _VM.OrderAccountCollect.isDiscount = false;
            _VM.InitList();
            _VM.LoadAccount();

            // Fast-food payment runs only for snack orders, and only when KCZF is set.
            if (_VM.KCZF != null && _VM.SnackFlag == 1)
            {
                _VM.FastFoodPayByParams();
            }
        }

        /// <summary>
        /// Only the grids and the title are swapped; the buttons, IsEnabled and ViewFlag keep their
        /// checkout state.
        /// </summary>
        private void XiaDanBtn_Click(object sender, RoutedEventArgs e)
        {
            DCGrid.Visibility = Visibility.Visible;
            JZGrid.Visibility = Visibility.Hidden;
            this.Title = "点菜";
        }

        /// <summary>
        /// Reverses AccountBtn_Click to go back to ordering, setting ViewFlag to 0 and rebuilding
        /// the list.
        /// </summary>
        private void order_dishes_Click(object sender, RoutedEventArgs e)
        {
            order_dishes.Visibility = Visibility.Hidden;
            settle.Visibility = Visibility.Visible;
            DCGrid.Visibility = Visibility.Visible;
            JZGrid.Visibility = Visibility.Hidden;
            dataGrid.HeadersVisibility = DataGridHeadersVisibility.All;
            _VM.IsEnabled = true;
            this.Title = "点菜";
            _VM.ViewFlag = 0;
            // On return the discount flag is cleared only when IsUndoCheckout is 0 and
            // discountState is non-zero; otherwise it is kept.
            if (_VM.OrderItem.IsUndoCheckout == 0 && _VM.discountState != 0)
            {
                _VM.OrderAccountCollect.isDiscount = false;
            }
            _VM.InitList();
        }

        private void btn_search_KeyUp(object sender, KeyEventArgs e)
        {
            // Only Enter starts the search; if _VM is still null, DataContext is tried as the view
            // model.
            if (e.Key != Key.Enter)
                return;
            if (_VM == null)
                _VM = this.DataContext as ViewModel.AccountsOrderVM;
            if (_VM != null)
                _VM.SearchBaseDish(null, 1, false);
        }

        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Skips the search while _VM is null, that is, before the constructor assigns it.
            if (_VM != null)
                _VM.SearchBaseDish(null, 2, false);
        }

        private void More_Click(object sender, RoutedEventArgs e)
        {
            // The popups to toggle are the direct children of the button's Grid content.
            Grid grid1 = (sender as Button).Content as Grid;
            TogglePopups(grid1.Children);
        }

        private void TogglePopups(UIElementCollection uiControls)
        {
            // Only direct Popup children are toggled, and each one flips open or closed on its
            // own.
            foreach (UIElement uiElement in uiControls)
            {
                if (uiElement is Popup)
                {
                    Popup popup = (Popup)uiElement;
                    if (popup.IsOpen == false)
                        popup.IsOpen = true;
                    else
                        popup.IsOpen = false;
                }
            }
        }

        private void Expander_Collapsed(object sender, RoutedEventArgs e)
        {
            // Row details follow the state of the expander the row contains.
            var item = FindVisualParent<DataGridRow>(sender as Expander);
            item.DetailsVisibility = Visibility.Collapsed;
        }

        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            var item = FindVisualParent<DataGridRow>(sender as Expander);
            item.DetailsVisibility = Visibility.Visible;
        }

        /// <summary>
        /// Walks up the visual tree recursively and returns the nearest ancestor of type T, or null
        /// once the root is passed with no match.
        /// </summary>
        public T FindVisualParent<T>(DependencyObject child) where T : DependencyObject
        {
            DependencyObject parent = System.Windows.Media.VisualTreeHelper.GetParent(child);
            if (parent == null)
                return null;

            T parentT = parent as T;
            return parentT ?? FindVisualParent<T>(parent);
        }

        private void SelectFeatureTagChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_VM != null)
                _VM.SearchBaseDish(null, 2, false);
        }

        private void DishPage_MouseDown(object sender, MouseButtonEventArgs e)
        {
            IsMouseDown = true;
            // Stored in screen coordinates, so later deltas don't depend on where the pager has
            // moved.
            _oldPos = DishPage.PointToScreen(e.GetPosition(DishPage));
            // Mouse capture keeps MouseMove and MouseUp coming to the pager even when the cursor
            // leaves it.
            DishPage.CaptureMouse();
        }

        private void DishPage_MouseMove(object sender, MouseEventArgs e)
        {
            if (!IsMouseDown)
                return;
            Point _point = Mouse.GetPosition(DishPage);
            new_pos = DishPage.PointToScreen(_point);
            Vector changePos = new_pos - _oldPos;
            // Reads and writes Canvas.Left/Top on the pager, so each move starts from the current
            // position.
            double left = (double)DishPage.GetValue(Canvas.LeftProperty) + changePos.X;
            // The position is clamped to 0..moveMaxWidth: for example, Left 1170 plus a 30 px move
            // gives 1200, which is held at 1186 in the 1366-wide layout.
            if (left < 0)
            {
                left = 0;
            }
            else if (left > moveMaxWidth)
            {
                left = moveMaxWidth;
            }
            double top = (double)DishPage.GetValue(Canvas.TopProperty) + changePos.Y;
            if (top < 0)
            {
                top = 0;
            }
            else if (top > moveMaxHeight)
            {
                top = moveMaxHeight;
            }
            DishPage.SetValue(Canvas.LeftProperty, left);
            DishPage.SetValue(Canvas.TopProperty, top);
            // Each move applies only the change since the previous event.
            _oldPos = new_pos;
        }

        private void DishPage_MouseUp(object sender, MouseButtonEventArgs e)
        {
            IsMouseDown = false;
            DishPage.ReleaseMouseCapture();
        }

        private void MinChargeDetail_Click(object sender, RoutedEventArgs e)
        {
            // Both detail buttons open a modal TipsCommon dialog with their own text, passing 1
            // here and 2 in Others_Click.
            ChildView.TipsCommon dialog = new ChildView.TipsCommon(_VM.MinChargeDetail, 1);
            dialog.ShowDialog();
        }

        private void Others_Click(object sender, RoutedEventArgs e)
        {
            ChildView.TipsCommon dialog = new ChildView.TipsCommon(_VM.GroupBalanceDetail, 2);
            dialog.ShowDialog();
        }

        /// <summary>
        /// Runs for every close, including the messenger close and Cancel_Click, and cancels it
        /// while a snack order number is still set.
        /// </summary>
        private void MetroWindow_Closing(object sender, CancelEventArgs e)
        {
            if (_VM.SnackFlag == 1 && !string.IsNullOrEmpty(_VM.OrderItem.OrderNo))
            {
                NotificationShow.ShowWarningBox("请将当前记录买单、结账或撤单以后，才能关闭");
                e.Cancel = true;
            }
        }

        private void CheckDataGrid_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            // Handling the event stops WPF's default boundary feedback, which moves the whole
            // window when a touch pan reaches the end of the grid.
            e.Handled = true;
        }

        /// <summary>
        /// Searches depth-first in pre-order, adding a match before its own descendants, so the
        /// first entry is the first match in visual-tree order.
        /// </summary>
        public List<T> GetChildObjects<T>(DependencyObject obj) where T : FrameworkElement
        {
            DependencyObject child = null;
            List<T> childList = new List<T>();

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
                List<ScrollViewer> listSV = new List<ScrollViewer>();
                // Snack mode scrolls SnackDataGrid and other modes scroll dataGrid; the first
                // ScrollViewer found is the one scrolled.
                if (_VM.SnackFlag == 0)
                {
                    listSV = GetChildObjects<ScrollViewer>(dataGrid);
                }
                else
                    listSV = GetChildObjects<ScrollViewer>(SnackDataGrid);

                if (listSV.Count <= 0)
                    return;
                ScrollViewer sv = listSV[0];

                // Each wheel step moves a fixed 15 units whatever the Delta: offset 30 becomes 45
                // with Delta -120 and 15 with Delta 120, and a Delta of 0 scrolls up.
                double delta = (double)e.Delta;
                double newOffset = sv.VerticalOffset;
                if (delta < 0)
                {
                    newOffset += 15;
                    sv.ScrollToVerticalOffset(newOffset);
                }
                else
                {
                    newOffset -= 15;
                    sv.ScrollToVerticalOffset(newOffset);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, and the wheel event is never marked handled.
                log.Error(ex);
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
        }

        private void dishType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the first added item is used, and a selection that isn't a DishTypeModel is
            // ignored.
            if (e.AddedItems.Count > 0)
            {
                SvcModel.Food.DishTypeModel selectModel = e.AddedItems[0] as SvcModel.Food.DishTypeModel;
                if (selectModel == null)
                    return;
                _VM.SelectDishTypeItem = selectModel;
                _VM.SearchBaseDish(null, 0, true);
            }
        }
    }
}
